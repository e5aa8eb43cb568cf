/*
 * Reads, saves, soft-deletes and searches allergy records tied to a visit, opening a fresh
 * LINQ_EMRDataContext in each call. Reads come from the EMR_AllergyViews view and writes go to the
 * EMR_Allergies table. Deleting only clears Active, and every reader filters on Active == true, so
 * deleted rows vanish from results while staying stored. Writers turn failures into
 * "Error~message" strings, while readers that check access throw "No Access." instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using BRARETRO.Modules.EMR.LINQs;
using System.Data.Linq;
using System.Globalization;
using Newtonsoft.Json.Linq;
using System.Web.Script.Serialization;
using BRARETRO.Controllers;

namespace BRARETRO.Modules.EMR.Controllers
{
    public class Controller_EMRAllergie
    {
        /// <summary>
        /// Program code sent with every access check in this class; each method supplies its own
        /// action name: "read", "create", "update" or "delete".
        /// </summary>
        private static string AccessProgramCode = "MASTER";
        public static List<EMR_AllergyView> GetAllAllergie(string visit_id)
        {
            LINQ_EMRDataContext _db = new LINQ_EMRDataContext();
            // Only active rows of the given visit, in ascending VisitNo order, returned as view
            // entities rather than serialized text.
            var data = _db.EMR_AllergyViews.Where(c => c.Active == true && c.VisitID == visit_id).OrderBy(c => c.VisitNo).ToList();
            return data;
        }
        public static EMR_AllergyView GetAllergieDetail(string allergie_id, string RequestID)
        {
            // A denied check throws, so callers must catch it; nothing here converts it to an
            // "Error~" string.
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("No Access.");
            LINQ_EMRDataContext _db = new LINQ_EMRDataContext();
            // Yields null both for an unknown id and for a soft-deleted record.
            return _db.EMR_AllergyViews.Where(c => c.AllegriesID == allergie_id && c.Active == true).FirstOrDefault();
        }
        public static string DeleteAllergie(string allergie_id, string user_id, string RequestID)
        {
            LINQ_EMRDataContext _db = new LINQ_EMRDataContext();
            try
            {
                // Inside the try, so a denial comes back as "Error~No Access." instead of
                // propagating.
                if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "delete"))
                    throw new Exception("No Access.");
                EMR_Allergy _tenant = new EMR_Allergy();
                // Only an active record matches, so deleting the same id twice returns "Error~We
                // can't find" the second time.
                _tenant = _db.EMR_Allergies.Where(c => c.AllegriesID == allergie_id && c.Active == true).FirstOrDefault();
                if (_tenant == null)
                {
                    return "Error~We can't find";
                }

                // Soft delete: the row stays in the table, hidden from every reader by their
                // Active filter.
                _tenant.Active = false;
                _tenant.ModifiedOn = DateTime.Now;
                _tenant.ModifiedBy = user_id;
                // LastAction gets a new GUID on every write, both here and in SaveAllergie.
                _tenant.LastAction = Guid.NewGuid().ToString();
                // A concurrency conflict raises a ChangeConflictException, which the catch returns
                // as "Error~" plus its message.
                _db.SubmitChanges(ConflictMode.ContinueOnConflict);
                return "Success~";
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }

        public static string SaveAllergie
       (string allergie_id, string user_id, string visit_id, string note_on,string allergy_type_id,string allergie,string RequestID)
        {
            try
            {
                LINQ_EMRDataContext _db = new LINQ_EMRDataContext();
                EMR_Allergy _Allergy = new EMR_Allergy();

                // Null or empty id means create, anything else means update; each path checks its
                // own access action.
                if (allergie_id == "" || allergie_id == null)
                {
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create"))
                        throw new Exception("No Access.");
                    // A new record gets a GUID id. The shared field assignments below then fill it
                    // the same way as an update.
                    _Allergy = new EMR_Allergy()
                    {

                        CreatedBy = user_id,
                        CreatedOn = DateTime.Now,
                        Active = true,
                        AllegriesID = Guid.NewGuid().ToString(),
                        LastAction = Guid.NewGuid().ToString()
                    };
                    _db.EMR_Allergies.InsertOnSubmit(_Allergy);
                    allergie_id = _Allergy.AllegriesID;
                }
                else
                {
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update"))
                        throw new Exception("No Access.");
                    // No Active filter here, so a soft-deleted record can still be edited; Active
                    // itself is left unchanged.
                    _Allergy = _db.EMR_Allergies.Where(c => c.AllegriesID == allergie_id).FirstOrDefault();
                    if (_Allergy == null)
                        throw new Exception("System cannot find the record");
                }
                CultureInfo provider = new CultureInfo("en-US");

                _Allergy.ModifiedBy = user_id;
                _Allergy.ModifiedOn = DateTime.Now;
                _Allergy.LastAction = Guid.NewGuid().ToString();
                _Allergy.VisitID = visit_id;
                _Allergy.AllergyTypeID = allergy_type_id;
                // The literal text "undefined" from the caller is stored as an empty string.
                _Allergy.Allergies = (allergie == "undefined" ? "" : allergie); 
                DateTime _noteon = DateTime.Now;
                // This exact placeholder text skips parsing, so NoteOn keeps the current time.
                if (note_on != "NaN/NaN/NaN 12:NaN:00 AM")
                {
                    // Expects a four-digit year, slash-separated month and day, and a 12-hour time
                    // with AM/PM under en-US. Any other text makes TryParseExact set _noteon to
                    // DateTime.MinValue, and that value is saved.
                    var parseOK = DateTime.TryParseExact(note_on, "yyyy/MM/dd hh:mm:ss tt", provider, DateTimeStyles.None, out _noteon);
                    
                }
                _Allergy.NoteOn = _noteon;
                // Only the update path can appear here; a new record sits in the Inserts set, so
                // creation is never logged. On update, the fresh ModifiedOn and LastAction always
                // make the record count as changed.
                var updateItem = _db.GetChangeSet().Updates.OfType<EMR_Allergy>().FirstOrDefault();
                if (updateItem != null)
                {
                    // The modified members are logged before saving, and the save goes ahead
                    // whatever the log call returns.
                    if (!Controller_SystemLog.WirteUpdateLog(_db.EMR_Allergies.GetModifiedMembers(updateItem).ToList(), allergie_id, user_id))
                    {

                    }
                }

                _db.SubmitChanges();
                // The id follows "Success~" so a caller creating a record learns its generated
                // key.
                return "Success~" + _Allergy.AllegriesID;

            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }
        public static string GetAllAllergieDataJSON(string visit_id)
        {
            LINQ_EMRDataContext _db = new LINQ_EMRDataContext();
            // Newest first. The projection copies only these columns, so only they get serialized,
            // with NoteOn in JavaScriptSerializer's "\/Date(ms)\/" form.
            var data = _db.EMR_AllergyViews.Where(c => c.Active == true && c.VisitID == visit_id).OrderByDescending(c => c.CreatedOn).Select(c => new EMR_AllergyView()
            {
                VisitID = c.VisitID,
                VisitNo = c.VisitNo,
                AllegriesID = c.AllegriesID,
                NoteOn = c.NoteOn,
                AllergyTypeID = c.AllergyTypeID,
                AllergyTypeName = c.AllergyTypeName,
                Allergies = c.Allergies,
                CreatedByCode = c.CreatedByCode
            }).ToList();
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            string serializedResult = serializer.Serialize(data);
            return serializedResult;
        }
        public static string GetAllAllergieJSON(string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("No Access."); 
            LINQ_EMRDataContext _db = new LINQ_EMRDataContext();
            // No visit filter: every active allergy across all visits.
            var data = _db.EMR_AllergyViews.Where(c => c.Active == true ).OrderByDescending(c => c.CreatedOn).Select(c => new EMR_AllergyView()
            {
                VisitID = c.VisitID,
                VisitNo = c.VisitNo,
                AllegriesID = c.AllegriesID,
                NoteOn = c.NoteOn,
                AllergyTypeID = c.AllergyTypeID,
                AllergyTypeName = c.AllergyTypeName,
                Allergies = c.Allergies,
                CreatedByCode = c.CreatedByCode
            }).ToList();
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            string serializedResult = serializer.Serialize(data);
            return serializedResult;
        }
        public static string do_single_search(string search_text,string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("No Access.");
            LINQ_EMRDataContext _db = new LINQ_EMRDataContext();
            // Contains becomes a SQL LIKE substring match on the Allergies text; only ids are
            // loaded.
            var data = _db.EMR_Allergies.Where(c => c.Allergies.Contains(search_text) && c.Active == true).Select(c => c.AllegriesID).ToList();
            // The id is returned only for exactly one match. Zero or several give a count instead,
            // e.g. 1234 matches give "0~Found 1,234 record(s)." under a culture that groups with
            // commas.
            if (data.Count == 1)
            {
                return "1~" + data[0];
            }
            else
                return string.Format("0~Found {0} record(s).", data.Count.ToString("N0"));
        }
        public static string GetAllAllergiesDataJSONbyVisitID(string visit_id, string RequestID)
        {
            
            LINQ_EMRDataContext _db = new LINQ_EMRDataContext();
            var data = _db.EMR_AllergyViews.Where(c => c.Active == true && c.VisitID == visit_id).OrderByDescending(c => c.CreatedOn).Select(c => new EMR_AllergyView()
            {
                VisitID = c.VisitID,
                VisitNo = c.VisitNo,
                AllegriesID = c.AllegriesID,
                NoteOn = c.NoteOn,
                AllergyTypeID = c.AllergyTypeID,
                AllergyTypeName = c.AllergyTypeName,
                Allergies = c.Allergies
            }).ToList();
            // Built from Json.NET objects, so NoteOn is written in ISO 8601 form and the output is
            // indented, unlike the JavaScriptSerializer readers.
            dynamic _JArray = new JArray();
            foreach (var _c in data)
            {
                dynamic _json = new JObject();
                _json.VisitID = _c.VisitID;
                _json.VisitNo = _c.VisitNo;
                _json.AllegriesID = _c.AllegriesID;
                _json.NoteOn = _c.NoteOn;
                _json.AllergyTypeID = _c.AllergyTypeID;
                _json.AllergyTypeName = _c.AllergyTypeName;
                _json.Allergies = _c.Allergies;
                
                _JArray.Add(_json);
            }
            string serializedResult = _JArray.ToString();

            return serializedResult;
        }
        public static string GetAllergiesDataforMedicalRecord(string visit_id, string RequestID)
        {
            LINQ_EMRDataContext _db = new LINQ_EMRDataContext();
            var data = _db.EMR_AllergyViews.Where(c => c.Active == true && c.VisitID == visit_id).OrderByDescending(c => c.CreatedOn).Select(c => new EMR_AllergyView()
            {
                VisitID = c.VisitID,
                VisitNo = c.VisitNo,
                AllegriesID = c.AllegriesID,
                NoteOn = c.NoteOn,
                AllergyTypeID = c.AllergyTypeID,
                AllergyTypeName = c.AllergyTypeName,
                Allergies = c.Allergies
            }).ToList();
            string serializedResult = "";
            foreach (var _c in data)
            {
                dynamic _json = new JObject();
                _json.AllergyTypeName = _c.AllergyTypeName;
                _json.Allergies = _c.Allergies;
                // Each row appends "TypeName-Allergies, ", so two rows give "Food-Peanut,
                // Drug-Penicillin, " with the trailing separator kept. No rows give an empty
                // string.
                serializedResult += _json.AllergyTypeName + "-" + _json.Allergies + ", ";
            }
            string _JArray = serializedResult;
            return _JArray;
        }
    }
}
