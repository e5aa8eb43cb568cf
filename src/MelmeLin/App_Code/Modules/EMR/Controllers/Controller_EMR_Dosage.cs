/*
 * Reads, searches, saves and soft-deletes dosage records through a LINQ to SQL data context, which
 * each method creates for itself. Every method first checks permission under one shared program
 * code. Failures come back as strings, mostly as "Error~" plus a message, though read methods that
 * return entities throw instead. Successful writes return "Success~" with the dosage ID where one
 * is known. Saves record field changes in the system log before submitting.
 */
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Globalization;
using System.Linq;
using System.Web.Script.Serialization;
using System.Xml.Serialization;

namespace BRARETRO.Modules.EMR.Controllers
{
    public class Controller_EMR_Dosage
    {
        /// <summary>
        /// Every permission check in the class uses this program code with a read, create, update
        /// or delete action.
        /// </summary>
        private static string AccessProgramCode = "MASTER";

        public static List<EMR_DosageView> GetAllDosage(string RequestID)
        {
            // Unlike the string-returning methods, a missing read permission here throws rather
            // than returning an error string.
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) { throw new Exception("Error : You don't have permission to view this page"); }
            var db = new LINQ_EMRDataContext();
            // Inactive rows are left out, and results come oldest first by creation time.
            var list = db.EMR_DosageViews.Where(c => c.Active == true).OrderBy(c => c.CreatedOn).ToList();
            return list;
        }
        public static EMR_DosageView GetDosage(string dosage_id, string RequestID) {

            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) { throw new Exception("Error : You don't have permission to view this page"); }
            var db = new LINQ_EMRDataContext();
            // Returns null when no active row has this ID.
            var dosage = db.EMR_DosageViews.Where(c => c.DosageID == dosage_id && c.Active == true).FirstOrDefault();
            return dosage;
        }      
        /// <summary>
        /// Soft delete: the row stays in the table and only leaves active queries. The result is
        /// "Success~", or "Error~" with a message when the row is missing or the submit throws.
        /// </summary>
        public static string DeleteDosage(string dosage_id, string user_id, string RequestID) {
            var db = new LINQ_EMRDataContext();
            try {
                if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "delete")) { return "Error : You don't have permission to delete this record."; }
                EMR_Dosage emrDosage = new EMR_Dosage();
                emrDosage = db.EMR_Dosages.Where(c => c.DosageID == dosage_id && c.Active == true).FirstOrDefault();
                if (emrDosage == null)
                {
                    return "Error~We can't find";
                }               
                emrDosage.Active = false;
                emrDosage.ModifiedOn = DateTime.Now;
                emrDosage.ModifiedBy = user_id;
                emrDosage.LastAction = Guid.NewGuid().ToString();                
                // Any change conflict raised by the submit is caught below and returned as
                // "Error~" plus the exception message.
                db.SubmitChanges(ConflictMode.ContinueOnConflict);
                return "Success~";
            }
            catch (System.Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }
        public static string SaveDosage(string dosage_id, string user_id, string dosage_name,string status,string count, string remark, string RequestID) {
                      
            string save_result;
            try {
            var db = new LINQ_EMRDataContext();
            EMR_Dosage emrDosage = new EMR_Dosage();

            // A null or empty ID means a new record, and any other value edits an existing one.
            if (dosage_id == "" || dosage_id == null)
            {
                // Insert Mode
                if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create")) { return "Error : You don't have permission to create this record."; }
                // The new record gets a GUID as its key and a code from the running-number
                // generator under the "DosageCode" key.
                emrDosage = new EMR_Dosage()
                {
                    CreatedBy = user_id,
                    CreatedOn = DateTime.Now,
                    Active = true,
                    DosageID = Guid.NewGuid().ToString(),                    
                    DosageCode = Controller_RunningNo.GetNewRunningCode("DosageCode", user_id),                    
                    LastAction = Guid.NewGuid().ToString()
                };
                db.EMR_Dosages.InsertOnSubmit(emrDosage);
                // The ID is reassigned here so the update-log call below has the new record's ID.
                dosage_id = emrDosage.DosageID;
            }
            else
            {
                // Edit Mode
                if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update")) { return "Error : You don't have permission to update this record."; }
                // Edit mode does not filter on Active, so an inactive record can still be edited.
                emrDosage = db.EMR_Dosages.Where(c => c.DosageID == dosage_id).FirstOrDefault();
                if (emrDosage == null) { throw new Exception("System cannot find the record"); }                
            }
                CultureInfo ci = new CultureInfo("en-US");        
                emrDosage.ModifiedBy = user_id;
                emrDosage.ModifiedOn = DateTime.Now;
                emrDosage.LastAction = Guid.NewGuid().ToString();
                // The client can send the literal text "undefined", which is stored as an empty
                // string. For Count it is stored as 0, and any other text goes through
                // Convert.ToDecimal under the current culture, for example "2.5" becomes 2.5.
                // Unparsable text throws and returns as "Error~".
                emrDosage.DosageName = dosage_name == "undefined" ? "" : dosage_name;
                emrDosage.Status = status == "undefined" ? "" : status;
                emrDosage.Remark = remark == "undefined" ? "" : remark;
                emrDosage.Count = count == "undefined" ? 0 : Convert.ToDecimal(count);

                // A new record sits in the change set's inserts, not its updates, so only edits
                // are logged. An edit always appears here because LastAction gets a fresh GUID on
                // every save.
                var item = db.GetChangeSet().Updates.OfType<EMR_Dosage>().FirstOrDefault();
                if (item != null)
                {
                    // Modified members are read before SubmitChanges, which accepts the changes
                    // and resets the original values used for comparison.
                    var modifiedMembers = db.EMR_Dosages.GetModifiedMembers(item);
                    Controller_SystemLog.WirteUpdateLog(modifiedMembers.ToList<ModifiedMemberInfo>(), dosage_id, user_id);
                }
                db.SubmitChanges();
                // Callers get the key after the "~" separator, including the generated key for new
                // records.
                save_result = "Success~" + emrDosage.DosageID;
            }
            catch (System.Exception ex)
            {   
                save_result = "Error~" + ex.Message;
            }

            return save_result;
        }
        public static string SearchAllDosageDetailJSON(string RequestID , string searchText ) {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) { return "Error : You don't have permission to view this page."; }
            var db = new LINQ_EMRDataContext();
            // An empty search text matches every active row, and any other text filters on dosage
            // name only. Results are sorted by name.
            var query = db.EMR_DosageViews.Where(c => c.Active == true &&
                                  (searchText == "" || (searchText != "" && c.DosageName.Contains(searchText)))).OrderBy(c => c.DosageName).ToList();
            dynamic jsonArray = new Newtonsoft.Json.Linq.JArray();
            foreach(var item in query)
            {                
                dynamic jsonObj = new Newtonsoft.Json.Linq.JObject();
                jsonObj.DosageID = item.DosageID;
                jsonObj.DosageCode = item.DosageCode;                
                jsonObj.DosageName = item.DosageName;                
                jsonObj.CreatedByCode = item.CreatedByCode;               
                jsonObj.Status = item.Status;
                jsonObj.Remark = item.Remark;
                jsonObj.Count = item.Count;
                jsonArray.Add(jsonObj);
            }

            // JArray.ToString produces indented JSON.
            string jsonStr = jsonArray.ToString();            
            return jsonStr;
            
        }

        public static string GetAllDosageJSON(string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) { return "Error : You don't have permission to view this record."; }
            var db = new LINQ_EMRDataContext() ;
            // The projection into fresh view objects serializes just these seven fields, in
            // database order, since no sort is applied.
            var query = db.EMR_DosageViews.Where(c => c.Active == true).Select(c => new EMR_DosageView
            {
                DosageID = c.DosageID,
                DosageName = c.DosageName,
                DosageCode = c.DosageCode,
                Status = c.Status ,
                Remark = c.Remark ,
                Count = c.Count ,                
                CreatedByCode = c.CreatedByCode
            }).ToList();

            string jsonStr = new JavaScriptSerializer().Serialize(query);
            return jsonStr;
        }

        public static string do_single_search(string search_text, string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) { return "Error : You don't have permission to delete this record."; }
            var db = new LINQ_EMRDataContext();
            // Matches active rows whose name or code contains the text.
            var query = db.EMR_DosageViews.Where(c => (c.DosageName.Contains(search_text) || c.DosageCode.Contains(search_text)) && (c.Active == true))
                       .Select(c => c.DosageID).ToList();
            // Only an exact single match returns "1~" with its ID. Otherwise the count is
            // formatted with thousands separators, for example three matches give "0~Found 3
            // record(s)." and none gives "0~Found 0 record(s).".
            if (query.Count == 1)
            {
                return "1~" + query[0];
            }
            else
                return string.Format("0~Found {0} record(s).", query.Count.ToString("N0"));
        }

    }
}
