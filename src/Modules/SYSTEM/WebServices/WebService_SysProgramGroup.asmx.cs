/*
 * Maintains program groups through an ASP.NET web service that script clients can call. The class
 * keeps no state. Save, delete, list, fetch and search each relay their arguments, in order, to
 * the static method of the same name on Controller_SysProgramGroup and return the result directly.
 */
using BRARETRO.Modules.SYSTEM.Controllers;
using BRARETRO.Modules.SYSTEM.LINQS;
using System;
using System.Web;
using System.Web.Services;

namespace BRARETRO.Modules.SYSTEM.WebServices
{
    /// <summary>
    /// Summary description for WebService_SysProgramGroup
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService_SysProgramGroup : System.Web.Services.WebService
    {

        /// <summary>
        /// seq and allow_use are received as strings rather than a number and a flag. They are
        /// forwarded without parsing, so the controller has to interpret them.
        /// </summary>
        [WebMethod]
        public String Save_SysProgramGroup(string progroup_id, string user_id, string progroup_code, string name, string seq, string allow_use, string note, string RequestID)
        {
            return Controller_SysProgramGroup.Save_SysProgramGroup(progroup_id, user_id, progroup_code, name, seq, allow_use, note, RequestID);
        }

        [WebMethod]
        public String Delete_SysProgramGroup(string progroup_id, string user_id, string RequestID)
        {
            return Controller_SysProgramGroup.Delete_SysProgramGroup(progroup_id, user_id, RequestID);
        }

        [WebMethod]
        public String GetAllProgramgroupJSON(string RequestID)
        {
            return Controller_SysProgramGroup.GetAllProgramgroupJSON(RequestID);
        }

        /// <summary>
        /// The method name starts with a lowercase g, and clients address the method by that exact
        /// name. The SysProgramGroupView result is serialized by the framework.
        /// </summary>
        [WebMethod]
        public SysProgramGroupView getSysProgramGroup(string progroup_id, string RequestID)
        {
            return Controller_SysProgramGroup.getSysProgramGroup(progroup_id, RequestID);
        }

        /// <summary>
        /// search_text goes to the controller exactly as sent.
        /// </summary>
        [WebMethod]
        public String do_single_search(string search_text, string RequestID)
        {
            return Controller_SysProgramGroup.do_single_search(search_text, RequestID);
        }
    }
}
