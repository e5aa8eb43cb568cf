/*
 * Maintains running-number definitions through a stateless ASP.NET web service that script can
 * call. Each method forwards its arguments, in order, to the static method of the same name on
 * Controller_RunningNo and returns the result. That controller is imported from
 * BRARETRO.Controllers rather than from the module's own Controllers namespace.
 */
using BRARETRO.Controllers;
using BRARETRO.Modules.SYSTEM.LINQS;
using System;
using System.Web;
using System.Web.Services;

namespace BRARETRO.Modules.SYSTEM.WebServices
{
    /// <summary>
    /// Summary description for WebService_SysRunningNo
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService_SysRunningNo : System.Web.Services.WebService
    {
        /// <summary>
        /// seq, seq_length, prefix and seq_word are all passed as strings in declaration order.
        /// Numeric values such as seq and seq_length are not parsed or range-checked here.
        /// </summary>
        [WebMethod]
        public String Save_RunNo(string run_id, string user_id,
              string run_code, string seq, string seq_length, string prefix, string seq_word,
              string RequestID)
        {
            return Controller_RunningNo.Save_RunNo(run_id, user_id, run_code, seq, seq_length, prefix, seq_word, RequestID);
        }

        /// <summary>
        /// Both run_id and user_id are forwarded to the controller, and the controller's string is
        /// returned as is.
        /// </summary>
        [WebMethod]
        public String Delete_RunNo(string run_id, string user_id, string RequestID)
        {
            return Controller_RunningNo.Delete_RunNo(run_id,user_id, RequestID);
        }

        [WebMethod]
        public String GetAllSysRunningNoJSON(string RequestID)
        {
            return Controller_RunningNo.GetAllSysRunningNoJSON(RequestID);
        }

        /// <summary>
        /// Returns the SysRunningView for run_id as produced by the controller, and the framework
        /// serializes it.
        /// </summary>
        [WebMethod]
        public SysRunningView getRunningNo(string run_id, string RequestID)
        {
            return Controller_RunningNo.getRunningNo(run_id, RequestID);
        }
        [WebMethod]
        public String do_single_search(string search_text, string RequestID)
        {
            return Controller_RunningNo.do_single_search(search_text, RequestID);
        }
    }
}
