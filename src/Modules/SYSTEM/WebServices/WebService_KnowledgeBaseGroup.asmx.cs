/*
 * Handles knowledge-base groups through a stateless ASP.NET web service that script clients can
 * call. Each web method forwards its arguments positionally to the static method of the same name
 * on Controller_KnowledgeBaseGroup and returns that result directly. The methods list groups both
 * as a typed list and as a string, and also fetch, delete, save and search.
 */
using BRARETRO.Modules.SYSTEM.Controllers;
using BRARETRO.Modules.SYSTEM.LINQS;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Services;

namespace BRARETRO.Modules.SYSTEM.WebServices
{
    /// <summary>
    /// Summary description for WebService_KnowledgeBaseGroup
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService_KnowledgeBaseGroup : System.Web.Services.WebService
    {
        /// <summary>
        /// The result is a List of TIC_KnowledgeBaseGroupView, which the framework serializes for
        /// the caller. The empty-list or null case is decided by the controller.
        /// </summary>
        [WebMethod]
        public List<TIC_KnowledgeBaseGroupView> GetAllKnowledgeBaseGroup(string RequestID)
        {
            return Controller_KnowledgeBaseGroup.GetAllKnowledgeBaseGroup(RequestID);
        }

        [WebMethod]
        public TIC_KnowledgeBaseGroupView GetKnowledgeBaseGroup(string knowledgegroup_id, string RequestID)
        {
            return Controller_KnowledgeBaseGroup.GetKnowledgeBaseGroup(knowledgegroup_id, RequestID);
        }

        /// <summary>
        /// user_id travels with the delete request together with the group key, and both are handed
        /// to the controller unchanged.
        /// </summary>
        [WebMethod]
        public string DeleteKnowledgeBaseGroup(string knowledgegroup_id, string user_id, string RequestID)
        {
            return Controller_KnowledgeBaseGroup.DeleteKnowledgeBaseGroup(knowledgegroup_id, user_id, RequestID);
        }

        /// <summary>
        /// group_name and group_code are declared with the String alias rather than string. The two
        /// are the same type, so callers see no difference. All values go to the controller as
        /// text.
        /// </summary>
        [WebMethod]
        public String SaveKnowledgeBaseGroup(string knowledgegroup_id, string user_id, String group_name, String group_code, string remark, string RequestID)
        {
            return Controller_KnowledgeBaseGroup.SaveKnowledgeBaseGroup(knowledgegroup_id, user_id, group_name, group_code, remark, RequestID);
        }

        [WebMethod]
        public String GetAllKnowledgeBaseGroupJSON(string RequestID)
        {
            return Controller_KnowledgeBaseGroup.GetAllKnowledgeBaseGroupJSON(RequestID);
        }
        [WebMethod]
        public String do_single_search(string search_text, string RequestID)
        {
            return Controller_KnowledgeBaseGroup.do_single_search(search_text, RequestID);
        }
    }
}
