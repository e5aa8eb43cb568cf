/*
 * Exposes prize entries as ASMX web methods that script can call. Each method forwards its inputs
 * in order to the same-named static method of Controller_Prize and returns the result unchanged.
 * No state is kept on the instance between requests.
 */
using BRARETRO.Modules.Zalmefen.Controllers;
using BRARETRO.Modules.Zalmefen.LINQs;
using System.ComponentModel;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.Services;

namespace BRARETRO.Modules.Zalmefen.WebServices
{
    /// <summary>
    /// Summary description for WebService_Prize
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService_Prize : System.Web.Services.WebService
    {
        [WebMethod]
        public string GetAllPrizeJSON(string RequestID)
        {
            return Controller_Prize.GetAllPrizeJSON(RequestID);
        }


        [WebMethod]
        public Zalmefen_PrizeView GetPrize(string prize_id, string RequestID)
        {
            return Controller_Prize.GetPrize(prize_id, RequestID);
        }




        /// <summary>
        /// Only prize_id and RequestID go to the controller; there is no user id for the delete.
        /// </summary>
        [WebMethod]
        public string DeletePrize(string prize_id, string RequestID)
        {
            return Controller_Prize.DeletePrize(prize_id, RequestID);
        }


        /// <summary>
        /// entry_date_time, phone and every other value arrive as raw strings and are not checked
        /// here. coupon_no, mobile_id, name and phone are adjacent strings, so their order matters.
        /// </summary>
        [WebMethod]
        public string SavePrize(string prize_id, string coupon_no, string mobile_id, string name, string phone, string prize, string entry_date_time, string remark, string RequestID)
        {
            return Controller_Prize.SavePrize(prize_id, coupon_no, mobile_id, name, phone, prize, entry_date_time, remark, RequestID);
        }



        [WebMethod]
        public string do_single_search(string search_text, string RequestID)
        {
            return Controller_Prize.do_single_search(search_text, RequestID);
        }
    }
}
