/*
 * Exposes car master data as an ASMX web service. Every method forwards its arguments unchanged to
 * the same-named static method on Controller_MstCar and returns the result. Unlike the brand, city
 * and country services, listing exists only as a JSON string.
 */
using BRARETRO.Modules.Zalmefen.Controllers;
using BRARETRO.Modules.Zalmefen.LINQs;
using System.Web;
using System.Web.Services;

namespace BRARETRO.Modules.Zalmefen.WebServices
{
    /// <summary>
    /// ScriptService lets browser script call these methods and receive JSON.
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService_MstCar : System.Web.Services.WebService
    {


        [WebMethod]
        public Mst_CarView GetCar(string car_id, string RequestID)
        {
            return Controller_MstCar.GetCar(car_id, RequestID);
        }

        [WebMethod]
        public string DeleteCar(string car_id, string user_id, string RequestID)
        {
            return Controller_MstCar.DeleteCar(car_id, user_id, RequestID);
        }

        /// <summary>
        /// Thirteen string arguments are forwarded positionally. Each name/code pair must keep its
        /// slot, since swapping two strings would not be caught by the compiler.
        /// </summary>
        [WebMethod]
        public string SaveCar(string car_id, string user_id, string car_no, string car_code, string driver_name
            , string driver_code, string sale_name, string sale_code, string helper_name, string helper_code, 
            string vehicle_name, string vehicle_code, string RequestID)
        {
            return Controller_MstCar.SaveCar(car_id, user_id, car_no, car_code, driver_name, driver_code, sale_name, sale_code, helper_name, helper_code,vehicle_name,
                vehicle_code
                , RequestID);
        }
        /// <summary>
        /// Sole listing method for cars, returning the controller's JSON string.
        /// </summary>
        [WebMethod]
        public string GetAllCarJSON(string RequestID)
        {
            return Controller_MstCar.GetAllCarJSON(RequestID);
        }
        [WebMethod]
        public string do_single_search(string search_text, string RequestID)
        {
            return Controller_MstCar.do_single_search(search_text, RequestID);
        }
    }
}
