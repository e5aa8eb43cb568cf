/*
 * Saves and reads system setting rows through LINQ_SYSTEMDataContext, guarding each call with
 * Controller_User_Access.CheckProgramAccess under the SYSTEM program code. Save_Setting converts
 * its string inputs to date, decimal and boolean columns and returns "Success~<SettingID>" or
 * "Error~<message>". The readers throw "No Access." on a refused read and otherwise return the
 * entity itself, or null.
 */
using BRARETRO.Modules.SYSTEM.LINQS;
using System;
using System.Linq;
using System.Web;

namespace BRARETRO.Modules.SYSTEM.Controllers
{
    public class Controller_SysSetting
    {
        private static string AccessProgramCode = "SYSTEM";

        /// <summary>
        /// A null or empty setting_id inserts a new row (create permission), any other id updates
        /// that row (update permission). A conversion failure, refusal or database error returns an
        /// Error with nothing saved.
        /// </summary>
        public static string Save_Setting(string setting_id,
                string close_date,              
                string software_name,             
                string version,            
                string update_path,               
                string bk_location,              
                string bk_database,              
                string bk_connection,              
                string bk_initial,              
                string warn_row,             
                string warn_size,             
                string actual_row,             
                string actual_size,             
                string force_update,             
                string enable_update,            
                string db_size,              
                string row_size,              
                string chkclose_date,
                string cloudservice,
                string excelupload,
                string RequestID)
        {
            LINQ_SYSTEMDataContext db;
            SysSetting update_SysSetting = new SysSetting();
            string strResult = "";
            try
            {
                db = new LINQ_SYSTEMDataContext();
                update_SysSetting = new SysSetting();

                if (setting_id == "" || setting_id == null)
                {
                    // If a row already holds the blank id, the method returns "Duplicate Setting
                    // ID" at once. Otherwise the new row gets a GUID SettingID, which is the value
                    // Success reports.
                    update_SysSetting = db.SysSettings.Where(c => c.SettingID == setting_id ).FirstOrDefault();

                    if (update_SysSetting == null)
                    {
                        if (BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create") == false)
                        {
                            throw new Exception("No Access.");
                        }

                        update_SysSetting = new SysSetting() 
                        {                            
                            SettingID = System.Guid.NewGuid().ToString()
                        };

                        db.SysSettings.InsertOnSubmit(update_SysSetting);
                        setting_id = update_SysSetting.SettingID;
                    }
                    else
                    {
                        return "Error" + "~" + "Duplicate Setting ID";
                    }
                }
                else
                {
                    if (BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update") == false)
                    {
                        throw new Exception("No Access.");
                    }

                    update_SysSetting = db.SysSettings.Where(c => c.SettingID == setting_id ).FirstOrDefault();

                    if (update_SysSetting == null)
                    {
                        throw new Exception("System cannot find the record");
                    }
                }

                DateTime temp_date = DateTime.Today;

                // TryParseExact always overwrites temp_date. It gets the parsed date only for an
                // exact yyyy/MM/dd match (four-digit year, two-digit month and day, slashes), and
                // DateTime.MinValue for null, empty or any other form.
                DateTime.TryParseExact(close_date, "yyyy/MM/dd", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out temp_date);

                if (temp_date == DateTime.Today)
                {
                    temp_date = Convert.ToDateTime(temp_date);
                }

                update_SysSetting.CloseDate = temp_date;   
                // These strings are stored as passed, including null; only UpdatePath has %27
                // removed and null turned into an empty string.
                update_SysSetting.SoftwareName = software_name;             
                    
                update_SysSetting.UpdatePath = string.IsNullOrEmpty(update_path) == true ? "" :  update_path.Replace("%27", "");            
                update_SysSetting.DBBackupLocation = bk_location;               
                update_SysSetting.DBBackupDatabaseName = bk_database;             
                update_SysSetting.DBBackupConnectionString = bk_connection;

                // Empty numeric inputs become 0. Convert.ToDecimal uses the current culture, so
                // "1.5" reads as 1.5 where the decimal separator is a dot; non-numeric text
                // throws.
                update_SysSetting.Version = (string.IsNullOrEmpty(version) == true) ? 0 : Convert.ToDecimal(version);

                update_SysSetting.WarningRowCount = string.IsNullOrEmpty(warn_row) == true ? 0 : Convert.ToDecimal(warn_row);
                update_SysSetting.WarningDBSize = string.IsNullOrEmpty(warn_size) == true ? 0 : Convert.ToDecimal(warn_size);
                update_SysSetting.ActualRowCount = string.IsNullOrEmpty(actual_row) == true ? 0 : Convert.ToDecimal(actual_row);
                update_SysSetting.ActualDBSize = string.IsNullOrEmpty(actual_size) == true ? 0 : Convert.ToDecimal(actual_size);
                // Each flag: null gives false, "true"/"false" pass in any case, anything else
                // throws.
                update_SysSetting.ForceUpdate = Convert.ToBoolean(force_update);
                update_SysSetting.EnableUpdate = Convert.ToBoolean(enable_update);
                update_SysSetting.IsDBSizeLimit = Convert.ToBoolean(db_size);
                update_SysSetting.IsRowSizeLimit = Convert.ToBoolean(row_size);
                update_SysSetting.IsCloseDateLimit = Convert.ToBoolean(chkclose_date);
                update_SysSetting.UseCloudService = Convert.ToBoolean(cloudservice);
                update_SysSetting.ExcelUpload24HourFormat = Convert.ToBoolean(excelupload);

                db.SubmitChanges();
                strResult = "Success" + "~" + update_SysSetting.SettingID;
            }
            catch (Exception ex)
            {
                strResult = "Error" + "~" + ex.Message;
            }
            return strResult;


        }

        /// <summary>
        /// Matches SettingID exactly with no Active filter, returning null when absent.
        /// </summary>
        public static SysSetting GetSetting(string setting_id, string RequestID)
        {
            if (BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read") == false)
            {
                throw new Exception("No Access.");
            }

            LINQ_SYSTEMDataContext db;
            
                db = new LINQ_SYSTEMDataContext();
                return db.SysSettings.Where(c => c.SettingID == setting_id ).FirstOrDefault();
               
        }

        /// <summary>
        /// Returns the SysSetting entity, not JSON: the first row of an unordered query, or null
        /// for an empty table.
        /// </summary>
        public static SysSetting GetAllSettingJSON(string RequestID)
        {
            if (BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read") == false)
            {
                throw new Exception("No Access.");
            }

            LINQ_SYSTEMDataContext linqDB = new LINQ_SYSTEMDataContext();

            var Setting = (from c in linqDB.SysSettings
                           select c).FirstOrDefault();

            return Setting;
        }
    }
}
