/*
 * Builds a JSON history of earlier letters for one patient letter of a fixed type name and returns
 * it as text. After a read-access check, it loads the requested active letter. Unless that letter
 * is marked "first" or "firstNlast", it walks back through earlier active letters of the same
 * patient, type, speciality and location, newest first. Each becomes a JObject of copied fields, a
 * day count, a PerSSINo fallback, a Myanmar-script check label and a station name resolved from
 * location to station. The walk stops at the first earlier letter marked "third" or "firstNlast",
 * so only letters after that one are returned.
 */
using System.Linq;
using System.Web;
using BRARETRO.Modules.EMR.LINQs;
using Newtonsoft.Json.Linq;
using System.Data.Linq;
using System.Xml.XPath;
using System.Data.Common;
using System.Data.SqlClient;
using Newtonsoft.Json;
using System.Runtime.Serialization.Json;
using System.IO;
using System.Security.Policy;
using BRARETRO.Controllers;
using System.Net.Mail;
using RestSharp;
using System.IO.Compression;
using System.Xml.Serialization;
using Path = System.IO.Path;
using System.Data.SqlTypes;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMR_PatientLetter
    {
        /// <summary>
        /// Returns either a permission error message or the JSON text of the history array. An
        /// unknown ID, a letter with another type name, or a letter marked "first" or "firstNlast"
        /// yields an empty array.
        /// </summary>
        public static string load_hsa1_history(string patient_letter_id, string RequestID)
        {
            EMR_PatientLetterView patient_letter;
            LINQ_EMRDataContext DB;

            // ---- AUTHORIZATION ----
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                return "Error : You don't have permission to view this record.";

            // ---- LOAD RECORD ----
            DB = new LINQ_EMRDataContext();

            // The type name must match as well as the ID, so a letter of any other type is treated
            // as not found.
            patient_letter = (from c in DB.EMR_PatientLetterViews
                              where c.Active == true &&
                            c.LetterID == patient_letter_id &&
                            c.LetterTypeName == "ဆ-၁"
                              select c).FirstOrDefault();
            
            // Declared dynamic so Add needs no casts; concatenating it with an empty string later
            // produces its JSON text.
            dynamic docArray = new JArray();


            // ========= HSA1 CHECK ==========
            if (patient_letter != null)
            {
                if (patient_letter.ChkHSA1 != "first" && patient_letter.ChkHSA1 != "firstNlast")
                {
                    // Only the dates are compared, so a letter dated the same day as the current
                    // one is left out even if it was created earlier. Descending order makes the
                    // loop meet the nearest earlier letter first.
                    var letters = (from c in DB.EMR_PatientLetterViews
                                   where c.LetterTypeID == patient_letter.LetterTypeID
                                         && c.Active == true && c.PatientID == patient_letter.PatientID
                                         && c.SpecialityID == patient_letter.SpecialityID
                                         && c.FromDate.Value.Date < patient_letter.FromDate.Value.Date
                                         && c.LocationID == patient_letter.LocationID
                                   orderby c.FromDate descending
                                   select c).ToList();

                    // Example: earlier letters dated the 10th ("second"), the 5th ("third") and
                    // the 1st ("first") give one entry for the 10th, then return at the 5th.
                    foreach (var letter in letters)
                    {
                        if (letter.ChkHSA1 != "firstNlast")
                        {
                            if (letter.ChkHSA1 != "third")
                            {
                                dynamic history = new JObject();
                                string from = "";

                                // The station name stays empty when the location or its station is
                                // missing or inactive.
                                var location = (from c in DB.EMR_StationLocations
                                                where c.LocationID == letter.LocationID & c.Active == true
                                                select c).FirstOrDefault();
                                if (location != null)
                                {
                                    var station = (from c in DB.EMR_Stations
                                                   where c.Active == true
                                                         && c.StationID == location.StationID
                                                   select c).FirstOrDefault();
                                    if (station != null)
                                    {
                                        from = station.StationName;
                                    }
                                }

                                history.LetterID = letter.LetterID;
                                history.LetterNo = letter.LetterNo;
                                history.VisitiID = letter.VisitiID;
                                history.VisitNo = letter.VisitNo;
                                history.LetterTypeID = letter.LetterTypeID;
                                history.LetterTypeName = letter.LetterTypeName;
                                history.Title = letter.Title;
                                history.Body = letter.Body;
                                history.ApprovedByCode = letter.ApprovedByCode;
                                history.ApprovedByName = letter.ApprovedByName;
                                history.ApprovedOn = letter.ApprovedOn;
                                history.ApprovalRemark = letter.ApprovalRemark;
                                history.IsNeedHelper = letter.IsNeedHelper;
                                history.HelperID = letter.HelperID;
                                history.Status = letter.Status;
                                history.FromDate = letter.FromDate;
                                history.ToDate = letter.ToDate;
                                history.PatientName = letter.PatientName;
                                history.PatientNo = letter.PatientNo;
                                // Inclusive day count: a FromDate on the 1st and a ToDate on the
                                // 3rd gives 2 + 1 = 3.
                                history.DayDuration = ((letter.ToDate.Value.Date - letter.FromDate.Value.Date).TotalDays) + 1;
                                // Uses PatientNo whenever PerSSINo is null or empty.
                                history.PerSSINo = ((letter.PerSSINo == null || letter.PerSSINo == "") ? letter.PatientNo : letter.PerSSINo);
                                history.HelperName = letter.HelperName;
                                history.CreatedByCode = letter.CreatedByCode;

                                // A null ChkHSA1 gives an empty label; each known value maps to
                                // its own Myanmar-script label.
                                if (letter.ChkHSA1 == null)
                                {
                                    history.ChkHSA1MM = "";
                                }
                                else if (letter.ChkHSA1 == "first")
                                {
                                    history.ChkHSA1MM = "ပထမ";
                                }
                                else if (letter.ChkHSA1 == "second")
                                {
                                    string second = "";

                                    // A null or zero SecondCheckHASTime adds nothing. A value such
                                    // as 2 is passed as text to ConvertToMyanmarNumber and
                                    // appended in parentheses after the label.
                                    if (letter.SecondCheckHASTime == null || letter.SecondCheckHASTime == 0)
                                    {
                                        second = "";
                                    }
                                    else
                                    {
                                        second = " ( " + ConvertToMyanmarNumber("" + letter.SecondCheckHASTime + "") + " )";
                                    }

                                    history.ChkHSA1MM = "ကြားဖြတ်" + second;
                                }
                                else if (letter.ChkHSA1 == "third")
                                {
                                    history.ChkHSA1MM = "နောက်ဆုံး";
                                }
                                else if (letter.ChkHSA1 == "firstNlast")
                                {
                                    history.ChkHSA1MM = "ပထမနှင့်နောက်ဆုံး";
                                }

                                history.StationName = from;

                                docArray.Add(history);
                            }
                            else
                            {
                                // A letter marked "third" ends the walk: what was collected so far
                                // is returned, and that letter and all older ones are left out.
                                return "" + docArray;
                            }

                        }
                        else
                        {
                            // A letter marked "firstNlast" ends the walk the same way and is also
                            // excluded.
                            return "" + docArray;
                        }

                    }
                }
            }
            // ========= END ==========
            return "" + docArray;
        }

    }
}
