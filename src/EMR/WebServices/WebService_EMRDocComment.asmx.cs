/*
 * Exposes doctor comment records to SOAP and script callers through web methods. Each forwards its
 * arguments without change, in the same order, to the static method of the same name on
 * Controller_EMRDocComment and returns that value directly. Nothing is stored on the class between
 * requests. The controller carries all checks and data work.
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
    /// Summary description for WebService_EMRDocComment
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService_EMRDocComment : System.Web.Services.WebService
    {
        [WebMethod]
        public List<EMR_DocCommentView> GetAllDocComment(string visit_id)
        {
            return Controller_EMRDocComment.GetAllDocComment(visit_id);
        }

        /// <summary>
        /// com_id and RequestID are forwarded as given, and the framework serializes the returned
        /// EMR_DocCommentView for the caller.
        /// </summary>
        [WebMethod]
        public EMR_DocCommentView GetDocCommentDetail(string com_id,  string RequestID)
        {
            return Controller_EMRDocComment.GetDocCommentDetail(com_id, RequestID);
        }
        
        [WebMethod]
        public string DeleteDocComment(string com_id, string user_id, string RequestID)
        {
            return Controller_EMRDocComment.DeleteDocComment(com_id, user_id, RequestID);
        }
            
        /// <summary>
        /// com_on and desc are plain strings, and this method neither trims nor validates them
        /// before they reach the controller.
        /// </summary>
        [WebMethod]
        public string SaveDocComment(string com_id, string user_id, string visit_id, string com_on,  string desc,  string RequestID)
        {
            return Controller_EMRDocComment.SaveDocComment(com_id, user_id, visit_id, com_on,  desc,  RequestID);
        }
        
        [WebMethod]
        public string GetAllDocCommentDataJSON(string visit_id)
        {
            return Controller_EMRDocComment.GetAllDocCommentDataJSON(visit_id);
        }

        [WebMethod]
        public string GetAllDocCommentJSON(string RequestID)
        {
            return Controller_EMRDocComment.GetAllDocCommentJSON(RequestID);
        }

        /*************Search function**************/
        [WebMethod]
        public string do_single_search(string search_text, string RequestID)
        {
            return Controller_EMRDocComment.do_single_search(search_text, RequestID);
        }
        /*************End search function********/ 


        [WebMethod]
        public string GetAllDocCommentDataJSONbyVisitID(string visit_id, string RequestID)
        {
            // Unlike GetAllDocCommentDataJSON, which takes only visit_id, this one also forwards
            // RequestID and calls a separate controller method.
            return Controller_EMRDocComment.GetAllDocCommentDataJSONbyVisitID(visit_id, RequestID);
        }
        
    }
}
