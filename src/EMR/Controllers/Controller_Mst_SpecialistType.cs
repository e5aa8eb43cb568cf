/*
 * Provides permission-checked read, search, create, update and soft-delete operations on
 * specialist type master records through a LINQ to SQL data context. Every method first calls
 * CheckProgramAccess with the "MASTER" program code and an action verb; the two list and single
 * getters throw on refusal, while the other methods return an error string instead. Each call
 * builds its own data context, so nothing is shared between calls except the program code. Save
 * and delete catch exceptions and return text starting with "Success~" or "Error", and deletion
 * only clears Active, which every read here filters on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRARETRO.Modules.EMR.LINQs;

namespace BRARETRO.Modules.EMR.Controllers
{
    public class Controller_Mst_SpecialistType
    {
        /// <summary>
        /// Program code passed to every access check in this class.
        /// </summary>
        static string AccessProgramCode = "MASTER";

        // Get all specialisttype for Dropdown list
        public static List<Mst_SpecialistTypeView> GetAllSpecialistType(string RequestID)
        {
            if (BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read") == false) throw new Exception("Error : You don't have permission to view this page");
            LINQ_MasterDataContext dbEMR = new LINQ_MasterDataContext();
            // Oldest records come first because the list is ordered by CreatedOn; inactive rows
            // are excluded.
            return dbEMR.Mst_SpecialistTypeViews.Where(c => c.Active == true).OrderBy(c => c.CreatedOn).ToList();
        }

        // Get single specialisttype by specialisttype_id
        public static Mst_SpecialistTypeView GetSpecialistType(string specialisttype_id, string RequestID)
        {
            if (BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read") == false) throw new Exception("Error : You don't have permission to view this page");
            LINQ_MasterDataContext dbEMR = new LINQ_MasterDataContext();
            // Returns null when the id does not exist or the record is inactive.
            return dbEMR.Mst_SpecialistTypeViews.Where(c => c.SpecialistTypeID == specialisttype_id && c.Active == true).FirstOrDefault();
        }

        // Delete specialisttype
        public static string DeleteSpecialistType(string specialisttype_id, string user_id, string RequestID)
        {
            try
            {
                // A refused permission returns text with " : " after "Error" rather than the "~"
                // separator used by the other results.
                if (BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "delete") == false) return "Error : You don't have permission to delete this record.";
                LINQ_MasterDataContext db = new LINQ_MasterDataContext();
                Mst_SpecialistType objSpecialisttype = new Mst_SpecialistType();
                // Only active rows match, so deleting the same id twice returns "Error~We can't
                // find" the second time.
                objSpecialisttype = db.Mst_SpecialistTypes.Where(c => c.SpecialistTypeID == specialisttype_id && c.Active == true).FirstOrDefault();
                if (objSpecialisttype == null) return "Error~We can't find";
                // Soft delete: the row stays in the table, but Active false hides it from every
                // read in this class.
                objSpecialisttype.Active = false;
                objSpecialisttype.ModifiedOn = System.DateTime.Now;
                objSpecialisttype.ModifiedBy = user_id;
                objSpecialisttype.LastAction = Guid.NewGuid().ToString();
                // ContinueOnConflict makes SubmitChanges attempt every pending update before it
                // reports conflicts; any resulting exception is returned as "Error~" text by the
                // catch.
                db.SubmitChanges(System.Data.Linq.ConflictMode.ContinueOnConflict);
                return "Success~";

            }
            catch (Exception ex) { return "Error~" + ex.Message; }
        }

        // Create and Update specialisttype
        public static string SaveSpecialistType(string specialisttype_id, string user_id, string specialisttype_name, string specialisttype_no, string isdoctor, string isNurse, string RequestID)
        {
            try
            {
                LINQ_MasterDataContext db = new LINQ_MasterDataContext();
                Mst_SpecialistType obj = new Mst_SpecialistType();
                Mst_SpecialistType checkCode = new Mst_SpecialistType();
                // Create
                if (specialisttype_id == "" || specialisttype_id == null)
                {
                    if (BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create") == false) return "Error : You don't have permission to create this record.";
                    obj = new Mst_SpecialistType { CreatedBy = user_id, CreatedOn = System.DateTime.Now, Active = true, SpecialistTypeID = System.Guid.NewGuid().ToString(), LastAction = System.Guid.NewGuid().ToString() };
                    db.Mst_SpecialistTypes.InsertOnSubmit(obj);
                    // The generated GUID is copied back so the update log and the final return use
                    // the new id.
                    specialisttype_id = obj.SpecialistTypeID;
                    // At this point the new object has no name yet, so the match can only be an
                    // existing active record with the requested name.
                    checkCode = db.Mst_SpecialistTypes.Where(c => c.SpecialistTypeName == specialisttype_name && c.Active == true).FirstOrDefault();
                }
                // Update
                else
                {
                    if (BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update") == false) return "Error : You don't have permission to update this record.";
                    obj = db.Mst_SpecialistTypes.Where(c => c.SpecialistTypeID == specialisttype_id).FirstOrDefault();
                    if (obj == null) throw new Exception("System cannot find the record");
                    // Excluding the record's own id lets an update keep its current name without
                    // being treated as a duplicate.
                    checkCode = db.Mst_SpecialistTypes.Where(c => c.SpecialistTypeName == specialisttype_name && c.SpecialistTypeID != specialisttype_id && c.Active == true).FirstOrDefault();
                }
                if (checkCode != null)
                {
                    int countResultCustName = 1;
                    string resultCustName = specialisttype_name;
                    string tempcustname = specialisttype_name;
                    bool flagCustName = true;
                    // Appends a counter until no active record has the name: if "Cardiology" and
                    // "Cardiology(1)" both exist, the loop tries "Cardiology(1)", then
                    // "Cardiology(2)", and stops there.
                    while (flagCustName == true)
                    {
                        checkCode = db.Mst_SpecialistTypes.Where(c => c.SpecialistTypeName == resultCustName && c.Active == true).FirstOrDefault();
                        if (checkCode != null)
                        {
                            resultCustName = tempcustname + "(" + (countResultCustName++).ToString() + ")";
                            flagCustName = true;
                        }
                        else
                        {
                            flagCustName = false;
                        }
                    }
                    specialisttype_name = resultCustName;
                }
                System.Globalization.CultureInfo enUS = new System.Globalization.CultureInfo("en-US");
                obj.ModifiedBy = user_id;
                obj.ModifiedOn = System.DateTime.Now;
                obj.LastAction = Guid.NewGuid().ToString();
                obj.SpecialistTypeNo = specialisttype_no;
                // The literal text "undefined" is stored as an empty name.
                obj.SpecialistTypeName = specialisttype_name == "undefined" ? "" : specialisttype_name;
                // Only a case-insensitive "true" sets the flag; any other text gives false, and a
                // null argument throws, which the catch returns as "Error~" text.
                obj.isDoctor = (isdoctor.ToLower() == "true" ? 1 : 0) == 1 ? true : false;
                obj.isNurse = (isNurse.ToLower() == "true" ? 1 : 0) == 1 ? true : false;
                // A newly inserted record appears under Inserts, not Updates, so only updates
                // reach the log; on update ModifiedOn and LastAction always change, so the record
                // is always listed.
                var objSave = db.GetChangeSet().Updates.OfType<Mst_SpecialistType>().FirstOrDefault();
                if (objSave != null)
                {
                    // GetModifiedMembers yields the original and current value of each changed
                    // property, which are handed to the update log with the record id.
                    var modifiedMemberInfos = db.Mst_SpecialistTypes.GetModifiedMembers(objSave).ToList();
                    if (BRARETRO.Controllers.Controller_SystemLog.WirteUpdateLog(modifiedMemberInfos, specialisttype_id, user_id) == false)
                    {

                    }
                }

                // Uses the default conflict mode, so the first conflict raises an exception that
                // the catch returns as "Error~" text.
                db.SubmitChanges();



                // The id after "~" is the new GUID on create or the unchanged id on update.
                return "Success~" + obj.SpecialistTypeID;

            }
            catch (Exception ex) { return "Error~" + ex.Message; }
        }

        // Get all specialisttype detail
        public static string SearchAllSpecialistTypeDetailJSON(string RequestID, string searchText)
        {
            if (BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read") == false) return "Error : You don't have permission to view this page.";
            LINQ_MasterDataContext dbEMR = new LINQ_MasterDataContext();
            // An empty searchText returns every active record; otherwise Contains does a substring
            // match on the name. Results are sorted by name.
            List<Mst_SpecialistTypeView> lstSpecialist = dbEMR.Mst_SpecialistTypeViews.Where(c => c.Active == true && (searchText == "" || (searchText != "" && c.SpecialistTypeName.Contains(searchText)))).OrderBy(c => c.SpecialistTypeName).ToList();
            // Properties assigned through dynamic become JSON property names in the order they are
            // set.
            dynamic items = new Newtonsoft.Json.Linq.JArray();
            foreach (var itemResult in lstSpecialist)
            {
                dynamic jo = new Newtonsoft.Json.Linq.JObject();
                jo.SpecialistTypeID = itemResult.SpecialistTypeID;
                jo.SpecialistTypeName = itemResult.SpecialistTypeName;
                jo.CreatedByCode = itemResult.CreatedByCode;
                jo.isNurse = itemResult.isNurse;
                jo.isDoctor = itemResult.isDoctor;
                items.Add(jo);
            }
            // Converting the JArray to a string produces its JSON text.
            return Convert.ToString(items);
        }

        // Get all specialisttype detail
        public static string GetAllSpecialistTypeJSON(string RequestID)
        {
            if (BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read") == false) return "Error : You don't have permission to view this record.";
            LINQ_MasterDataContext dbEMR = new LINQ_MasterDataContext();
            // The projection fills only six fields, so every other field of each view object keeps
            // its default value in the serialized output. No order is applied.
            List<Mst_SpecialistTypeView> lstSpecialist = dbEMR.Mst_SpecialistTypeViews.Where(c => c.Active == true)
                .Select(c => new Mst_SpecialistTypeView
                {
                    SpecialistTypeID = c.SpecialistTypeID,
                    SpecialistTypeName = c.SpecialistTypeName,
                    SpecialistTypeNo = c.SpecialistTypeNo,
                    isNurse = c.isNurse,
                    isDoctor = c.isDoctor,
                    CreatedByCode = c.CreatedByCode
                }).ToList();
            // Unlike the search method above, this output also includes SpecialistTypeNo and
            // serializes every public property of the view type.
            var javaScriptSerializer = new System.Web.Script.Serialization.JavaScriptSerializer();
            string jsonReturn = javaScriptSerializer.Serialize(lstSpecialist);
            return jsonReturn;
        }

        //Search info for textbox
        public static string do_single_search(string search_text, string RequestID)
        {
            if (BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read") == false) return "Error : You don't have permission to delete this record.";
            LINQ_MasterDataContext db = new LINQ_MasterDataContext();
            // A record matches when the text occurs in either its name or its number.
            List<string> result = db.Mst_SpecialistTypeViews.Where(c => (c.SpecialistTypeName.Contains(search_text) || c.SpecialistTypeNo.Contains(search_text)) && c.Active == true).Select(c => c.SpecialistTypeID).ToList();
            if (result.Count == 1)
            {
                // Exactly one match returns "1~" followed by that record's id.
                return "1~" + result[0];
            }
            else
            {
                // Zero or several matches return a count instead, formatted with group separators,
                // for example "0~Found 1,234 record(s).".
                return "0~Found " + result.Count.ToString("N0") + " record(s).";
            }
        }
    }
}
