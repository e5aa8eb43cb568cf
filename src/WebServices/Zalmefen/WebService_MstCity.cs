/*
 * Exposes city master data as an ASMX web service. Each method passes its arguments unchanged to
 * the same-named static method on Controller_MstCity and returns that value. Listing comes both as
 * a typed list and as a controller-built JSON string.
 */
using BRARETRO.Modules.Zalmefen.Controllers;
using BRARETRO.Modules.Zalmefen.LINQs;
using System.Collections.Generic;
using System.Web;
using System.Web.Services;

namespace BRARETRO.Modules.Zalmefen.WebServices
{
    /// <summary>
    /// ScriptService enables JSON calls from browser script.
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService_MstCity : System.Web.Services.WebService
    {

        [WebMethod]
        public List<Mst_CityView> GetAllCity(string RequestID)
        {
            return Controller_MstCity.GetAllCity(RequestID);
        }
        [WebMethod]
        public Mst_CityView GetCity(string City_id, string RequestID)
        {
            return Controller_MstCity.GetCity(City_id, RequestID);
        }

        /// <summary>
        /// The user_id is forwarded along with the city id for the controller to use.
        /// </summary>
        [WebMethod]
        public string DeleteCity(string City_id, string user_id, string RequestID)
        {
            return Controller_MstCity.DeleteCity(City_id, user_id, RequestID);
        }

        /// <summary>
        /// City takes a note field where brand and country take a description.
        /// </summary>
        [WebMethod]
        public string SaveCity(string City_id, string user_id, string City_code, string City_name, string note, string RequestID)
        {
            return Controller_MstCity.SaveCity(City_id, user_id, City_code, City_name, note, RequestID);
        }
        [WebMethod]
        public string GetAllCityJSON(string RequestID)
        {
            return Controller_MstCity.GetAllCityJSON(RequestID);
        }
        [WebMethod]
        public string do_single_search(string search_text, string RequestID)
        {
            return Controller_MstCity.do_single_search(search_text, RequestID);
        }
    }
}
