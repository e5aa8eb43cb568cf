/*
 * Exposes clinic type records to SOAP and script callers as web methods. Each passes its arguments
 * unchanged and in the same order to the static method of the same name on Controller_ClinicType
 * and returns the result directly. The class has no fields, so calls need no set order. Listing,
 * saving, deleting and searching are all done in the controller.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.Services;
using System.Web.UI.WebControls;
using BRARETRO.Modules.EMR.LINQs;
using System.Data.SqlClient;
using BRARETRO.Modules.EMR.Controllers;

namespace BRARETRO.Modules.EMR.WebServices
{
    /// <summary>
    /// Summary description for Webservice_ClinicType
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class Webservice_ClinicType : System.Web.Services.WebService
    {
        [WebMethod]
        public List<Mst_ClinicTypeView> GetAllClinicType(string RequestID)
        {
            return Controller_ClinicType.GetAllClinicType(RequestID);
        }

        /// <summary>
        /// The id parameter is named country_id and is forwarded unchanged as the first argument to
        /// the controller.
        /// </summary>
        [WebMethod]
        public Mst_ClinicTypeView GetClinicType(string country_id, string RequestID)
        {
            return Controller_ClinicType.GetClinicType(country_id, RequestID);
        }

        [WebMethod]
        public string DeleteClinicType(string country_id, string user_id, string RequestID)
        {
            return Controller_ClinicType.DeleteClinicType(country_id, user_id, RequestID);
        }

        /// <summary>
        /// seq_no is the only non-string parameter in this service. The framework must turn the
        /// incoming value into an int before this method runs, so a caller sending a non-numeric
        /// value fails before the controller is reached.
        /// </summary>
        [WebMethod]
        public string SaveClinicType(string country_id, string user_id, string country_title, string clinic_type, string consultation_fee, string ogopd_consultation_fee, int seq_no, string RequestID)
        {
            return Controller_ClinicType.SaveClinicType(country_id, user_id, country_title, clinic_type, consultation_fee, ogopd_consultation_fee, seq_no, RequestID);
        }

        /// <summary>
        /// RequestID precedes searchText here, which is the reverse of do_single_search's order.
        /// Keep this order when calling the controller.
        /// </summary>
        [WebMethod]
        public string SearchAllClinicTypeDetailJSON(string RequestID, string searchText)
        {
            return Controller_ClinicType.SearchAllClinicTypeDetailJSON(RequestID, searchText);
        }


        [WebMethod]
        public string GetAllClinicTypeJSON(string RequestID)
        {
            return Controller_ClinicType.GetAllClinicTypeJSON(RequestID);
        }

        /// <summary>
        /// GetAllClinicTypeWithoutCapJSON, GetCapitationClinicTypeJSON and
        /// GetContractClinicTypeJSON each take only RequestID and call distinct controller methods.
        /// The subset returned is chosen there, not by any argument.
        /// </summary>
        [WebMethod]
        public string GetAllClinicTypeWithoutCapJSON(string RequestID)
        {
            return Controller_ClinicType.GetAllClinicTypeWithoutCapJSON(RequestID);
        }

        [WebMethod]
        public string GetCapitationClinicTypeJSON(string RequestID)
        {
            return Controller_ClinicType.GetCapitationClinicTypeJSON(RequestID);
        }

        [WebMethod]
        public string GetContractClinicTypeJSON(string RequestID)
        {
            return Controller_ClinicType.GetContractClinicTypeJSON(RequestID);
        }

        /*************Search function**************/
        [WebMethod]
        public string do_single_search(string search_text, string RequestID)
        {
            // search_text is forwarded untouched, including empty values, and the controller
            // builds the returned string.
            return Controller_ClinicType.do_single_search(search_text, RequestID);
        }
        /*************End search function********/
    }
}
