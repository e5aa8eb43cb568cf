/*
 * Exposes appointment configuration records as script-callable web methods that list, fetch, save,
 * delete and search them. Each method is a single line that forwards its strings to the same-named
 * static method on Controller_EMR_AppointmentConfig. No state lives in the class, so the methods
 * can be called in any order.
 */
using System.Collections.Generic;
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
    public class Webservice_EMR_AppointmentConfig : System.Web.Services.WebService
    {
        /// <summary>
        /// Returns a typed list that the runtime serializes element by element.
        /// GetAllAppConfigDataJSON, by contrast, returns a single string the client must parse.
        /// </summary>
        [WebMethod]
        public List<EMR_AppConfigView> GetAllAppConfig(string RequestID)
        {
            return Controller_EMR_AppointmentConfig.GetAllAppConfig(RequestID);
        }
        [WebMethod]
        public EMR_AppConfigView GetAppConfig(string AppConfig_id, string RequestID)
        {
            return Controller_EMR_AppointmentConfig.GetAppConfig(AppConfig_id, RequestID);
        }

        [WebMethod]
        public string DeleteAppConfig(string AppConfig_id, string RequestID)
        {
            return Controller_EMR_AppointmentConfig.DeleteAppConfig(AppConfig_id, RequestID);
        }

        [WebMethod]
        public string SaveAppConfig(string appConfig_id, string app_config_type, string app_config_sub_type, string remark,
                                    string RequestID)
        {
            return Controller_EMR_AppointmentConfig.SaveAppConfig(appConfig_id, app_config_type, app_config_sub_type, remark, RequestID);
        }

        [WebMethod]
        public string GetAllAppConfigDataJSON(string RequestID)
        {
            return Controller_EMR_AppointmentConfig.GetAllAppConfigDataJSON(RequestID);
        }

        /// <summary>
        /// Here search_period comes before search_date, the reverse of the vital-sign service, and
        /// it is forwarded in this same order. Clients bind by name, so the order matters only to
        /// the controller call.
        /// </summary>
        [WebMethod]
        public string GetAllAppConfigJSON(string RequestID, string from_date, string to_date, string search_period, string search_date)
        {
            return Controller_EMR_AppointmentConfig.GetAllAppConfigJSON(RequestID,from_date,to_date, search_period, search_date);
        }

        [WebMethod]
        public string do_single_search(string search_text, string RequestID)
        {
            return Controller_EMR_AppointmentConfig.do_single_search(search_text, RequestID);
        }
    }
}
