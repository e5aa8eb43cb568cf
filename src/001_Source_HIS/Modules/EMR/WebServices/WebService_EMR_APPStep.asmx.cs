/*
 * Publishes approval-step delete, save and lookup calls for script clients. Each is a one-line
 * forward of its string arguments to Controller_EMR_APPStep, with RequestID passed last, and
 * nothing is stored or checked in this class.
 */
using System.Web.Services;
using BRARETRO.Modules.EMR.LINQs;
using BRARETRO.Modules.EMR.Controllers;

namespace BRARETRO.Modules.EMR.WebServices
{
    // [!] See https://go.microsoft.com/fwlink/?linkid=2348269 [!]
    [WebServiceAttribute(Namespace = "http://tempuri.org/")]
    // แจ้งค่าเพื่อให้ Basic profile 1.1
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService_EMR_APPStep : System.Web.Services.WebService
    {
        [WebMethod]
        public string DeleteAPPStep(string stationapprovalStepID, string user_id, string RequestID)
        {
            return Controller_EMR_APPStep.DeleteAPPStep(stationapprovalStepID, user_id, RequestID);
        }

        /// <summary>
        /// The seven strings, State and IsEnd included, go through unparsed in the declared order,
        /// so any conversion happens in the controller.
        /// </summary>
        [WebMethod]
        public string SaveAPPStep(string approvalStepID,string user_id, string appconfig_id, string appuserid,string State
                                        ,string IsEnd, string RequestID)
        {
            return Controller_EMR_APPStep.SaveAPPStep( approvalStepID, user_id,  appconfig_id, appuserid, State, IsEnd, RequestID);
        }

        [WebMethod]
        public string GetAllAPPStepDataJSONbyAppConfig(string appConfig_id, string RequestID)
        {
            return Controller_EMR_APPStep.GetAllAPPStepDataJSONbyAppConfig(appConfig_id, RequestID);
        }

        /// <summary>
        /// The step ID is handed to the controller's GetAllAPPStepDataJSONbyDoctor, so the web
        /// method name and the controller method name differ here.
        /// </summary>
        [WebMethod]
        public string GetAllAPPStepDataJSONbyAPPStep(string approvalStepID, string RequestID)
        {
            return Controller_EMR_APPStep.GetAllAPPStepDataJSONbyDoctor(approvalStepID, RequestID);
        }



    }
}
