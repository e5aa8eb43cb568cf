/*
 * Manages allergy type master records through static methods that each open their own
 * LINQ_MasterDataContext and check the caller's access to the "MASTER" program for read, create,
 * update or delete. Records are never physically removed: delete clears Active, and every read
 * shown filters on Active == true. Save and delete report their outcome as a "Success~..." or
 * "Error~..." string instead of throwing, while the read and search methods throw "No Access."
 * when the check fails. Save keeps active names distinct by appending a numbered suffix, and
 * passes changed fields to the system log before submitting an update.
 */
using Newtonsoft.Json.Linq;
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;

namespace BRARETRO.Modules.EMR.Controllers
{
    public class Controller_MstAllergyType
    {
        /// <summary>
        /// Program code passed to every access check, paired with the action word each method
        /// needs.
        /// </summary>
        private static String AccessProgramCode = "MASTER";

        public static List<EMR_AllergyTypeView> GetAllAllergyType(String RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("No Access.");

            var db = new LINQ_MasterDataContext();
            // Oldest records come first because the list is ordered by CreatedOn.
            return db.EMR_AllergyTypeViews.Where(c => c.Active == true)
                                          .OrderBy(c => c.CreatedOn)
                                          .ToList();
        }

        public static EMR_AllergyTypeView GetAllergyType(String allergy_id, String RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("No Access.");

            var db = new LINQ_MasterDataContext();
            // Returns null when the ID does not exist or the record has been soft-deleted.
            return db.EMR_AllergyTypeViews.Where(c => c.AllergyTypeID == allergy_id && c.Active == true)
                                        .FirstOrDefault();
        }

        /// <summary>
        /// Soft delete by clearing Active. The access check sits inside the try, so a denial comes
        /// back as "Error~No Access." rather than an exception. Only active rows match, so deleting
        /// the same ID twice returns "Error~We can't find" the second time.
        /// </summary>
        public static String DeleteAllergyType(String allergy_id, String user_id, String RequestID)
        {
            LINQ_MasterDataContext db = new LINQ_MasterDataContext();
            try
            {
                EMR_AllergyType u = new EMR_AllergyType();

                if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "delete"))
                    throw new Exception("No Access.");

                u = new EMR_AllergyType();
                u = db.EMR_AllergyTypes.Where(c => c.AllergyTypeID == allergy_id && c.Active == true).FirstOrDefault();

                if (u != null)
                {
                    u.Active = false;
                    u.ModifiedOn = DateTime.Now;
                    u.ModifiedBy = user_id;
                    u.LastAction = Guid.NewGuid().ToString();
                    // ContinueOnConflict makes LINQ to SQL attempt every pending update before
                    // reporting conflicts; a conflict still throws and is returned as an "Error~"
                    // string by the catch.
                    db.SubmitChanges(ConflictMode.ContinueOnConflict);
                }
                else
                {
                    return "Error~We can't find";
                }

                return "Success~";
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }

