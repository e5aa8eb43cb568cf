/*
 * Maintains program records through a stateless ASP.NET web service that script can call. Its
 * save, delete, list, fetch-one and search methods each forward their parameters, in order, to the
 * static method of the same name on Controller_SysProgram and return that result unchanged.
 */
using BRARETRO.Modules.SYSTEM.Controllers;
using BRARETRO.Modules.SYSTEM.LINQS;
using System;
using System.Web;
using System.Web.Script.Services;
using System.Web.Services;

namespace BRARETRO.Modules.SYSTEM.WebServices
{
    /// <summary>
    /// Summary description for WebService_SysProgram
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService_SysProgram : System.Web.Services.WebService
    {
        /// <summary>
        /// program_code, program_name, group_id and remark arrive as strings and are forwarded in
        /// the same positions. group_id is not checked here against existing program groups.
        /// </summary>
        [WebMethod]
        public String Save_Program(string program_id, string user_id,
              string program_code, string program_name, string group_id, string remark,
              string RequestID)
        {
            return Controller_SysProgram.Save_Program(program_id, user_id, program_code, program_name,
                group_id, remark, RequestID);
        }

        /// <summary>
        /// The deleting user's user_id is forwarded next to program_id, and whatever string the
        /// controller produces is returned.
        /// </summary>
        [WebMethod]
        public String Delete_Program(string program_id, string user_id, string RequestID)
        {
            return Controller_SysProgram.Delete_Program(program_id, user_id, RequestID);
        }

        [WebMethod]
        public String GetAllProgramJSON(string RequestID)
        {
            return Controller_SysProgram.GetAllProgramJSON(RequestID);
        }

        /// <summary>
        /// Returns the SysProgramView from the controller, and the framework serializes it.
        /// </summary>
        [WebMethod]
        public SysProgramView GetProgram(string program_id, string RequestID)
        {
            return Controller_SysProgram.GetProgram(program_id, RequestID);
        }
        [WebMethod]
        public String do_single_search(string search_text, string RequestID)
        {
            return Controller_SysProgram.do_single_search(search_text, RequestID);
        }
    }
}
