/*
 * A script-callable web service for nationality master data. Each method forwards unchanged to the
 * static method of the same name on Controller_Nationality. GetAllNationality and GetNationality
 * return Mst_NationalityView objects for ASMX to serialize, while saves, deletes and searches
 * return controller-built strings. Every call carries a RequestID.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BRARETRO.Modules.EMR.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using System.Web.Services;

namespace BRARETRO.Modules.EMR.WebServices
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService_Nationality : System.Web.Services.WebService
    {
        #region Start Nationality

        [WebMethod]
        public List<Mst_NationalityView> GetAllNationality(string RequestID)
        {
            return Controller_Nationality.GetAllNationality(RequestID);
        }

        [WebMethod]
        public Mst_NationalityView GetNationality(string nationality_id, string RequestID)
        {
            return Controller_Nationality.GetNationality(nationality_id, RequestID);
        }

        [WebMethod]
        public string DeleteNationality(string nationality_id, string user_id, string RequestID)
        {
            return Controller_Nationality.DeleteNationality(nationality_id, user_id, RequestID);
        }

        /// <summary>
        /// nationality_title and nationality_no are passed on as given. Whether a record is
        /// inserted or updated is left to the controller, which receives nationality_id for that
        /// choice.
        /// </summary>
        [WebMethod]
        public string SaveNationality(string nationality_id, string user_id, string nationality_title, string nationality_no, string RequestID)
        {
            return Controller_Nationality.SaveNationality(nationality_id, user_id, nationality_title, nationality_no, RequestID);
        }

        /// <summary>
        /// Takes RequestID first and searchText second, the reverse of do_single_search below.
        /// </summary>
        [WebMethod]
        public string SearchAllNationalityDetailJSON(string RequestID, string searchText)
        {
            return Controller_Nationality.SearchAllNationalityDetailJSON(RequestID, searchText);
        }

        [WebMethod]
        public string GetAllNationalityJSON(string RequestID)
        {
            return Controller_Nationality.GetAllNationalityJSON(RequestID);
        }

        [WebMethod]
        public string do_single_search(string search_text, string RequestID)
        {
            return Controller_Nationality.do_single_search(search_text, RequestID);
        }


        #endregion End Nationality
    }
}
