/*
 * Gives clients access to stored email templates through an ASP.NET web service that page script
 * can also call, because the class carries the ScriptService attribute. There are methods to save,
 * delete, list all, fetch one and search. None of them keeps state or changes its input; each one
 * hands its arguments, in the order received, to the static method of the same name on
 * Controller_EmailTemplate and returns that method's result.
 */
using BRARETRO.Modules.SYSTEM.Controllers;
using BRARETRO.Modules.SYSTEM.LINQS;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.Services;
using System.Web.UI.WebControls.WebParts;

namespace BRARETRO.Modules.SYSTEM.WebServices
{
    /// <summary>
    /// Summary description for WebService_EmailTemplate
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService_EmailTemplate : System.Web.Services.WebService
    {
        /// <summary>
        /// All eight values, including email_body and status, arrive as plain strings and are
        /// forwarded as they are. This wrapper does no length, format or status check.
        /// </summary>
        [WebMethod]
        public string Save_EmailTemplate(string email_id, string user_id, string email_no, string title, string status, string email_body, string remark, string RequestID)
        {
            return Controller_EmailTemplate.Save_EmailTemplate(email_id, user_id, email_no, title, status, email_body, remark, RequestID);
        }

        [WebMethod]
        public string Delete_EmailTemplate(string email_id, string user_id, string RequestID)
        {
            return Controller_EmailTemplate.Delete_EmailTemplate(email_id, user_id, RequestID);
        }

        [WebMethod]
        public string GetAllEmailTemplateJSON(string RequestID)
        {
            return Controller_EmailTemplate.GetAllEmailTemplateJSON(RequestID);
        }

        /// <summary>
        /// Unlike the string-returning methods, this one returns a SysEmailTemplateView object, and
        /// the web service framework serializes it into the response.
        /// </summary>
        [WebMethod]
        public SysEmailTemplateView getEmailTemplate(string email_id, string RequestID)
        {
            return Controller_EmailTemplate.getEmailTemplate(email_id, RequestID);
        }

        /// <summary>
        /// search_text is passed through untouched, so any trimming, wildcard handling or
        /// empty-text behaviour belongs to the controller.
        /// </summary>
        [WebMethod]
        public string do_single_search(string search_text, string RequestID)
        {
            return Controller_EmailTemplate.do_single_search(search_text, RequestID);
        }
    }
}
