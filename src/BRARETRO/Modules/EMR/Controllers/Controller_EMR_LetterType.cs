/*
 * Manages letter templates and the patient letters generated from them, using LINQ to SQL data
 * contexts: template reads, saves, soft deletes and searches, plus filling a template with visit,
 * patient, diagnosis and invoice data to store a finished letter. Access is checked through
 * Controller_User_Access against the MASTER program code, with an action of read, create, update
 * or delete. Read methods throw when access is denied. Save, delete and generate catch every
 * exception and return "Error~message", or "Success~..." on success. Each call builds its own data
 * context, so nothing is shared between calls except the program code.
 */
using Newtonsoft.Json.Linq;
using BRARETRO.Modules.EMR.LINQs;
using BRARETRO.Controllers;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Linq;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Web.Script.Serialization;

namespace BRARETRO.Modules.EMR.Controllers
{
    public class ControllerEMR_LetterType
    {
        /// <summary>
        /// Program code passed to every access check in this class; a caller's rights on it decide
        /// which read, create, update and delete actions succeed.
        /// </summary>
        private static string AccessProgramCode = "MASTER";

        /// <summary>
        /// Returns only active templates, sorted by name in descending order, as full view rows;
        /// throws "No Access." instead of returning an error string.
        /// </summary>
        public static List<EMR_LetterTypeView> GetAllLetterType(string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("No Access.");
            LINQ_EMRDataContext _db = new LINQ_EMRDataContext();
            return _db.EMR_LetterTypeViews.Where(c => c.Active == true).OrderByDescending(c => c.LetterTypeName).ToList();
        }
        /// <summary>
        /// Looks up one active template by ID; returns null when no active row matches, including a
        /// template that was soft-deleted.
        /// </summary>
        public static EMR_LetterTypeView GetLetterType(string letter_id, string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("No Access.");
            LINQ_EMRDataContext _db = new LINQ_EMRDataContext();
            return _db.EMR_LetterTypeViews.Where(c => c.LetterTypeID == letter_id && c.Active == true).FirstOrDefault();
        }

        /// <summary>
        /// Soft delete: the row stays in the table with Active set to false, so every active-only
        /// query here stops returning it. The access check sits inside the try, so a denied caller
        /// gets "Error~No Access." rather than an exception.
        /// </summary>
        public static string DeleteLetterType(string letter_id, string user_id, string RequestID)
        {
            LINQ_EMRDataContext _db = new LINQ_EMRDataContext();
            try
            {
                if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "delete"))
                    throw new Exception("No Access.");
                EMR_LetterType result = new EMR_LetterType();
                // Only active rows qualify, so deleting an already deleted or unknown ID returns
                // the "can't find" error and changes nothing.
                result = _db.EMR_LetterTypes.Where(c => c.LetterTypeID == letter_id && c.Active == true).FirstOrDefault();
                if (result == null)
                    return "Error~We can't find";
                result.Active = false;
                result.ModifiedOn = DateTime.Now;
                result.ModifiedBy = user_id;
                // LastAction gets a fresh GUID on every write, so each change leaves a different
                // marker on the row.
                result.LastAction = Guid.NewGuid().ToString();
                // ContinueOnConflict makes LINQ to SQL try every pending change before it reports
                // conflicts; any conflict exception is still caught below and returned as
                // "Error~...".
                _db.SubmitChanges(ConflictMode.ContinueOnConflict);
                return "Success~";
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }

