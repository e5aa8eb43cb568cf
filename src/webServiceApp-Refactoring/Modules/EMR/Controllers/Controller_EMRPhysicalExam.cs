/*
 * Reads, saves, soft-deletes and searches physical exam records through LINQ to SQL, with each
 * static method creating its own data context. Reads query the EMR_PhysicalExamViews view and
 * filter on Active, while writes go to the EMR_PhysicalExams table. Write and search methods
 * return a tilde-separated string: the first token is a status such as "Success", "Error", "1" or
 * "0", and the rest is an ID, a count message or an exception message. Saving also logs changed
 * columns through Controller_SystemLog and may add a medical record history entry, depending on
 * Controller_EMR_MedicalRecordHistory.searchPhysicalExam.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;

namespace BRARETRO.Modules.EMR.Controllers
{
    public class Controller_EMRPhysicalExam
    {
        public static List<EMR_PhysicalExamView> GetAllPhysicalExam(string visit_id)
        {
            LINQ_EMRDataContext _dt = new LINQ_EMRDataContext();
            // Returns only active exams for the visit, sorted by VisitNo ascending, or an empty
            // list when none match.
            List<EMR_PhysicalExamView> _result = (from c in _dt.EMR_PhysicalExamViews.Where(c => c.Active == true && c.VisitID == visit_id)
                                                  orderby c.VisitNo
                                                  select c).ToList<EMR_PhysicalExamView>();
            return _result;
        }

        public static EMR_PhysicalExamView GetPhysicalExamDetail(string phy_id, string RequestID)
        {
            LINQ_EMRDataContext _db = new LINQ_EMRDataContext();
            // Returns null when no active exam has this ID, including one that was soft-deleted.
            EMR_PhysicalExamView _result = _db.EMR_PhysicalExamViews.Where(c => c.PhysicalExamID == phy_id && c.Active == true).FirstOrDefault();

            return _result;
        }

        /// <summary>
        /// Deletes by setting Active to false, so the row stays in the table and the Active filters
        /// in the read methods hide it.
        /// </summary>
        public static string DeletePhysicalExam(string phy_id, string user_id, string RequestID)
        {
            LINQ_EMRDataContext _db = new LINQ_EMRDataContext();
            EMR_PhysicalExam _phy = new EMR_PhysicalExam();

            try
            {
                _phy = _db.EMR_PhysicalExams.Where(c => c.PhysicalExamID == phy_id && c.Active == true).FirstOrDefault();
                if (_phy == null)
                {
                    // An ID that is already inactive also lands here, so deleting the same record
                    // twice returns this error.
                    return "Error~We can't find";
                }

                _phy.Active = false;
                _phy.ModifiedOn = DateTime.Now;
                _phy.ModifiedBy = user_id;
                _phy.LastAction = Guid.NewGuid().ToString();
                // With ContinueOnConflict, LINQ to SQL tries every pending update and then throws
                // ChangeConflictException if any conflicted; the catch below turns that into an
                // error string.
                _db.SubmitChanges(System.Data.Linq.ConflictMode.ContinueOnConflict);

                return "Success~";
            }
            catch (Exception ex)
            {
                // Every exception is reported as "Error~" plus its message instead of propagating,
                // so callers must check the prefix.
                return "Error~" + ex.Message;
            }
        }

        public static string SavePhysicalExam(string phy_id, string user_id, string visit_id, string phy_exam_on, string desc, string RequestID)
        {
            try
            {
                LINQ_EMRDataContext _db = new LINQ_EMRDataContext();
                EMR_PhysicalExam _phy = new EMR_PhysicalExam();
                // A null or empty ID creates a new record with a fresh GUID key; any other ID
                // loads the existing row without checking Active, so an inactive record can still
                // be updated.
                if (phy_id == "" || phy_id == null)
                {
                    _phy = new EMR_PhysicalExam()
                    {
                        CreatedBy = user_id,
                        CreatedOn = DateTime.Now,
                        Active = true,
                        PhysicalExamID = Guid.NewGuid().ToString(),
                        LastAction = Guid.NewGuid().ToString()
                    };
                    _db.EMR_PhysicalExams.InsertOnSubmit(_phy);
                    // phy_id is switched to the generated key so the later log call and the
                    // returned value use the new record's ID.
                    phy_id = _phy.PhysicalExamID;
                }
                else
                {
                    _phy = _db.EMR_PhysicalExams.Where(c => c.PhysicalExamID == phy_id).FirstOrDefault();
                    // The catch below turns this into "Error~System cannot find the record".
                    if (_phy == null) throw new Exception("System cannot find the record");
                }

                System.Globalization.CultureInfo c_info = new System.Globalization.CultureInfo("en-US");

                _phy.ModifiedBy = user_id;
                _phy.ModifiedOn = DateTime.Now;
                _phy.LastAction = Guid.NewGuid().ToString();
                _phy.VisitID = visit_id;
                // The literal text "undefined" is stored as an empty description; the history
                // check and history entry below use desc as received.
                _phy.ExamDescription = desc == "undefined" ? "" : desc;

                // Now is the fallback exam time when the client sends the sentinel string checked
                // below.
                DateTime vdate = DateTime.Now;

                if (phy_exam_on != "NaN/NaN/NaN 12:NaN:00 AM")
                {
                    // hh is a 12-hour clock and tt is AM/PM, so "02:30:00 PM" becomes 14:30. If
                    // parsing fails, TryParseExact sets vdate to DateTime.MinValue, not to now.
                    DateTime.TryParseExact(phy_exam_on, "yyyy/MM/dd hh:mm:ss tt", c_info, System.Globalization.DateTimeStyles.None, out vdate);
                }

                _phy.ExamOn = vdate;
                // On the update path, ModifiedOn and LastAction always change, so the record shows
                // up under Updates. A new record is listed under Inserts instead, so nothing is
                // logged when a record is created.
                var _add = _db.GetChangeSet().Updates.OfType<EMR_PhysicalExam>().FirstOrDefault();
                if (_add != null)
                {
                    Controller_SystemLog.WirteUpdateLog(_db.EMR_PhysicalExams.GetModifiedMembers(_add).ToList(), phy_id, user_id);
                }
                // A history entry is queued only when the search result's first token is "0". It
                // is queued before SubmitChanges so it is written in the same submission as the
                // exam.
                if (Controller_EMR_MedicalRecordHistory.searchPhysicalExam(desc, RequestID).Split('~')[0] == "0")
                {
                    EMR_MedicalRecordHistory _history = new EMR_MedicalRecordHistory()
                    {
                        HistoryID = Guid.NewGuid().ToString(),
                        HistoryDescription = desc,
                        HistoryType = 5,
                        CreatedBy = user_id,
                        CreatedOn = DateTime.Now,
                        ModifiedBy = user_id
                       ,
                        ModifiedOn = DateTime.Now,
                        Active = true
                    };
                    _db.EMR_MedicalRecordHistories.InsertOnSubmit(_history);
                }
                // One SubmitChanges writes the exam insert or update and any history insert
                // together, and LINQ to SQL wraps them in a transaction.
                _db.SubmitChanges();

                // Returns the new key for an insert or the existing key for an update.
                return "Success~" + _phy.PhysicalExamID;
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }

        public static string GetAllphysicalExamDataJSON(string visit_id)
        {
            LINQ_EMRDataContext _db = new LINQ_EMRDataContext();

            // The results are sorted newest-created first and copied into six fields, so any other
            // view columns appear in the JSON with default values.
            List<EMR_PhysicalExamView> dbInstances = _db.EMR_PhysicalExamViews.Where(c => c.Active == true && c.VisitID == visit_id).OrderByDescending(c => c.CreatedOn)
                                       .Select(c => new EMR_PhysicalExamView
                                       {
                                           VisitID = c.VisitID,
                                           PhysicalExamID = c.PhysicalExamID,
                                           ExamOn = c.ExamOn,
                                           ExamDescription = c.ExamDescription,
                                           VisitNo = c.VisitNo,
                                           CreatedByCode = c.CreatedByCode
                                       }).ToList<EMR_PhysicalExamView>();
            var json_serializer = new System.Web.Script.Serialization.JavaScriptSerializer();
            // JavaScriptSerializer writes ExamOn in its "\/Date(milliseconds)\/" form.
            string s = json_serializer.Serialize(dbInstances);
            return s;
        }

        public static string GetAllPhysicalExamJSON(string RequestID)
        {
            LINQ_EMRDataContext _db = new LINQ_EMRDataContext();
            // Has no visit filter, so it serializes every active exam in the view.
            List<EMR_PhysicalExamView> dbInstances =
        _db.EMR_PhysicalExamViews
         .Where(c => c.Active == true)
         .OrderByDescending(c => c.CreatedOn)
         .Select(c => new EMR_PhysicalExamView
         {
             VisitID = c.VisitID,
             PhysicalExamID = c.PhysicalExamID,
             ExamOn = c.ExamOn,
             ExamDescription = c.ExamDescription,
            VisitNo=c.VisitNo,
             CreatedByCode = c.CreatedByCode
         })
         .ToList<EMR_PhysicalExamView>();

            var json_serializer = new System.Web.Script.Serialization.JavaScriptSerializer();
            string s = json_serializer.Serialize(dbInstances);
            return s;
        }

        public static string do_single_search(string search_text, string RequestID)
        {
            LINQ_EMRDataContext _dt = new LINQ_EMRDataContext();
            // Contains becomes a SQL LIKE match. An empty search text matches every active record
            // with a non-null description.
            List<string> _result = (from c in _dt.EMR_PhysicalExams
                                    where c.ExamDescription.Contains(search_text) && c.Active == true
                                    select c.PhysicalExamID).ToList<string>();
            // Only exactly one match returns "1~" plus its ID. Zero or several matches return
            // "0~Found N record(s).", where N uses N0 grouping in the current culture, for example
            // "1,234".
            if (_result.Count == 1)
            {
                return "1~" + _result[0];
            }
            else
            {
                return String.Format("0~Found {0} record(s).", _result.Count.ToString("N0"));
            }
        }

        public static string GetAllPhysicalExamDataJSONbyVisitID(string visit_id, string RequestID)
        {
            LINQ_EMRDataContext _db = new LINQ_EMRDataContext();

            // CreatedByCode is neither projected nor emitted here, unlike in the other JSON
            // methods.
            List<EMR_PhysicalExamView> dbInstances = _db.EMR_PhysicalExamViews.Where(c => c.Active == true && c.VisitID == visit_id).OrderByDescending(c => c.CreatedOn)
                                       .Select(c => new EMR_PhysicalExamView
                                       {
                                           VisitID = c.VisitID,
                                           PhysicalExamID = c.PhysicalExamID,
                                           ExamOn = c.ExamOn,
                                           ExamDescription = c.ExamDescription,
                                           VisitNo = c.VisitNo,
                                       }).ToList<EMR_PhysicalExamView>();

            // dynamic lets each property assignment below add a named JSON property to the
            // JObject.
            dynamic _result = new Newtonsoft.Json.Linq.JArray();

            foreach (EMR_PhysicalExamView _data in dbInstances)
            {
                dynamic _result_detail = new Newtonsoft.Json.Linq.JObject();
                _result_detail.VisitID = _data.VisitID;
                _result_detail.VisitNo = _data.VisitNo;
                _result_detail.PhysicalExamID = _data.PhysicalExamID;
                _result_detail.ExamOn = _data.ExamOn;
                _result_detail.ExamDescription = _data.ExamDescription;
                _result.Add(_result_detail);
            }
            // JToken.ToString produces indented JSON, and Json.NET writes ExamOn as an ISO 8601
            // string.
            string _data_string = _result.ToString();
            return _data_string;
        }
    }
}
