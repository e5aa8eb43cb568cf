/*
 * Reads and writes diagnosis notes for visits through a LINQ to SQL data context, and each method
 * creates its own context. Reads go through the EMR_DiagnosisViews view and keep only rows where
 * Active is true. Writes change rows in the EMR_Diagnosis table, and deleting only clears Active.
 * Saving with an empty id first deactivates the visit's active diagnoses and then inserts a new
 * row. Write methods return "Success~..." or "Error~message" strings instead of throwing, and the
 * search method returns "1~id" or "0~Found n record(s).".
 */
using Newtonsoft.Json.Linq;
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Globalization;
using System.Linq;
using System.Web.Script.Serialization;

namespace BRARETRO.Modules.EMR.Controllers
{
    public class Controller_EMRDiagnosis
    {
        public static List<EMR_DiagnosisView> GetAllDiagnosis(string visit_id)
        {
            LINQ_EMRDataContext dbEMR = new LINQ_EMRDataContext();

            // Sorted by VisitNo ascending, while the JSON methods below sort by CreatedOn
            // descending.
            return dbEMR.EMR_DiagnosisViews.Where(c=> c.Active == true && c.VisitID == visit_id).OrderBy(c=> c.VisitNo).ToList();

        }
     public static EMR_DiagnosisView GetDiagnosisDetail(string diagnosis_id,string RequestID)
        {
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();

            // Yields null when the id matches no active row, so a soft-deleted diagnosis cannot be
            // read here.
            return db.EMR_DiagnosisViews.Where(c => c.DiagnosisID == diagnosis_id && c.Active == true).FirstOrDefault();
        }
        public static string DeleteDiagnosis(string diagnosis_id, string user_id,string RequestID)
        {
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();

            try
            {
                EMR_Diagnosi DiagnosisE = new EMR_Diagnosi();

                DiagnosisE = db.EMR_Diagnosis.Where(c => c.DiagnosisID == diagnosis_id && c.Active == true).FirstOrDefault();
                // Deleting an id that is already inactive also lands here, because the lookup
                // requires Active to be true.
                if (DiagnosisE == null)
                    return "Error~We can't find";

                DiagnosisE.Active = false;
                DiagnosisE.ModifiedOn = DateTime.Now;
                DiagnosisE.ModifiedBy = user_id;
                DiagnosisE.LastAction = Guid.NewGuid().ToString();
                // With ContinueOnConflict, conflicts are reported only after all pending updates
                // are tried; the resulting exception is caught below and returned as "Error~" plus
                // its message.
                db.SubmitChanges(ConflictMode.ContinueOnConflict);

                return "Success~";
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }
        //SaveDiagnosis
        public static string SaveDiagnosis(string diagnosis_id, string user_id, string visit_id,
            string note_on, string note, string RequestID)
        {
            try
            {
                LINQ_EMRDataContext db = new LINQ_EMRDataContext();
                EMR_Diagnosi DiagnosisE = new EMR_Diagnosi();

                // An id that is null or empty selects the insert path; any other id edits an
                // existing row.
                if (diagnosis_id == "" || diagnosis_id == null)
                {
                    // The projected view rows are used only for their DiagnosisID values, since
                    // view objects cannot be changed and saved through the table.
                    var visits = db.EMR_DiagnosisViews.Where(c => c.Active == true && c.VisitID == visit_id).OrderByDescending(c => c.CreatedOn).Select(c => new EMR_DiagnosisView
                    {
                        VisitID = c.VisitID,
                        VisitNo = c.VisitNo,
                        DiagnosisID = c.DiagnosisID,
                        NoteOn = c.NoteOn,
                        DiagnosisNote = c.DiagnosisNote,
                    }).ToList();
                    if (visits.Count > 0)
                    {
                        foreach (var old_Diagnosis in visits)
                        {
                            DiagnosisE = new EMR_Diagnosi();

                            // Each old diagnosis is reloaded from the table so that the context
                            // tracks it. Changes are submitted one row at a time, so rows
                            // deactivated before an early "Error~" return stay deactivated.
                            DiagnosisE = db.EMR_Diagnosis.Where(c => c.DiagnosisID == old_Diagnosis.DiagnosisID && c.Active == true).FirstOrDefault();
                            if (DiagnosisE == null)
                                return "Error~We can't find";

                            DiagnosisE.Active = false;
                            DiagnosisE.ModifiedOn = DateTime.Now;
                            DiagnosisE.ModifiedBy = user_id;
                            DiagnosisE.LastAction = Guid.NewGuid().ToString();
                            db.SubmitChanges(ConflictMode.ContinueOnConflict);
                        }
                    }

                    DiagnosisE = new EMR_Diagnosi();
                    DiagnosisE.CreatedBy = user_id;
                    DiagnosisE.CreatedOn = DateTime.Now;
                    DiagnosisE.Active = true;
                    DiagnosisE.DiagnosisID = Guid.NewGuid().ToString();
                    DiagnosisE.LastAction = Guid.NewGuid().ToString();
                    db.EMR_Diagnosis.InsertOnSubmit(DiagnosisE);
                    // The parameter now holds the new id, which is then passed to the update log.
                    diagnosis_id = DiagnosisE.DiagnosisID;
                }
                else
                {
                    // Unlike the delete path, this lookup ignores Active, so an inactive diagnosis
                    // can still be edited.
                    DiagnosisE = db.EMR_Diagnosis.Where(c => c.DiagnosisID == diagnosis_id).FirstOrDefault();

                    if (DiagnosisE == null)
                        throw new Exception("System cannot find the record");
                }

                // A fixed en-US culture keeps the AM/PM designator parsing independent of the
                // server's culture.
                CultureInfo enCulture = new CultureInfo("en-US");
                DiagnosisE.ModifiedBy = user_id;
                DiagnosisE.ModifiedOn = DateTime.Now;
                DiagnosisE.LastAction = Guid.NewGuid().ToString();
                DiagnosisE.VisitID = visit_id;
                // The literal text "undefined" sent by a client is stored as an empty note.
                DiagnosisE.DiagnosisNote = note == "undefined" ? "" : note;
                DateTime noteOnValue = DateTime.Now;
                // For this literal invalid-date text, or any text that fails to parse, NoteOn
                // falls back to the current time. The format uses hh with tt, so "02:30:00 PM"
                // becomes 14:30.
                if (note_on != "NaN/NaN/NaN 12:NaN:00 AM")
                {
                    if (!DateTime.TryParseExact(note_on, "yyyy/MM/dd hh:mm:ss tt", enCulture, DateTimeStyles.None, out noteOnValue))
                        noteOnValue = DateTime.Now;
                }
                DiagnosisE.NoteOn = noteOnValue;

                // Modified members must be read before SubmitChanges, because submitting resets
                // the original values they are compared against. On the insert path the earlier
                // deactivations are already submitted and the new row counts as an insert, so
                // nothing is found here.
                var log_data = db.GetChangeSet().Updates.OfType<EMR_Diagnosi>().FirstOrDefault();
                if (log_data != null)
                {
                    // The log call's return value has no effect, and the save continues whether or
                    // not it succeeds.
                    if (Controller_SystemLog.WirteUpdateLog(db.EMR_Diagnosis.GetModifiedMembers(log_data).ToList(), diagnosis_id, user_id) == false)
                        { }
                }
                db.SubmitChanges();




                return "Success~" + DiagnosisE.DiagnosisID;
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }




        }

        public static string GetAllDiagnosisDataJSON(string visit_id)
        {
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();

            var visits = db.EMR_DiagnosisViews.Where(c => c.Active == true && c.VisitID == visit_id).OrderByDescending(c => c.CreatedOn).Select(c => new EMR_DiagnosisView
            {
                VisitID = c.VisitID,
                VisitNo = c.VisitNo,
                DiagnosisID = c.DiagnosisID,
                NoteOn = c.NoteOn,
                DiagnosisNote = c.DiagnosisNote,  
                 CreatedByCode = c.CreatedByCode, 
            }).ToList();

            // JavaScriptSerializer writes DateTime values in its "\/Date(milliseconds)\/" form.
            var data = new JavaScriptSerializer().Serialize(visits);
            return data;
        }

        public static string GetAllDiagnosisJSON(string RequestID)
        {
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();

            // No visit filter is applied, so every active diagnosis of every visit is returned,
            // newest first.
            var visits = db.EMR_DiagnosisViews.Where(c => c.Active == true).OrderByDescending(c => c.CreatedOn).Select(c => new EMR_DiagnosisView
            {
                VisitID = c.VisitID,
                VisitNo = c.VisitNo,
                DiagnosisID = c.DiagnosisID,
                NoteOn = c.NoteOn,
                DiagnosisNote = c.DiagnosisNote,
                CreatedByCode = c.CreatedByCode,
            }).ToList();

            var data = new JavaScriptSerializer().Serialize(visits);
            return data;
        }
        public static string do_single_search(string search_text,string RequestID)
        {
            var db_lims = new LINQ_EMRDataContext();

            // Contains is translated to a SQL LIKE match on the note text, and only the ids of
            // active rows are collected.
            var queue = db_lims.EMR_Diagnosis.Where(c => c.DiagnosisNote.Contains(search_text) && c.Active == true).Select(c => c.DiagnosisID).ToList();

            // The id is returned only when exactly one row matches; zero or several matches give a
            // count message instead.
            if (queue.Count == 1)
            {
                return "1~" + queue[0];
            }

            else
            {
                // N0 adds group separators in the current culture, so 1234 matches give "Found
                // 1,234 record(s)." under en-US.
                return string.Format("0~Found {0} record(s).", queue.Count.ToString("N0"));

            }
        }
        public static string GetAllDiagnosisDataJSONbyVisitID(string visit_id,string RequestID)
        {
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();

            var visits = db.EMR_DiagnosisViews.Where(c => c.Active == true && c.VisitID == visit_id).OrderByDescending(c => c.CreatedOn).Select(c => new EMR_DiagnosisView
            {
                VisitID = c.VisitID,
                VisitNo = c.VisitNo,
                DiagnosisID = c.DiagnosisID,
                NoteOn = c.NoteOn,
                DiagnosisNote = c.DiagnosisNote,
            }).ToList();

            // The JSON is built with Json.NET objects, so the dates come out in Json.NET's format
            // rather than the "\/Date(...)\/" form used above.
            Newtonsoft.Json.Linq.JArray jsonArray = new Newtonsoft.Json.Linq.JArray();
            foreach (var z in visits)
            {
                dynamic jsonTest = new JObject();
                jsonTest.VisitID = z.VisitID;
                jsonTest.VisitNo = z.VisitNo;
                jsonTest.DiagnosisID = z.DiagnosisID;
                jsonTest.NoteOn = z.NoteOn;
                jsonTest.DiagnosisNote = z.DiagnosisNote;
                jsonArray.Add(jsonTest);
            }
 
            // JArray.ToString() produces indented, multi-line JSON.
            string json = (string)jsonArray.ToString();
            return json;
        }



    }
}
