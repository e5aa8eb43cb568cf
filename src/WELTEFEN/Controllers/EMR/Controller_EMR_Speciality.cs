/*
 * Reads, creates, updates, soft-deletes and searches speciality records through LINQ to SQL data
 * contexts, and each method opens its own fresh context. The read, save and delete methods first
 * check the caller's RequestID against the "MASTER" program code with the matching action: read,
 * create, update or delete. Save and delete turn every exception into an "Error~" string, while
 * the read methods let the access exception escape. Deleting a speciality also deactivates its
 * station links in a second context. The two station searches build JSON lists from the
 * station-speciality view and drop repeated specialities before returning.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using BRARETRO.Modules.EMR.LINQs;
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Web.Script.Serialization;

namespace BRARETRO.Modules.EMR.Controllers
{
    public class Controller_EMR_Speciality
    {
        /// <summary>
        /// Program code passed to every CheckProgramAccess call in this class, paired with the
        /// action each method needs.
        /// </summary>
        private static string AccessProgramCode = "MASTER";
        /// <summary>
        /// Returns only active rows, ordered by ShowSeq from lowest to highest. A denied read
        /// throws instead of returning an error string.
        /// </summary>
        public static List<EMR_SpecialityView> GetAllSpeciality(string RequestID)
        {
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) throw new Exception("No Access.");

            LINQ_MasterDataContext lp = new LINQ_MasterDataContext();
            return lp.EMR_SpecialityViews.Where(c => c.Active == true).OrderBy(c => c.ShowSeq).ToList();
        }
        /// <summary>
        /// Yields null both when the id is unknown and when the record exists but is inactive.
        /// </summary>
        public static EMR_SpecialityView GetSpeciality(string special_id, string RequestID)
        {
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) throw new Exception("No Access.");

            LINQ_MasterDataContext lp = new LINQ_MasterDataContext();
            return lp.EMR_SpecialityViews.Where(c => c.SpecialityID == special_id && c.Active == true).FirstOrDefault();
        }
        /// <summary>
        /// Soft delete that returns "Success~" or "Error~" plus a message. The access check sits
        /// inside the try block, so a denial also comes back as an error string. The speciality is
        /// submitted through one context and its station links through another, in that order.
        /// </summary>
        public static string DeleteSpeciality(string special_id, string user_id, string RequestID)
        {
            LINQ_MasterDataContext lp = new LINQ_MasterDataContext();
            LINQ_EMRDataContext li = new LINQ_EMRDataContext();
            try
            {
                if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "delete")) throw new Exception("No Access.");

                EMR_Speciality a = new EMR_Speciality();
                a = lp.EMR_Specialities.Where(c => c.SpecialityID == special_id && c.Active == true).FirstOrDefault();
                // The active station links are loaded before the null check, so this query runs
                // even when the speciality is not found.
                var q = li.EMR_StationSpecialities.Where(d => d.SpecialityID == special_id && d.Active == true).ToList();
                if (a == null)
                {
                    // Also returned when the record is already inactive, so deleting the same id
                    // twice gives this error the second time.
                    return "Error~We can't find";
                }
                else
                {
                    a.Active = false;
                    a.ModifiedOn = DateTime.Now;
                    a.ModifiedBy = user_id;
                    a.LastAction = Guid.NewGuid().ToString();
                    // ContinueOnConflict makes LINQ to SQL attempt every update before it throws a
                    // ChangeConflictException. Any such exception ends up in the catch below.
                    lp.SubmitChanges(ConflictMode.ContinueOnConflict);
                    foreach (var sq in q)
                    {
                        sq.Active = false;
                        sq.ModifiedOn = DateTime.Now;
                        sq.ModifiedBy = user_id;
                        sq.LastAction = Guid.NewGuid().ToString();

                    }
                    // The same user and time stamp are applied to every active link, and each link
                    // gets its own new LastAction value.
                    li.SubmitChanges(ConflictMode.ContinueOnConflict);
                    return "Success~";
                }
            }
            catch(Exception ex) { return "Error~" + ex.Message; }
        }

        
        /// <summary>
        /// A null or empty special_id creates a new record, and any other id updates the existing
        /// one. Numbers and flags arrive as strings and are parsed below. The result is "Success~"
        /// plus the record id, or "Error~" plus the exception message.
        /// </summary>
        public static string SaveSpeciality(string special_id, string user_id, string special_group_id, string speciality_code_no,
            string status, string seq, string desc, string special_title, string special_title_mm, string RequestID, string isLeaveLimit, string fromLimit, string toLimit)
        {
            try
            {
                LINQ_MasterDataContext lp = new LINQ_MasterDataContext();

                EMR_Speciality a = new EMR_Speciality();
                EMR_Speciality chktitle = new EMR_Speciality();
                if (special_id == "" || special_id == null)
                {
                    if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create")) throw new Exception("No Access.");
                   
                    a = new EMR_Speciality
                    {
                        CreatedBy = user_id,
                        CreatedOn = DateTime.Now,
                        Active = true,
                        SpecialityID = Guid.NewGuid().ToString(),
                        LastAction = Guid.NewGuid().ToString()
                    };
                    lp.EMR_Specialities.InsertOnSubmit(a);

                    // The generated id is copied back so the update log and the later checks refer
                    // to the new record.
                    special_id = a.SpecialityID;

                    // Queries go to the database, so the pending insert does not match itself
                    // here. Only active records with the same title count as clashes.
                    chktitle = lp.EMR_Specialities.Where(c => c.SpecialityTitle == special_title && c.Active == true).FirstOrDefault();
                }
                else
                {
                    if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update")) throw new Exception("No Access.");

                    // This lookup has no Active filter, so an inactive record can still be
                    // updated.
                    a = lp.EMR_Specialities.Where(c => c.SpecialityID == special_id).FirstOrDefault();

                    if (a == null)
                        throw new Exception("System cannot find the record");

                    // Excludes the record being saved, so keeping its own title unchanged is not
                    // treated as a clash.
                    chktitle = lp.EMR_Specialities.Where(c => c.SpecialityTitle == special_title && c.SpecialityID != special_id && c.Active == true).FirstOrDefault();
                }
                // A clash is resolved by appending a counter in parentheses until no active record
                // has that title. For example, if "Cardiology" and "Cardiology(1)" both exist, the
                // saved title becomes "Cardiology(2)". The loop query checks every active record,
                // including the one being saved.
                if (chktitle != null)
                {
                    int inc = 1;
                    string resultCustName = special_title;
                    string itemName = special_title;
                    bool hasduplicate = true;
                    string checkname;

                    while (hasduplicate)
                    {
                        chktitle = lp.EMR_Specialities.Where(c => c.SpecialityTitle == resultCustName && c.Active == true).FirstOrDefault();
                        if (chktitle != null)
                        {
                            checkname = string.Format("{0}({1})", itemName, inc++);
                            resultCustName = checkname;
                            hasduplicate = true;
                        }
                        else
                        {
                            hasduplicate = false;
                        }

                    }
                    special_title = resultCustName;
                }

                // TryParse uses the current culture and leaves 0 when parsing fails, so a blank or
                // malformed sequence or limit is stored as 0.
                decimal seq1 = 0;
                decimal.TryParse(seq, out seq1);

                decimal fromleaveDay = 0;
                decimal.TryParse(fromLimit, out fromleaveDay);

                decimal toleaveDay = 0;
                decimal.TryParse(toLimit, out toleaveDay);

                // The comparison ignores case, so "True" also enables the limits, and any other
                // value clears both limits to 0. A null isLeaveLimit throws here, and the catch
                // returns that as an error.
                if (isLeaveLimit.ToLower() == "true")
                {
                    a.isLeaveValidation = true;
                    a.FromLeaveDay = fromleaveDay;
                    a.ToLeaveDay = toleaveDay;
                }
                else
                {
                    a.isLeaveValidation = false;
                    a.FromLeaveDay = 0;
                    a.ToLeaveDay = 0;
                }

                CultureInfo culture = new CultureInfo("en-US");
                a.ModifiedBy = user_id;
                a.ModifiedOn = DateTime.Now;
                a.LastAction = Guid.NewGuid().ToString();
                a.SpecialityGroupID = special_group_id;
                a.SpecialityCodeNo = speciality_code_no;
                a.Status = status;
                a.ShowSeq = seq1;
                a.Description = desc;
                a.SpecialityTitle = special_title;
                a.SpecialityTitleMM = special_title_mm;
                // Only updated entities appear in Updates, so a newly inserted record writes no
                // log entry. GetModifiedMembers pairs the original and current value of each
                // changed column, and the logging call's result is ignored.
                var updatedRecord = lp.GetChangeSet().Updates.OfType<EMR_Speciality>().FirstOrDefault();
                if (updatedRecord != null)
                {
                    if (!BRARETRO.Controllers.Controller_SystemLog.WirteUpdateLog(lp.EMR_Specialities.GetModifiedMembers(updatedRecord).ToList(), special_id,user_id))
                    { }
                }
                // The default conflict mode stops at the first conflict. The thrown exception
                // becomes an "Error~" result.
                lp.SubmitChanges();
                return "Success~" + a.SpecialityID;
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }

        /// <summary>
        /// Finds the stations whose active user rows have UserID equal to RequestID, then collects
        /// matching specialities from each station in turn. An empty searchText matches every
        /// active link. Otherwise the text must appear in the title, the code number or the group
        /// name.
        /// </summary>
        public static string SearchAllSpecialityDetailJSON(string RequestID, string searchText)
        {
            LINQ_EMRDataContext li = new LINQ_EMRDataContext();
            var userStationIDbyUserID = li.EMR_StationUsers.Where(c => c.Active == true && c.UserID == RequestID).ToList();
            JArray data = new JArray();
            foreach (var station in userStationIDbyUserID)
            {
                // Runs one query per station, with each station's rows sorted by code number. The
                // combined list therefore follows station order, not a global code order.
                var v = (from b in li.EMR_StationSpecialityViews
                         where b.Active == true
                             && b.StationID == station.StationID
                             && (searchText == "" || (searchText != "" && (b.SpecialityTitle.Contains(searchText) || b.SpecialityCodeNo.Contains(searchText)
                             || b.SpecialityGroupName.Contains(searchText))))
                         orderby b.SpecialityCodeNo
                         select b).ToList();
                foreach (var a in v)
                {
                    dynamic jobj = new JObject();
                    jobj.SpecialityID = a.SpecialityID;
                    jobj.SpecialityCodeNo = a.SpecialityCodeNo;
                    jobj.SpecialityGroupName = a.SpecialityGroupName;
                    jobj.SpecialityTitle = a.SpecialityTitle;
                    jobj.SpecialityTitleMM = a.SpecialityTitleMM;
                    jobj.ShowSeq = a.ShowSeq;
                    jobj.Description = a.Description;
                    jobj.Status = a.Status;
                    jobj.CreatedByCode = a.CreatedByCode;
                    data.Add(jobj);
                }
            }
            // A speciality linked to several of the user's stations appears only once, at the
            // position of its first station.
            var uniqueData = RemoveDuplicatesById(data);
            return uniqueData.ToString();
        }
        /// <summary>
        /// Same search and JSON shape as the method above, but it covers every active station whose
        /// clinic type name is exactly "Workers' Hospital", with no ordering within a station.
        /// </summary>
        public static string SearchSpecialityDetailJSONForSchedule(string RequestID, string searchText)
        {
            LINQ_EMRDataContext li = new LINQ_EMRDataContext();
            var userStationIDbyUserID = li.EMR_StationViews.Where(c => c.Active == true && c.ClinicTypeName == "Workers' Hospital").ToList();
            JArray data = new JArray();
            foreach (var station in userStationIDbyUserID)
            {
                var v = (from b in li.EMR_StationSpecialityViews
                         where b.Active == true
                             && b.StationID == station.StationID
                             && (searchText == "" || (searchText != "" && (b.SpecialityTitle.Contains(searchText) || b.SpecialityCodeNo.Contains(searchText)
                             || b.SpecialityGroupName.Contains(searchText))))
                         select b).ToList();
                foreach (var a in v)
                {
                    dynamic jobj = new JObject();
                    jobj.SpecialityID = a.SpecialityID;
                    jobj.SpecialityCodeNo = a.SpecialityCodeNo;
                    jobj.SpecialityGroupName = a.SpecialityGroupName;
                    jobj.SpecialityTitle = a.SpecialityTitle;
                    jobj.SpecialityTitleMM = a.SpecialityTitleMM;
                    jobj.ShowSeq = a.ShowSeq;
                    jobj.Description = a.Description;
                    jobj.Status = a.Status;
                    jobj.CreatedByCode = a.CreatedByCode;
                    data.Add(jobj);
                }
            }
            var uniqueData = RemoveDuplicatesById(data);
            return uniqueData.ToString();
        }
        /// <summary>
        /// Keeps the first item seen for each SpecialityID and preserves input order. For example,
        /// ids A, B, A, C come out as A, B, C.
        /// </summary>
        private static JArray RemoveDuplicatesById(JArray jsonArray)
        {
            HashSet<string> seenIds = new HashSet<string>();
            JArray uniqueArray = new JArray();

            foreach (JToken item in jsonArray)
            {
                string id = item["SpecialityID"].Value<string>();
                // HashSet.Add returns false for an id that is already present, so later repeats
                // are skipped.
                if (seenIds.Add(id))  // Only add if the ID is not already in the set
                {
                    uniqueArray.Add(item);
                }
            }

            return uniqueArray;
        }
        /// <summary>
        /// Projects selected columns into new view objects and sorts by ShowSeq from highest to
        /// lowest, the reverse of GetAllSpeciality. The list is then serialized with
        /// JavaScriptSerializer.
        /// </summary>
        public static string GetAllSpecialityJSON(string RequestID)
        {
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) throw new Exception("No Access.");

            LINQ_MasterDataContext lp = new LINQ_MasterDataContext();
            var v = lp.EMR_SpecialityViews.Where(c => c.Active == true).Select(c => new EMR_SpecialityView
            {
                SpecialityID = c.SpecialityID,
                SpecialityGroupID = c.SpecialityGroupID,
                SpecialityGroupName = c.SpecialityGroupName,
                SpecialityCodeNo= c.SpecialityCodeNo,
                SpecialityTitle = c.SpecialityTitle,
                SpecialityTitleMM = c.SpecialityTitleMM,
                ShowSeq = c.ShowSeq,
                Description = c.Description,
                Status = c.Status,
                CreatedByCode = c.CreatedByCode
            }).OrderByDescending(c => c.ShowSeq).ToList();
            JavaScriptSerializer jss = new JavaScriptSerializer();
            var retuenString = jss.Serialize(v);
            return retuenString;
        }
        /// <summary>
        /// Matches the search text against status, title, group name, description and the ShowSeq
        /// number rendered as text. Only active rows count, and only their ids are fetched.
        /// </summary>
        public static string do_single_search(string search_text, string RequestID)
        {
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) throw new Exception("No Access.");

            LINQ_MasterDataContext lp = new LINQ_MasterDataContext();
            var q = lp.EMR_SpecialityViews.Where(c => (c.Status.Contains(search_text) || c.SpecialityTitle.Contains(search_text) || c.ShowSeq.ToString().Contains(search_text)
            || c.SpecialityGroupName.Contains(search_text) || c.Description.Contains(search_text)) && c.Active == true).Select(c => c.SpecialityID).ToList();
            // An exactly single match returns "1~" plus its id. Any other count returns "0~Found n
            // record(s).", so no match gives "0~Found 0 record(s)." and 1234 matches give "0~Found
            // 1,234 record(s)." under a culture that uses a comma as the group separator.
            if (q.Count == 1)
                return "1~" + q[0];
            return string.Format("0~Found {0} record(s).", q.Count.ToString("N0"));
        }

    }
}