        /// <summary>
        /// Creates a template when letter_id is null or empty, otherwise updates the row with that
        /// ID; then it writes name, title and body, logs changed columns for updates, and submits.
        /// It returns "Success~" plus the template ID, or "Error~" plus the message; a denied
        /// access check also arrives as "Error~No Access.".
        /// </summary>
        public static string SaveLetterType(string letter_id, string user_id, string name, string title, string body, string RequestID)
        {
            try
            {
                LINQ_EMRDataContext _db = new LINQ_EMRDataContext();
                EMR_LetterType result = new EMR_LetterType();
                if ((letter_id == "") || (letter_id == null))
                {
                    // Duplicate lookup for the create path: finds an active template that already
                    // has the requested name. Only creation checks names; the update path below
                    // accepts any name, including one already in use.
                    result = _db.EMR_LetterTypes.Where(c => c.LetterTypeName == name && c.Active == true && (letter_id == "" || (letter_id != "" && c.LetterTypeID != letter_id))).FirstOrDefault();
                    if (result == null)
                    {
                        // The create right is checked only after the duplicate lookup, so a
                        // duplicate name returns its error without any access check.
                        if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create"))
                            throw new Exception("No Access.");
                        result = new EMR_LetterType()
                        {
                            CreatedBy = user_id,
                            CreatedOn = DateTime.Now,
                            Active = true,
                            LetterTypeID = Guid.NewGuid().ToString(),
                            LastAction = Guid.NewGuid().ToString()
                        };
                        _db.EMR_LetterTypes.InsertOnSubmit(result);
                        // The new GUID replaces letter_id so the update log and the returned value
                        // refer to the row being inserted.
                        letter_id = result.LetterTypeID;
                    }
                    else
                    {
                        if (result.LetterTypeName == name)
                        {
                            return "Error~Duplicate Letter Type Name";
                        }
                    }

                }
                else
                {
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update"))
                        throw new Exception("No Access.");
                    // The update path ignores Active, so a soft-deleted template can still be
                    // edited by ID; a missing ID throws and comes back as "Error~System cannot
                    // find the record".
                    result = _db.EMR_LetterTypes.Where(c => c.LetterTypeID == letter_id).FirstOrDefault();
                    if (result == null)
                        throw new Exception("System cannot find the record");

                }
                result.ModifiedBy = user_id;
                result.ModifiedOn = DateTime.Now;
                result.LastAction = Guid.NewGuid().ToString();
                result.LetterTypeName = name;
                result.LetterTitle = title;
                result.LetterBody = body;

                // For an update, the change set holds the tracked row with its modified columns.
                // For an insert, Updates is empty, so the log step is skipped and only edits to
                // existing templates are logged.
                var item = _db.GetChangeSet().Updates.OfType<EMR_LetterType>().FirstOrDefault();

                if (item != null)
                {
                    // The log writer gets the modified members (column, old and new values)
                    // together with the record ID and user; its boolean result is not acted on, so
                    // a failed log write does not stop the save.
                    if (!Controller_SystemLog.WirteUpdateLog(_db.EMR_LetterTypes.GetModifiedMembers(item).ToList(), letter_id, user_id))
                    {

                    }
                }
                _db.SubmitChanges();
                return "Success~" + result.LetterTypeID;
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }
        /// <summary>
        /// Serializes all active templates, newest first, as a JSON array. Only the five projected
        /// fields are filled; other view properties keep their defaults and are serialized as such.
        /// </summary>
        public static string GetAllLetterTypeDataJSON(string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("No Access.");
            LINQ_EMRDataContext _db = new LINQ_EMRDataContext();
            List<EMR_LetterTypeView> DocItem = _db.EMR_LetterTypeViews.Where(c => c.Active == true).OrderByDescending(c => c.CreatedOn).Select(c => new EMR_LetterTypeView
            {
                LetterTypeID = c.LetterTypeID,
                LetterTitle = c.LetterTitle,
                LetterBody = c.LetterBody,
                LetterTypeName = c.LetterTypeName,
                CreatedByCode = c.CreatedByCode
            }).ToList();
            string ArrUser = new JavaScriptSerializer().Serialize(DocItem);
            return ArrUser;
        }
        /// <summary>
        /// Runs the same query and projection as GetAllLetterTypeDataJSON, so both return identical
        /// JSON.
        /// </summary>
        public static string GetAllLetterTypeJSON(string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("No Access.");
            LINQ_EMRDataContext _db = new LINQ_EMRDataContext();
            List<EMR_LetterTypeView> DocItem = _db.EMR_LetterTypeViews.Where(c => c.Active == true).OrderByDescending(c => c.CreatedOn).Select(c => new EMR_LetterTypeView
            {
                LetterTypeID = c.LetterTypeID,
                LetterTitle = c.LetterTitle,
                LetterBody = c.LetterBody,
                LetterTypeName = c.LetterTypeName,
                CreatedByCode = c.CreatedByCode
            }).ToList();
            string ArrUser = new JavaScriptSerializer().Serialize(DocItem);
            return ArrUser;
        }
        /// <summary>
        /// Keeps active templates whose name contains a fixed text fragment, sorted by name
        /// descending, and returns the same five-field JSON as the other template lists.
        /// </summary>
        public static string GetKhaYa1LetterTypeJSON(string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("No Access.");
            LINQ_EMRDataContext _db = new LINQ_EMRDataContext();
            List<EMR_LetterTypeView> DocItem = _db.EMR_LetterTypeViews.Where(c => c.Active == true && c.LetterTypeName.Contains("လွှဲပြောင်းစာ")).OrderByDescending(c => c.LetterTypeName).Select(c => new EMR_LetterTypeView
            {
                LetterTypeID = c.LetterTypeID,
                LetterTitle = c.LetterTitle,
                LetterBody = c.LetterBody,
                LetterTypeName = c.LetterTypeName,
                CreatedByCode = c.CreatedByCode
            }).ToList();
            string ArrUser = new JavaScriptSerializer().Serialize(DocItem);
            return ArrUser;
        }

        /// <summary>
        /// Matches five exact fixed names rather than a substring, so a template whose name differs
        /// by a single character or space is left out. Results are sorted by name descending.
        /// </summary>
        public static string GetLeaveLetterTypeJSON(string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("No Access.");
            LINQ_EMRDataContext _db = new LINQ_EMRDataContext();
            List<EMR_LetterTypeView> DocItem = _db.EMR_LetterTypeViews.Where(c => c.Active == true && (c.LetterTypeName == "ဆ-၁" || c.LetterTypeName == "ဆ-၁ (က)" || c.LetterTypeName == "ဆ-၂" || c.LetterTypeName == "ဆ-၂ (က)" || c.LetterTypeName == "ဆ-၂ (ခ)")).OrderByDescending(c => c.LetterTypeName).Select(c => new EMR_LetterTypeView
            {
                LetterTypeID = c.LetterTypeID,
                LetterTitle = c.LetterTitle,
                LetterBody = c.LetterBody,
                LetterTypeName = c.LetterTypeName,
                CreatedByCode = c.CreatedByCode
            }).ToList();
            string ArrUser = new JavaScriptSerializer().Serialize(DocItem);
            return ArrUser;
        }
        /// <summary>
        /// Filters on one exact fixed name and applies no ordering, so the row order is whatever
        /// the database returns.
        /// </summary>
        public static string GetDeathLetterTypeJSON(string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("No Access.");
            LINQ_EMRDataContext _db = new LINQ_EMRDataContext();
            List<EMR_LetterTypeView> DocItem = _db.EMR_LetterTypeViews.Where(c => c.Active == true && c.LetterTypeName == "သေဆုံးကြောင်းအကြောင်းကြားစာ").Select(c => new EMR_LetterTypeView
            {
                LetterTypeID = c.LetterTypeID,
                LetterTitle = c.LetterTitle,
                LetterBody = c.LetterBody,
                LetterTypeName = c.LetterTypeName,
                CreatedByCode = c.CreatedByCode
            }).ToList();
            string ArrUser = new JavaScriptSerializer().Serialize(DocItem);
            return ArrUser;
        }

        /// <summary>
        /// Returns active templates with exactly one fixed name, newest first; more than one active
        /// template with that name yields several array entries.
        /// </summary>
        public static string GetLetterTypeHSA6JSON(string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("No Access.");
            LINQ_EMRDataContext _db = new LINQ_EMRDataContext();
            List<EMR_LetterTypeView> DocItem = _db.EMR_LetterTypeViews.Where(c => c.Active == true && c.LetterTypeName == "ဆ-၆").OrderByDescending(c => c.CreatedOn).Select(c => new EMR_LetterTypeView
            {
                LetterTypeID = c.LetterTypeID,
                LetterTitle = c.LetterTitle,
                LetterBody = c.LetterBody,
                LetterTypeName = c.LetterTypeName,
                CreatedByCode = c.CreatedByCode
            }).ToList();
            string ArrUser = new JavaScriptSerializer().Serialize(DocItem);
            return ArrUser;
        }
        /// <summary>
        /// Same shape as GetLetterTypeHSA6JSON, filtered on a different exact fixed name.
        /// </summary>
        public static string GetLetterTypeHSA9JSON(string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("No Access.");
            LINQ_EMRDataContext _db = new LINQ_EMRDataContext();
            List<EMR_LetterTypeView> DocItem = _db.EMR_LetterTypeViews.Where(c => c.Active == true && c.LetterTypeName == "ဆ-၉").OrderByDescending(c => c.CreatedOn).Select(c => new EMR_LetterTypeView
            {
                LetterTypeID = c.LetterTypeID,
                LetterTitle = c.LetterTitle,
                LetterBody = c.LetterBody,
                LetterTypeName = c.LetterTypeName,
                CreatedByCode = c.CreatedByCode
            }).ToList();
            string ArrUser = new JavaScriptSerializer().Serialize(DocItem);
            return ArrUser;
        }

        /// <summary>
        /// Same shape as GetLetterTypeHSA6JSON, filtered on a different exact fixed name.
        /// </summary>
        public static string GetLetterTypeHSA12JSON(string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("No Access.");
            LINQ_EMRDataContext _db = new LINQ_EMRDataContext();
            List<EMR_LetterTypeView> DocItem = _db.EMR_LetterTypeViews.Where(c => c.Active == true && c.LetterTypeName == "ဆ-၁၂").OrderByDescending(c => c.CreatedOn).Select(c => new EMR_LetterTypeView
            {
                LetterTypeID = c.LetterTypeID,
                LetterTitle = c.LetterTitle,
                LetterBody = c.LetterBody,
                LetterTypeName = c.LetterTypeName,
                CreatedByCode = c.CreatedByCode
            }).ToList();
            string ArrUser = new JavaScriptSerializer().Serialize(DocItem);
            return ArrUser;
        }
        /// <summary>
        /// Same shape as GetLetterTypeHSA6JSON, filtered on a different exact fixed name.
        /// </summary>
        public static string GetLetterTypeHSA3JSON(string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("No Access.");
            LINQ_EMRDataContext _db = new LINQ_EMRDataContext();
            List<EMR_LetterTypeView> DocItem = _db.EMR_LetterTypeViews.Where(c => c.Active == true && c.LetterTypeName == "ဆ-၃").OrderByDescending(c => c.CreatedOn).Select(c => new EMR_LetterTypeView
            {
                LetterTypeID = c.LetterTypeID,
                LetterTitle = c.LetterTitle,
                LetterBody = c.LetterBody,
                LetterTypeName = c.LetterTypeName,
                CreatedByCode = c.CreatedByCode
            }).ToList();
            string ArrUser = new JavaScriptSerializer().Serialize(DocItem);
            return ArrUser;
        }

        /// <summary>
        /// Substring search over active template names and titles. Exactly one hit returns "1~"
        /// plus that template ID so the caller can open it directly; any other count, zero
        /// included, returns "0~Found N record(s).", e.g. three hits give "0~Found 3 record(s).".
        /// </summary>
        public static string do_single_search(string search_text, string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("No Access.");
            LINQ_EMRDataContext _db = new LINQ_EMRDataContext();
            List<string> list = _db.EMR_LetterTypes.Where(c => (c.LetterTypeName.Contains(search_text) || c.LetterTitle.Contains(search_text))
            && c.Active == true).Select(c => c.LetterTypeID).ToList();

            if (list.Count == 1)
            {
                return "1~" + list[0];
            }
            else
            {
                // "N0" formats the count with the current culture's group separator and no
                // decimals.
                return string.Format("0~Found {0} record(s).", list.Count.ToString("N0"));
            }
        }
        /// <summary>
        /// Creates or updates a patient letter, then fills its body from the chosen template. Data
        /// comes from the visit, patient detail, diagnoses, the visit's invoice and the letter's
        /// own approval fields. Two SubmitChanges calls are needed because the approval values are
        /// read back through a view. Errors, including a missing template or visit that causes a
        /// null dereference, return "Error~" plus the message.
        /// </summary>
        public static string GenerateLetterType(string letter_id, string user_id, string visit_id, string letter_type, string status, string aprroved_id, string aprroved_on, string aprroved_Remark, string RequestID)
        {
            try
            {
                LINQ_EMRDataContext _db = new LINQ_EMRDataContext();
                EMR_PatientLetter result = new EMR_PatientLetter();
                if ((letter_id == "") || (letter_id == null))
                {
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create"))
                        throw new Exception("No Access.");
                    result = new EMR_PatientLetter()
                    {
                        CreatedBy = user_id,
                        CreatedOn = DateTime.Now,
                        Active = true,
                        LetterID = Guid.NewGuid().ToString(),
                        LastAction = Guid.NewGuid().ToString(),
                        ModifiedBy = user_id,
                        ModifiedOn = DateTime.Now
                    };
                    _db.EMR_PatientLetters.InsertOnSubmit(result);
                    letter_id = result.LetterID;
                }
                else
                {
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update"))
                        throw new Exception("No Access.");
                    result = _db.EMR_PatientLetters.Where(c => c.LetterID == letter_id).FirstOrDefault();
                    if (result == null)
                        throw new Exception("System cannot find the record");

                }
                result.ModifiedBy = user_id;
                result.ModifiedOn = DateTime.Now;
                result.LastAction = Guid.NewGuid().ToString();
                result.VisitiID = visit_id;
                // The template must be active; if it is not found, the next line's dereference
                // throws and the caller receives an error string.
                var lettertypename = _db.EMR_LetterTypes.Where(c => c.LetterTypeID == letter_type && c.Active == true).FirstOrDefault();
                result.LetterTypeID = letter_type;
                result.Title = lettertypename.LetterTitle;

                var visit_Record = _db.EMR_VisitViews.Where(c => c.VisitID == visit_id && c.Active == true).FirstOrDefault();

                // The template body is a pipe-separated list of literal text and placeholder
                // keywords; each piece is handled by the switch below.
                string[] letter_array = Convert.ToString(lettertypename.LetterBody).Split('|');

                result.ApprovalRemark = aprroved_Remark;
                result.ApprovedByID = aprroved_id;

                DateTime convertedDate = DateTime.Today;
                var dtfi = new CultureInfo("en-US");
                // TryParseExact overwrites convertedDate whether or not parsing succeeds; a string
                // that does not match the pattern (12-hour clock with AM/PM, en-US) yields
                // DateTime.MinValue rather than today.
                DateTime.TryParseExact(aprroved_on, "yyyy/MM/dd hh:mm:ss tt", dtfi, DateTimeStyles.None, out convertedDate);
                result.ApprovedOn = convertedDate;
                // First save: a new letter must exist in the database before the view query below
                // can find it and return its approval date and approver code.
                _db.SubmitChanges();


                // Read through the view to get display values such as ApprovedByCode and
                // ApprovedOn for the letter just saved.
                var item = _db.EMR_PatientLetterViews.Where(c => c.Active == true && c.LetterID == letter_id).FirstOrDefault();

                EMR_PatientDetail result_dt = _db.EMR_PatientDetails.Where(c => c.Active == true && c.PatientID == visit_Record.PatientID).FirstOrDefault();

                var Invoice_dt = new LINQ_BillingDataContext();
                // The invoice comes from the separate billing data context; it may be null, and
                // the visitend placeholder handles that case.
                var EMR_ivoice = Invoice_dt.EMR_Invoices.Where(c => c.VisitID == visit_Record.VisitID).FirstOrDefault();

                string diagnosisDetail = "";
                var data_diag = _db.EMR_Diagnosis.Where(c => c.VisitID == visit_Record.VisitID && c.Active == true).OrderBy(c => c.CreatedOn).ToList();
                foreach (var d in data_diag)
                {
                    // Adds a comma only once text is present, joining notes in creation order:
                    // notes A then B produce "A,B".
                    diagnosisDetail = diagnosisDetail == "" ? "" : diagnosisDetail + ",";
                    diagnosisDetail += d.DiagnosisNote;
                }


                // Templates named exactly "QR" skip placeholder filling and store a
                // tilde-separated marker instead.
                if (lettertypename.LetterTypeName != "QR")
                {

                    string url = "";

                    foreach (var item_string in letter_array)
                    {
                        // Matching is case-insensitive but exact, so "Name" matches while " name"
                        // with a space falls through to default and is copied literally. Example:
                        // "Patient: |name| age |age" becomes "Patient: " + patient name + " age "
                        // + birth date plus age in years.
                        switch (item_string.ToLower())
                        {
                            case "name":
                                url += visit_Record.PatientName;
                                break;
                            case "age":
                                // Throws if the visit has no date of birth, since .Value is read
                                // directly.
                                url += visit_Record.DateOfBirth.Value.ToString("dd/MM/yyyy") + " (" + CalculateAgeYear(Convert.ToDateTime(visit_Record.DateOfBirth)) + ")";
                                break;
                            case "sex":
                                url += visit_Record.Gender;
                                break;
                            case "doctorname":
                                url += visit_Record.DoctorName;
                                break;
                            case "patientno":
                                url += visit_Record.PatientNo;
                                break;
                            case "visiton":
                                url += visit_Record.VisitOn.Value.ToString("dd/MM/yyyy");
                                break;
                            case "visitend":
                                if ((EMR_ivoice != null))
                                {
                                    // The invoice's LastAction is read as tilde-separated text;
                                    // with no tilde the approval date is used, otherwise the text
                                    // between the first tilde and the next space is used, so "A~B
                                    // C" yields "B".
                                    var valuechnge = Convert.ToString(EMR_ivoice.LastAction).Split('~');
                                    if (valuechnge.Length == 1)
                                    {
                                        url += item.ApprovedOn.Value.ToString("dd/MM/yyyy");
                                    }
                                    else
                                    {
                                        url += valuechnge[1].Split(' ')[0];
                                    }

                                }
                                else
                                {
                                    url += item.ApprovedOn.Value.ToString("dd/MM/yyyy");
                                }

                                break;
                            case "approvename":
                                url += item.ApprovedByCode;
                                break;
                            case "approveon":
                                url += item.ApprovedOn.Value.ToString("dd/MM/yyyy");
                                break;
                            case "address":
                                // Each empty address part becomes a single space; a non-empty part
                                // gets its suffix. A null part is not equal to "", so it adds only
                                // the suffix (for example ",").
                                url += result_dt.AddressNo == "" ? " " : result_dt.AddressNo + ",";
                                url += result_dt.Building == "" ? " " : result_dt.Building + " Building ,";
                                url += result_dt.Lane == "" ? " " : result_dt.Lane + " Street  ,";
                                url += result_dt.City == "" ? " " : result_dt.City + " City  ,";
                                url += result_dt.Country == "" ? " " : result_dt.Country;
                                break;
                            case "nationalid":
                                url += result_dt.NationalID; ;
                                break;
                            case "date":
                                url += item.ApprovedOn.Value.ToString("dd/MM/yyyy");
                                break;
                            case "religion":
                                // Same pattern as the address block, joining nationality, religion
                                // and occupation with slashes.
                                url += result_dt.Nationality == "" ? " " : result_dt.Nationality + "/";
                                url += result_dt.Religion == "" ? " " : result_dt.Religion + "/";
                                url += result_dt.Occupation == "" ? " " : result_dt.Occupation;
                                break;
                            case "diagnosis":
                                url += diagnosisDetail;
                                break;
                            default:
                                // Any piece that is not a keyword, including surrounding prose, is
                                // copied unchanged.
                                url += item_string;
                                break;
                        }
                    }
                    result.Body = url;
                }
                else
                {
                    // The QR body format is "QR~" + visit number + "~" + patient number.
                    result.Body = "QR~" + visit_Record.VisitNo + "~" + visit_Record.PatientNo;
                }

                // After the first submit the letter is tracked as an existing row, so setting Body
                // makes it an update in both the create and edit paths, and the change is logged
                // either way.
                var item_update = _db.GetChangeSet().Updates.OfType<EMR_PatientLetter>().FirstOrDefault();
                if (item_update != null)
                {
                    if (!Controller_SystemLog.WirteUpdateLog(_db.EMR_PatientLetters.GetModifiedMembers(item_update).ToList(), letter_id, user_id))
                    {

                    }
                }
                // Second save stores the generated body and any other values changed since the
                // first submit.
                _db.SubmitChanges();
                return "Success~" + result.LetterID;
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }

        /// <summary>
        /// Subtracts the birth date from now and turns the elapsed ticks into a DateTime counted
        /// from year 1, so the year minus one is the number of whole years elapsed. For example, 10
        /// years and 3 months elapsed gives year 11, which returns " 10 Years ". A birth date in
        /// the future gives negative ticks and the DateTime constructor throws.
        /// </summary>
        public static string CalculateAgeYear(DateTime Dob)
        {
            DateTime Now = DateTime.Now;
            int Years = new DateTime(DateTime.Now.Subtract(Dob).Ticks).Year - 1;
            return String.Format(" {0} Years ", Years);
        }

        /// <summary>
        /// Returns the active letter with the given ID as a JSON array of at most the matching
        /// rows, exposing only body, visit, title, template and status fields.
        /// </summary>
        public static string GetLetterJSON(string RequestID, string letterid)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("No Access.");
            LINQ_EMRDataContext _db = new LINQ_EMRDataContext();
            List<EMR_PatientLetterView> DocItem = _db.EMR_PatientLetterViews.Where(c => c.Active == true && c.LetterID == letterid).OrderByDescending(c => c.CreatedOn).Select(c => new EMR_PatientLetterView
            {
                Body = c.Body,
                VisitiID = c.VisitiID,
                Title = c.Title,
                LetterTypeID = c.LetterTypeID,
                LetterTypeName = c.LetterTypeName,
                Status = c.Status,
                CreatedByCode = c.CreatedByCode
            }).ToList();
            string ArrUser = new JavaScriptSerializer().Serialize(DocItem);
            return ArrUser;
        }
        /// <summary>
        /// Lists active letters, latest approval first. A searchText of exactly "ALL" disables
        /// filtering; any other value is matched as a substring of visit number, template name or
        /// approver code.
        /// </summary>
        public static string GetAllLetterDataJSON(string RequestID, string searchText)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("No Access.");
            LINQ_EMRDataContext _db = new LINQ_EMRDataContext();
            List<EMR_PatientLetterView> db_data = _db.EMR_PatientLetterViews.Where(c => c.Active == true
            && (searchText == "ALL" || (c.VisitNo.Contains(searchText) || c.LetterTypeName.Contains(searchText) || c.ApprovedByCode.ToString().Contains(searchText)))).OrderByDescending(c => c.ApprovedOn).ToList();

            JArray array_pd = new JArray();

            foreach (var item in db_data)
            {
                // Each letter is copied field by field into a dynamic JObject, so only these nine
                // properties reach the client.
                dynamic obj = new JObject();

                obj.VisitID = item.VisitiID;
                obj.VisitNo = item.VisitNo;
                obj.LetterID = item.LetterID;
                obj.LetterTypeID = item.LetterTypeID;
                obj.LetterTypeName = item.LetterTypeName;
                obj.Title = item.Title;
                obj.Status = item.Status;
                obj.ApprovedOn = item.ApprovedOn;
                obj.ApprovedByCode = item.ApprovedByCode;

                array_pd.Add(obj);
            }

            // JArray.ToString produces indented JSON text.
            return array_pd.ToString();
        }
    }
}
