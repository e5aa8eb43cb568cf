/*
 * Static helpers that read, save, soft-delete and search complaint records belonging to a visit.
 * Each method opens its own LINQ to SQL data context, queries the complaint view for display or
 * the complaint table for writes, and returns entities, JSON text or a status string shaped as
 * "Status~payload". Deletion only clears the Active flag, and the display and search queries
 * return active rows only. Saving inserts or updates a complaint and may add a medical record
 * history entry, committing both in one submit.
 */
using BRARETRO.Modules.EMR.LINQs;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Linq;
using System.Globalization;

namespace BRARETRO.Modules.EMR.Controllers
{
    public class Controller_EMRComplaint
    {
        /// <summary>
        /// Returns the visit's active complaints in ascending VisitNo order, or an empty list when
        /// none match.
        /// </summary>
        public static List<EMR_ComplaintView> GetAllComplaint(string visit_id)
        {

            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            return db.EMR_ComplaintViews.Where(c => c.Active == true && c.VisitID == visit_id).OrderBy(c => c.VisitNo).ToList();
        }
        /// <summary>
        /// Yields the first active complaint with this id, or null when it is missing or inactive.
        /// </summary>
        public static EMR_ComplaintView GetComplaintDetail(string complaint_id, string RequestID)
        {
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            return db.EMR_ComplaintViews.Where(c => c.ComplaintID == complaint_id && c.Active == true).FirstOrDefault();
        }
        public static string DeleteComplaint(string complaint_id, string user_id, string RequestID)
        {
            var db = new LINQ_EMRDataContext();
            try
            {
                var item = new EMR_Complaint();

                // An already inactive record is not found here, so deleting the same complaint
                // twice returns the "Error~" result the second time.
                item = db.EMR_Complaints.Where(c => c.ComplaintID == complaint_id && c.Active == true).FirstOrDefault();
                if (item == null)
                {
                    return "Error~" + "We can't find";
                }
                else
                {
                    // The row is kept and only flagged inactive; every query in this class that
                    // filters on Active then stops returning it.
                    item.Active = false;
                    item.ModifiedOn = DateTime.Now;
                    item.ModifiedBy = user_id;
                    item.LastAction = Guid.NewGuid().ToString();
                    // With ContinueOnConflict every pending update is attempted before a conflict
                    // exception is raised, and that exception is returned by the catch below as
                    // "Error~" plus its message.
                    db.SubmitChanges(ConflictMode.ContinueOnConflict);
                    return "Success~";
                }
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }
        /// <summary>
        /// An empty or null complaint_id creates a new record; any other value updates that record.
        /// On success the result is "Success~" followed by the complaint id.
        /// </summary>
        public static string SaveComplaint(string complaint_id, string user_id, string visit_id, string complaint_on, string desc, string RequestID)
        {
            try
            {
                var db = new LINQ_EMRDataContext();
                EMR_Complaint complaint = new EMR_Complaint();
                if (complaint_id == "" || complaint_id == null)
                {
                    complaint = new EMR_Complaint()
                    {
                        CreatedBy = user_id,
                        CreatedOn = DateTime.Now,
                        Active = true,
                        ComplaintID = Guid.NewGuid().ToString(),
                        LastAction = Guid.NewGuid().ToString()

                    };
                    db.EMR_Complaints.InsertOnSubmit(complaint);
                    // Replacing the parameter makes the update log below use the newly generated
                    // id.
                    complaint_id = complaint.ComplaintID;
                }
                else
                {
                    // This lookup does not filter on Active, so an inactive complaint can still be
                    // edited; a missing id throws, and the catch turns that into "Error~System
                    // cannot find the record".
                    complaint = db.EMR_Complaints.Where(c => c.ComplaintID == complaint_id).FirstOrDefault();
                    if (complaint == null) throw new Exception("System cannot find the record");
                }
                CultureInfo provider = new CultureInfo("en-US");
                complaint.ModifiedBy = user_id;
                complaint.ModifiedOn = DateTime.Now;
                complaint.LastAction = Guid.NewGuid().ToString();
                complaint.VisitID = visit_id;
                // The literal text "undefined" is stored as empty, while the history check and
                // history entry below still receive the unchanged desc.
                complaint.ComplaintDescription = desc == "undefined" ? "" : desc;
                var dt = DateTime.Now;
                // This exact sentinel skips parsing and keeps the current time already held in dt.
                if (complaint_on != "NaN/NaN/NaN 12:NaN:00 AM")
                {
                    // The expected form is a four-digit year, slash-separated month and day, a
                    // 12-hour time with seconds and an AM/PM designator, parsed with en-US
                    // culture.
                    if (!DateTime.TryParseExact(complaint_on, "yyyy/MM/dd hh:mm:ss tt", provider, DateTimeStyles.None, out dt))
                    {
                        // A failed TryParseExact leaves dt at DateTime.MinValue, so it is reset to
                        // the current time here.
                        dt = DateTime.Now;
                    }
                }
                complaint.ComplaintOn = dt;
                // A newly inserted complaint appears only under inserts, so the update log is
                // written only when an existing record changed. The log call's return value has no
                // effect on the outcome.
                var updated_complaint = db.GetChangeSet().Updates.OfType<EMR_Complaint>().FirstOrDefault();
                if (updated_complaint != null)
                {
                    if (BRARETRO.Controllers.Controller_SystemLog.WirteUpdateLog(db.EMR_Complaints.GetModifiedMembers(updated_complaint).ToList(), complaint_id, user_id) == false)
                    {
                    }
                }
                // A history entry is queued only when the first "~"-separated field of
                // searchComplaint's result is "0".
                if (Controller_EMR_MedicalRecordHistory.searchComplaint(desc, RequestID).Split(new char[] { '~' })[0] == "0")
                {
                    var history = new EMR_MedicalRecordHistory()
                    {
                        HistoryID = Guid.NewGuid().ToString(),
                        HistoryDescription = desc,
                        HistoryType = 1,
                        CreatedBy = user_id,
                        CreatedOn = DateTime.Now,
                        ModifiedBy = user_id,
                        ModifiedOn = DateTime.Now,
                        Active = true
                    };
                    db.EMR_MedicalRecordHistories.InsertOnSubmit(history);
                }
                // One SubmitChanges commits the complaint and any queued history entry together.
                db.SubmitChanges();
                return "Success~" + complaint.ComplaintID;
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }
        /// <summary>
        /// Returns the visit's active complaints newest first, projected to a subset of fields and
        /// serialized with JavaScriptSerializer.
        /// </summary>
        public static string GetAllComplaintDataJSON(string visit_id)
        {
            var db = new LINQ_EMRDataContext();
            var complaints = db.EMR_ComplaintViews.Where(c => c.Active == true && c.VisitID == visit_id).OrderByDescending(c => c.CreatedOn).Select(c => new EMR_ComplaintView()
            {
                VisitID = c.VisitID,
                VisitNo = c.VisitNo,

                ComplaintID = c.ComplaintID,
                ComplaintOn = c.ComplaintOn,
                ComplaintDescription = c.ComplaintDescription,
                CreatedByCode = c.CreatedByCode
            }).ToList();
            var serializer = new System.Web.Script.Serialization.JavaScriptSerializer();
            return serializer.Serialize(complaints);
        }
        /// <summary>
        /// Same projection and ordering as GetAllComplaintDataJSON, but across every visit.
        /// </summary>
        public static string GetAllComplaintJSON(string RequestID)
        {
            var db = new LINQ_EMRDataContext();
            var complaints = db.EMR_ComplaintViews.Where(c => c.Active == true).OrderByDescending(c => c.CreatedOn).Select(c => new EMR_ComplaintView()
            {
                VisitID = c.VisitID,
                VisitNo = c.VisitNo,

                ComplaintID = c.ComplaintID,
                ComplaintOn = c.ComplaintOn,
                ComplaintDescription = c.ComplaintDescription,
                CreatedByCode = c.CreatedByCode
            }).ToList();
            var serializer = new System.Web.Script.Serialization.JavaScriptSerializer();
            return serializer.Serialize(complaints);
        }
        public static string do_single_search(string search_text, string RequestID)
        {
            var db = new LINQ_EMRDataContext();
            // Contains is translated to a SQL LIKE pattern match on the description.
            var list = db.EMR_Complaints.Where(c => c.ComplaintDescription.Contains(search_text) && c.Active == true).Select(c => c.ComplaintID).ToList();
            // Exactly one match returns "1~" plus its id. Zero or several matches return "0~Found
            // n record(s).", with n formatted by N0 in the current culture, for example 1234 as
            // "1,234" under en-US.
            if (list.Count == 1)
            {
                return "1~" + list[0].ToString();
            }
            return string.Format("0~Found {0} record(s).", list.Count.ToString("N0"));
        }
        public static string GetAllComplaintDataJSONbyVisitID(string visit_id, string RequestID)
        {
            var db = new LINQ_EMRDataContext();
            // Unlike the other JSON methods, this projection omits CreatedByCode.
            var complaints = db.EMR_ComplaintViews.Where(c => c.Active == true && c.VisitID == visit_id).OrderByDescending(c => c.CreatedOn).Select(c => new EMR_ComplaintView()
            {
                VisitID = c.VisitID,
                VisitNo = c.VisitNo,

                ComplaintID = c.ComplaintID,
                ComplaintOn = c.ComplaintOn,
                ComplaintDescription = c.ComplaintDescription
            }).ToList();
            // Json.NET output is built by hand so that only these five properties are written;
            // ToString produces indented JSON text.
            dynamic jarray = new Newtonsoft.Json.Linq.JArray();
            foreach (var item in complaints)
            {
                dynamic jobj = new Newtonsoft.Json.Linq.JObject();
                jobj.VisitID = item.VisitID;
                jobj.VisitNo = item.VisitNo;
                jobj.ComplaintID = item.ComplaintID;
                jobj.ComplaintOn = item.ComplaintOn;
                jobj.ComplaintDescription = item.ComplaintDescription;
                jarray.Add(jobj);
            }

            return jarray.ToString();
        }
    }
}