        public static String SaveAllergyType(String allergy_id, String user_id, String allergy_title, String allergy_group_id, String desc, String RequestID)
        {
            try
            {
                LINQ_MasterDataContext db = new LINQ_MasterDataContext();
                EMR_AllergyType u = new EMR_AllergyType();
                EMR_AllergyType y = new EMR_AllergyType();

                // A null or empty ID means create; the new record gets a fresh GUID as its ID,
                // which is returned in the success string.
                if (allergy_id == "" || allergy_id == null)
                {
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create"))
                        throw new Exception("No Access.");

                    u = new EMR_AllergyType()
                    {
                        CreatedBy = user_id,
                        CreatedOn = DateTime.Now,
                        Active = true,
                        AllergyTypeID = Guid.NewGuid().ToString(),
                        LastAction = Guid.NewGuid().ToString()
                    };
                    // The queued record has no name, group or description yet; those are filled in
                    // below, before SubmitChanges writes it.
                    db.EMR_AllergyTypes.InsertOnSubmit(u);
                    allergy_id = u.AllergyTypeID;

                    y = db.EMR_AllergyTypes.Where(c => c.AllergyTypeName == allergy_title && c.Active == true).FirstOrDefault();
                }
                else
                {
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update"))
                        throw new Exception("No Access.");

                    // This lookup does not filter on Active, so an inactive record can still be
                    // found and updated here.
                    u = db.EMR_AllergyTypes.Where(c => c.AllergyTypeID == allergy_id).FirstOrDefault();

                    if (u == null)
                        throw new Exception("System cannot find the record");

                    // The record being edited is excluded, so saving it again under its own name
                    // does not trigger the suffix loop below.
                    y = db.EMR_AllergyTypes.Where(c => c.AllergyTypeName == allergy_title && c.AllergyTypeID != allergy_id && c.Active == true).FirstOrDefault();
                }

                // Tries the title itself, then "title(1)", "title(2)" and so on until no active
                // record has that name. For example, with "Dust" and "Dust(1)" both active, the
                // loop ends on "Dust(2)".
                if (y != null)
                {
                    int count = 1;
                    String temp = allergy_title;
                    Boolean is_blocking = true;
                    while (is_blocking)
                    {
                        y = db.EMR_AllergyTypes.Where(c => c.AllergyTypeName == temp && c.Active == true).FirstOrDefault();
                        if (y != null)
                        {
                            temp = string.Format("{0}({1})", allergy_title, count++);
                            is_blocking = true;
                        }
                        else
                        {
                            is_blocking = false;
                        }
                    }

                    allergy_title = temp;
                }

                // These assignments run for both create and update, so the same code fills a new
                // record and overwrites an existing one.
                u.ModifiedBy = user_id;
                u.ModifiedOn = DateTime.Now;
                u.LastAction = Guid.NewGuid().ToString();

                u.AllergyTypeGroupID = allergy_group_id;
                u.Description = desc;
                u.AllergyTypeName = allergy_title;


                // Only an existing record shows up under Updates; a new record is an insert, so
                // nothing is logged on create. This must run before SubmitChanges, which clears
                // the change set.
                var oup = db.GetChangeSet().Updates.OfType<EMR_AllergyType>().FirstOrDefault();
                if (oup != null)
                {
                    Controller_SystemLog.WirteUpdateLog(db.EMR_AllergyTypes.GetModifiedMembers(oup).ToList(), u.AllergyTypeID, u.ModifiedBy);
                }

                db.SubmitChanges();
                // The ID in the result lets the caller find a newly created record.
                return "Success~" + u.AllergyTypeID;
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }

        public static String SearchAllAllergyTypeDetailJSON(String RequestID, String searchText)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("No Access.");

            
            var db = new LINQ_MasterDataContext();

            // An empty searchText returns every active record; otherwise only names containing the
            // text match, sorted by name ascending.
            var entries1 = db.EMR_AllergyTypeViews
                .Where(c => c.Active == true && (searchText == "" || (searchText != "" && c.AllergyTypeName.Contains(searchText))))
                .OrderBy(c => c.AllergyTypeName)
                .ToList();

            // Each row becomes a JSON object with five fields, and the array is returned as
            // indented JSON text.
            dynamic jObjectResultDetail = new JArray();
            foreach (var xx in entries1)
            {
                dynamic hhz = new JObject();
                hhz.AllergyTypeID = xx.AllergyTypeID;                
                hhz.AllergyTypeGroupID = xx.AllergyTypeGroupID;
                hhz.AllergyTypeName = xx.AllergyTypeName;
                hhz.Description = xx.Description;
                hhz.CreatedByCode = xx.CreatedByCode;
                jObjectResultDetail.Add(hhz);
            }
            string hi = jObjectResultDetail.ToString();
            return hi;
        }

        public static String GetAllAllergyTypeJSON(String RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("No Access.");

            var db = new LINQ_MasterDataContext();
            // Projects the same five fields, sorted by name descending, then serializes the list
            // with JavaScriptSerializer.
            var entries1 = db.EMR_AllergyTypeViews.Where(c => c.Active == true)
                .Select(c => new EMR_AllergyTypeView
                {
                    AllergyTypeID = c.AllergyTypeID,
                    AllergyTypeGroupID = c.AllergyTypeGroupID,
                    AllergyTypeName = c.AllergyTypeName,                    
                    Description = c.Description,                    
                    CreatedByCode = c.CreatedByCode
                })
                .OrderByDescending(c => c.AllergyTypeName)
                .ToList();

            string hi = new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(entries1);
            return hi;
        }
        /// <summary>
        /// Returns "1~" plus the ID only when exactly one active record matches on name or
        /// description; otherwise returns the match count, such as "0~Found 0 record(s)." or
        /// "0~Found 1,250 record(s).", with digit grouping from the current culture's N0 format.
        /// </summary>
        public static String do_single_search(String search_text, String RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("No Access.");

            var db = new LINQ_MasterDataContext();
            var item = db.EMR_AllergyTypeViews.Where(c => (c.AllergyTypeName.Contains(search_text) || c.Description.Contains(search_text)) &&
                c.Active == true).Select(c => c.AllergyTypeID).ToList();
            if (item.Count == 1)
            {
                return "1~" + item[0];
            }
            return string.Format("0~Found {0} record(s).", item.Count.ToString("N0"));
        }
    }
}
