/*
 * A script-callable web service for specialist types. Each method forwards to the method of the
 * same name on Controller_Mst_SpecialistType. GetAllSpecialistType and GetSpecialistType return
 * view objects that ASMX serializes. The other methods return strings the controller builds,
 * including the outcome of saves and deletes. All inputs arrive as strings, and parsing is left to
 * the controller.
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
    public class WebService_Mst_SpecialistType : System.Web.Services.WebService
    {
        #region Start SpecialistType
        [WebMethod]
        public List<Mst_SpecialistTypeView> GetAllSpecialistType(string RequestID)
        {
            return Controller_Mst_SpecialistType.GetAllSpecialistType(RequestID);
        }

        [WebMethod]
        public Mst_SpecialistTypeView GetSpecialistType(string specialisttype_id, string RequestID)
        {
            return Controller_Mst_SpecialistType.GetSpecialistType(specialisttype_id, RequestID);
        }

        [WebMethod]
        public string DeleteSpecialistType(string specialisttype_id, string user_id, string RequestID)
        {
            return Controller_Mst_SpecialistType.DeleteSpecialistType(specialisttype_id, user_id, RequestID);
        }

        /// <summary>
        /// isdoctor and isNurse arrive as text, and the controller decides how to read them. The
        /// six values plus RequestID are passed by position, so their order must match the
        /// controller's.
        /// </summary>
        [WebMethod]
        public string SaveSpecialistType(string specialisttype_id, string user_id, string specialisttype_name, string specialisttype_no, string isdoctor, string isNurse, string RequestID)
        {
            return Controller_Mst_SpecialistType.SaveSpecialistType(specialisttype_id, user_id, specialisttype_name, specialisttype_no, isdoctor, isNurse, RequestID);
        }

        /// <summary>
        /// This method takes RequestID before searchText, while do_single_search takes the search
        /// text first. Callers that pass arguments by position must follow each method's own order.
        /// </summary>
        [WebMethod]
        public string SearchAllSpecialistTypeDetailJSON(string RequestID, string searchText)
        {
            return Controller_Mst_SpecialistType.SearchAllSpecialistTypeDetailJSON(RequestID, searchText);
        }

        [WebMethod]
        public string GetAllSpecialistTypeJSON(string RequestID)
        {
            return Controller_Mst_SpecialistType.GetAllSpecialistTypeJSON(RequestID);
        }

        [WebMethod]
        public string do_single_search(string search_text, string RequestID)
        {
            return Controller_Mst_SpecialistType.do_single_search(search_text, RequestID);
        }

        #endregion End SpecialistType
    }
}
