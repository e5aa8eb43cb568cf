/*
 * Exposes generic-name records to SOAP and client-script callers as an ASMX service. Each web
 * method forwards its arguments unchanged to the static method of the same name on
 * Controller_EMR_Generic and returns that result as is. The class keeps no state, so all lookup,
 * saving and deleting happen in the controller. Because of ScriptService, script callers post JSON
 * whose fields are bound to parameters by name, so renaming any parameter breaks existing callers
 * even though the code still compiles.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Web;
using System.Web.Services;
using System.Web.Script.Serialization;

using BRARETRO.Modules.EMR.Controllers;
using BRARETRO.Modules.EMR.LINQs;

namespace BRARETRO.Modules.EMR.WebServices
{
    /// <summary>
    /// Summary description for WebService_EMR_Generic
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService_EMR_Generic : System.Web.Services.WebService
    {
        #region """For Generic"""
        /// <summary>
        /// The controller's list is returned directly, and the web service framework serializes it
        /// as XML for SOAP calls or as JSON for script calls.
        /// </summary>
        [WebMethod]
        //Get
        public List<EMR_GenericView> GetAllGeneric(string RequestID)
        {
            return Controller_EMR_Generic.GetAllGeneric(RequestID);
        }

        //Get Generic By ID
        [WebMethod]
        public EMR_GenericView GetGeneric(string generic_id, string RequestID)
        {
            return Controller_EMR_Generic.GetGeneric(generic_id, RequestID);
        }

        //Delete
        [WebMethod]
        public string DeleteGeneric(string generic_id, string user_id, string RequestID)
        {
            return Controller_EMR_Generic.DeleteGeneric(generic_id, user_id, RequestID);
        }

        //Save Generic Name
        [WebMethod]
        public string SaveGeneric(string generic_id, string user_id, string generic_name, string desc, string RequestID)
        {
            // All five arguments are strings passed in the controller's positional order, so
            // swapping two of them still compiles but stores values in the wrong fields.
            return Controller_EMR_Generic.SaveGeneric(generic_id, user_id, generic_name, desc, RequestID);
        }

        /// <summary>
        /// RequestID comes first here and searchText second, which is the reverse of
        /// do_single_search below. Each wrapper follows its own controller's order.
        /// </summary>
        [WebMethod]
        public string SearchGenericDetailJSON(string RequestID, string searchText)
        {
            return Controller_EMR_Generic.SearchGenericDetailJSON(RequestID, searchText);
        }

        [WebMethod]
        public string GetGenericJSON(string RequestID)
        {
            return Controller_EMR_Generic.GetGenericJSON(RequestID);
        }

        [WebMethod]
        public string GetAllGenericDetailJSONAutoComplete(string RequestID, string searchText)
        {
            return Controller_EMR_Generic.GetAllGenericDetailJSONAutoComplete(RequestID, searchText);
        }

        [WebMethod]
        public string do_single_search(string search_text, string RequestID)
        {
            return Controller_EMR_Generic.do_single_search(search_text, RequestID);
        }

        #endregion
    }
}
