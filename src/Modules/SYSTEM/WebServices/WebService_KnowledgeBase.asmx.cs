/*
 * Serves knowledge-base entries to script and SOAP callers through a stateless ASP.NET web
 * service. Every method forwards its parameters, in the same order, to the static method of the
 * same name on Controller_KnowledgeBase and returns the result unchanged. Callers can list all
 * entries as a typed list or as a string, fetch one, delete, save or search.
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
    /// Summary description for WebService_KnowledgeBase
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService_KnowledgeBase : System.Web.Services.WebService
    {
        /// <summary>
        /// Returns a List of TIC_KnowledgeBaseView, which the framework serializes as an array. The
        /// string-returning GetAllKnowledgeBaseJSON is a separate route to the same controller
        /// area.
        /// </summary>
        [WebMethod]
        public List<TIC_KnowledgeBaseView> GetAllKnowledgeBase(string RequestID)
        {
            return Controller_KnowledgeBase.GetAllKnowledgeBase(RequestID);
        }

        /// <summary>
        /// The method takes two parameters with similar names, request_id first and RequestID
        /// second. It forwards them in that order, so a client that swaps them sends the wrong
        /// value into each controller argument.
        /// </summary>
        [WebMethod]
        public TIC_KnowledgeBaseView GetKnowledgeBase(string request_id, string RequestID)
        {
            return Controller_KnowledgeBase.GetKnowledgeBase(request_id, RequestID);
        }

        [WebMethod]
        public string DeleteKnowledgeBase(string knowledge_id, string user_id, string RequestID)
        {
            return Controller_KnowledgeBase.DeleteKnowledgeBase(knowledge_id, user_id, RequestID);
        }

        /// <summary>
        /// Forwards fourteen string parameters in declaration order. The dates perpared_on and
        /// approved_on are not parsed here. Parameter names, including the spelling perpared_on,
        /// form part of the contract that clients bind to by name.
        /// </summary>
        [WebMethod]
        public String SaveKnowledgeBase(string knowledge_id, string user_id, string knowledge_no, string knowledge_group_id, string title, string status_id, string information, string prepared_by_id, string perpared_on, string remark, string approved_by_id, string approved_on, string search_keyword, string RequestID)
        {
            return Controller_KnowledgeBase.SaveKnowledgeBase(knowledge_id, user_id, knowledge_no, knowledge_group_id, title, status_id, information, prepared_by_id, perpared_on, remark, approved_by_id, approved_on, search_keyword, RequestID);
        }

        [WebMethod]
        public String GetAllKnowledgeBaseJSON(string RequestID)
        {
            return Controller_KnowledgeBase.GetAllKnowledgeBaseJSON(RequestID);
        }
        [WebMethod]
        public String do_single_search(string search_text, string RequestID)
        {
            return Controller_KnowledgeBase.do_single_search(search_text, RequestID);
        }
    }
}
