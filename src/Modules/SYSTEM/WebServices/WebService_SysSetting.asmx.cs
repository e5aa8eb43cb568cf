/*
 * Reads and stores system settings through an ASP.NET web service that script can call. The class
 * keeps no state. The save method and the two read methods each forward their arguments, in order,
 * to the static method of the same name on Controller_SysSetting and return that result. Neither
 * read method returns a string; both return a SysSetting object.
 */
using BRARETRO.Modules.SYSTEM.Controllers;
using BRARETRO.Modules.SYSTEM.LINQS;
using System;
using System.Web;
using System.Web.Services;

namespace BRARETRO.Modules.SYSTEM.WebServices
{
    /// <summary>
    /// Summary description for WebService_SysSetting
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService_SysSetting : System.Web.Services.WebService
    {

        /// <summary>
        /// Twenty-one string parameters are forwarded positionally. They include the backup
        /// settings, the size and row thresholds, and the flags force_update, enable_update,
        /// chkclose_date, cloudservice and excelupload. Unlike most save methods, there is no
        /// user_id, so nothing identifying the caller reaches the controller.
        /// </summary>
        [WebMethod]
        public String Save_Setting(string setting_id, 
            string close_date, string software_name,  
            string version, string update_path, 
            string bk_location, string bk_database, string bk_connection, 
            string bk_initial, string warn_row, string warn_size, 
            string actual_row, string actual_size, string force_update, 
            string enable_update, string db_size, string row_size, string chkclose_date, String cloudservice, string excelupload,
            string RequestID)
        {
            return Controller_SysSetting.Save_Setting(setting_id, 
                close_date, software_name, 
                version, update_path, bk_location, bk_database, bk_connection, bk_initial, 
                warn_row, warn_size, actual_row, actual_size, 
                force_update, enable_update, db_size, row_size,chkclose_date, cloudservice, excelupload,
                RequestID);
        }

        /// <summary>
        /// Returns the SysSetting object chosen by the controller for setting_id, and the framework
        /// serializes it.
        /// </summary>
        [WebMethod]
        public SysSetting GetSetting(string setting_id, string RequestID)
        {
            return Controller_SysSetting.GetSetting(setting_id, RequestID);
        }

        /// <summary>
        /// Despite the JSON suffix, this method returns a SysSetting object rather than a string.
        /// It takes only RequestID.
        /// </summary>
        [WebMethod]
        public SysSetting GetAllSettingJSON( string RequestID)
        {
            return Controller_SysSetting.GetAllSettingJSON(RequestID);
        }
      
    }
}
