/*
 * Exposes news-group listing, lookup, save, delete and search as script-callable ASMX methods.
 * Each method forwards its strings unchanged to the matching static method of Controller_NewsGroup
 * and returns the result as it is.
 */
using BRARETRO.Modules.Single_Portal.Controllers;
using BRARETRO.Modules.Single_Portal.LINQs;
using System.Collections.Generic;
using System.Web.Services;

namespace BRARETRO.Modules.Single_Portal.WebServices
{
    /// <summary>
    /// Summary description for WebService_NewsGroup
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService_NewsGroup : System.Web.Services.WebService
    {
        /// <summary>
        /// Returns POR_NewsGroupView entities, which the framework serializes for the caller.
        /// </summary>
        [WebMethod]
        public List<POR_NewsGroupView> GetAllNewsGroup(string RequestID)
        {
            return Controller_NewsGroup.GetAllNewsGroup(RequestID);
        }

        [WebMethod]
        public POR_NewsGroupView GetNewsGroup(string newsgroup_id, string RequestID)
        {
            return Controller_NewsGroup.GetNewsGroup(newsgroup_id, RequestID);
        }

        [WebMethod]
        public string DeleteNewsGroup(string newsgroup_id, string user_id, string RequestID)
        {
            return Controller_NewsGroup.DeleteNewsGroup(newsgroup_id, user_id, RequestID);
        }

        /// <summary>
        /// seq arrives as a string even though POR_NewsGroup.Seq is an int. No conversion happens
        /// here, so any parsing is left to the controller.
        /// </summary>
        [WebMethod]
        public string SaveNewsGroup(string newsgroup_id, string user_id, string groupname, string groupcode, string seq, string RequestID)
        {
            return Controller_NewsGroup.SaveNewsGroup(newsgroup_id, user_id, groupname, groupcode, seq, RequestID);
        }

        [WebMethod]
        public string GetAllNewsGroupJSON(string RequestID)
        {
            return Controller_NewsGroup.GetAllNewsGroupJSON(RequestID);
        }

        /// <summary>
        /// The other services have search methods of the same name, and ASMX keeps them apart
        /// because each class is its own endpoint.
        /// </summary>
        [WebMethod]
        public string do_single_search(string search_text, string RequestID)
        {
            return Controller_NewsGroup.do_single_search(search_text, RequestID);
        }
    }
}
