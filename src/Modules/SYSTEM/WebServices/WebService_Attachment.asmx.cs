/*
 * Exposes attachment listing and deletion as script-callable ASMX methods. Each method forwards
 * its arguments unchanged to the static Controller_Attachment and returns its result.
 */
using BRARETRO.Controllers;
using System.Collections.Generic;
using System.Web;
using System.Web.Services;

namespace BRARETRO.Modules.SYSTEM.WebServices
{
    /// <summary>
    /// Attachments (SysImage) of a record
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    [System.Xml.Serialization.XmlInclude(typeof(Controller_Attachment.Attachment))]
    public class WebService_Attachment : System.Web.Services.WebService
    {
        /// <summary>
        /// The return type is List&lt;object&gt;, so the XmlInclude on the class is what lets the
        /// XML serializer write the Controller_Attachment.Attachment items it holds.
        /// </summary>
        [WebMethod]
        public List<object> getAllAttachment(string record_type, string record_id)
        {
            return Controller_Attachment.getAllAttachment(record_type, record_id);
        }

        [WebMethod]
        public string deleteAttachment(string AttachmentID)
        {
            return Controller_Attachment.deleteAttachment(AttachmentID);
        }
    }
}
