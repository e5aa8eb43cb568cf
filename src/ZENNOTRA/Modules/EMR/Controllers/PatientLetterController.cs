/*
 * Reads patient letters, and the visit, station-location and station rows linked to them, through
 * a LINQ to SQL data context, and returns plain strings or JSON. The listing and search methods
 * first pass an access check and throw on refusal. The other methods run without it. The print
 * checks walk a chain of lookups: letter to visit, visit to station location, station location to
 * station. They report the station's flags as "Success", "Fail" or an empty string.
 * GenerateLetterNo builds a sequential number per letter type that starts again each calendar
 * month.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Newtonsoft.Json;
using BRARETRO.Modules.EMR.LINQs;
using BRARETRO.Controllers;
using System.Data.Linq;

using System.Web.Script.Serialization;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMR_PatientLetter
    {
        public static string GetAllPatientLetterJSON(string RequestID)
        {   
            // A refused check throws before any database work. The caller sees an exception, not
            // an empty list.
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) throw new Exception("No Access.");
            LINQ_EMRDataContext dbEMR = new LINQ_EMRDataContext();
        
            // Only active rows are copied into new view objects, sorted by CreatedOn with the
            // newest first.
            List<EMR_PatientLetterView> letters = (from c in dbEMR.EMR_PatientLetterViews
                                              where c.Active == true
                                              select new EMR_PatientLetterView
                                              {
                                                  LetterID = c.LetterID,
                                                  LetterNo = c.LetterNo,
                                                  VisitiID = c.VisitiID,
                                                  VisitNo = c.VisitNo,
                                                  LetterTypeID = c.LetterTypeID,
                                                  LetterTypeName = c.LetterTypeName,
                                                  Title = c.Title,
                                                  Body = c.Body,
                                                  ApprovedByCode = c.ApprovedByCode,
                                                  ApprovedOn = c.ApprovedOn,
                                                  ApprovalRemark = c.ApprovalRemark,
                                                  PatientNo = c.PatientNo,
                                                  HelperName = c.HelperName,
                                                  IsNeedHelper = c.IsNeedHelper,
                                                  HelperID = c.HelperID,
                                                  Status = c.Status,
                                                  CreatedByCode = c.CreatedByCode,
                                                  CreatedOn = c.CreatedOn
                                              }).OrderByDescending(c => c.CreatedOn).ToList();

            // JavaScriptSerializer writes DateTime fields such as CreatedOn and ApprovedOn in its
            // "\/Date(ms)\/" form, not as ISO strings.
            var json = new JavaScriptSerializer().Serialize(letters);
            return json;
        }

        public static string do_single_search(string search_text, string RequestID)
        {   
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) throw new Exception("No Access.");
            LINQ_EMRDataContext dbEMR = new LINQ_EMRDataContext();

            // The text is matched against five columns with Contains, and only active rows count.
            // An empty search_text matches every active row whose searched columns are non-null.
            List<string> result = (from c in dbEMR.EMR_PatientLetterViews
                                   where (c.Status.Contains(search_text) || c.Title.Contains(search_text) || c.Body.Contains(search_text) || c.LetterTypeName.Contains(search_text) || c.VisitNo.Contains(search_text)) && c.Active == true
                                   select c.LetterID).ToList();

            // Exactly one match returns "1~" plus that LetterID. Any other count, including zero,
            // returns "0~" plus a message. For example, 1234 matches give "0~Found 1,234
            // record(s)." under a culture that uses a comma separator.
            if (result.Count == 1)
            {
                return "1~" + result[0];
            }
            else
            {
                return string.Format("0~Found {0} record(s).", result.Count.ToString("N0"));
            }
        }

        public static string CheckVisitID(string visit_id, string letter_type_id)
        {
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            // Returns the first active letter of the given type on the visit, or "" when there is
            // none. The RequestID access check is not applied here.
            var obj = db.EMR_PatientLetterViews.Where(c => c.Active == true && c.VisitiID == visit_id && c.LetterTypeID == letter_type_id).FirstOrDefault();
            if (obj == null) return "";
            return obj.LetterID;
        }

        // print 

        public static string Check_OfficePrint(string patient_letter_id, string RequestID)
        {
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            string aa = "";
            // An empty result means the letter, its visit or the station location was not found.
            // "Fail" is returned only once the chain reaches the station lookup.
            var letter = db.EMR_PatientLetterViews.Where(c => c.Active == true && c.LetterID == patient_letter_id).FirstOrDefault();
            if(letter != null)
            {
                var visit = db.EMR_VisitViews.Where(c => c.Active == true && c.VisitID == letter.VisitiID).FirstOrDefault();
                if(visit != null)
                {
                    var station_location = db.EMR_StationLocationViews.Where(c => c.Active == true && c.LocationID == visit.LocationID).FirstOrDefault();
                    if(station_location != null)
                    {
                        var station = db.EMR_StationViews.Where(c => c.Active == true && c.StationID == station_location.StationID).FirstOrDefault();
                        // "Success" needs an active station whose CanPrintLeaveLetter converts to
                        // true. A missing station or a false flag gives "Fail".
                        if (station != null && Convert.ToBoolean(station.CanPrintLeaveLetter) ) aa = "Success"; else aa = "Fail";
                    }
                }
            }

            return aa;
        }

        /// <summary>
        /// Same chain and results as Check_OfficePrint, but it starts from a visit ID, so there is
        /// no letter lookup.
        /// </summary>
        public static string Check_OfficePrintByVisitID(string visit_id, string RequestID)
        {
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            string aa = "";

            var visit = db.EMR_VisitViews.Where(c => c.Active == true && c.VisitID == visit_id).FirstOrDefault();
            if (visit != null)
            {
                var station_location = db.EMR_StationLocationViews.Where(c => c.Active == true && c.LocationID == visit.LocationID).FirstOrDefault();
                if (station_location != null)
                {
                    var station = db.EMR_StationViews.Where(c => c.Active == true && c.StationID == station_location.StationID).FirstOrDefault();
                    if (station != null && Convert.ToBoolean(station.CanPrintLeaveLetter)) aa = "Success"; else aa = "Fail";
                }
            }

            return aa;
        }
        /// <summary>
        /// Same chain as Check_OfficePrintByVisitID. "Success" also needs IsSSBclinic to convert to
        /// true.
        /// </summary>
        public static string Check_sha3ByVisitID(string visit_id, string RequestID)
        {
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            string aa = "";

            var visit = db.EMR_VisitViews.Where(c => c.Active == true && c.VisitID == visit_id).FirstOrDefault();
            if (visit != null)
            {
                var station_location = db.EMR_StationLocationViews.Where(c => c.Active == true && c.LocationID == visit.LocationID).FirstOrDefault();
                if (station_location != null)
                {
                    var station = db.EMR_StationViews.Where(c => c.Active == true && c.StationID == station_location.StationID).FirstOrDefault();
                    if (station != null && Convert.ToBoolean(station.CanPrintLeaveLetter) && Convert.ToBoolean(station.IsSSBclinic) ) aa = "Success"; else aa = "Fail";
                }
            }

            return aa;
        }

        public static string GenerateLetterNo(string letterTypeID)
        {
            // jjp holds the result, and ltrType holds the prefix chosen from the letter type ID.
            // An ID not listed below leaves the prefix empty, so the number then starts with "-".
            string jjp = "";
            string ltrType = "";
            if (letterTypeID == "7d29f1fe-c066-46fc-9293-9a5971e315d4") ltrType = "KhaYa-1";
            if (letterTypeID == "003ffbb8-6079-4d32-b478-b769fa1b38a4") ltrType = "HSA-1";
            if (letterTypeID == "d496ecd4-b6bb-4430-824c-1f29f4112255") ltrType = "HSA-1A";
            if (letterTypeID == "25e9ed48-1b75-4556-a17e-60d642130f80") ltrType = "HSA-2";
            if (letterTypeID == "bbd9eb05-f76c-4a24-85ec-15fdc59eaf3e") ltrType = "HSA-2A";
            if (letterTypeID == "d027e5c7-6d0f-428f-8e61-eb2528d3b255") ltrType = "HSA-2B";
            if (letterTypeID == "c64e34d3-0ee4-4c7e-99b1-bf78e5ff9c22") ltrType = "HSA-3";
            if (letterTypeID == "f757a85e-22b9-4aee-9cf6-600118a518f3") ltrType = "DC";

            if (letterTypeID == "f965f3ae-c95e-4540-8abb-a6f4cdb32d26") ltrType = "HSA-6";
            if (letterTypeID == "70a90acb-375b-4281-95ad-23b1ff05bd4a") ltrType = "HSA-9";
            if (letterTypeID == "4617ac51-af28-4fd2-99dc-64e3a3930042") ltrType = "HSA-12";

            DateTime today = DateTime.Today;
            // Calculate the start and end dates of the current month
            DateTime startOfMonth = new DateTime(today.Year, today.Month, 1);
            // The end bound is the first day of the next month and is excluded from the range.
            // AddMonths moves December into January of the next year.
            DateTime endOfMonth = startOfMonth.AddMonths(1);
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            // Counts letters of this type whose ApprovedOn falls in the current month, whether or
            // not they are active. The next number is that count plus one. Letters still without
            // an approval date are not counted.
            var patient_letter = db.EMR_PatientLetterViews.Where(c => c.LetterTypeID == letterTypeID && c.ApprovedOn >= startOfMonth && c.ApprovedOn < endOfMonth).Select(c => c.LetterID).ToList();
            int count_num = patient_letter.Count + 1;

            // Each branch pads the count to six digits, and the month and year follow with no
            // zero-padding or separator between them. For example, 4 approved letters with prefix
            // "DC" in month 3 give count 5 and "DC-000005-3" plus the year. Month 11 gives "-11"
            // plus the year, and a count of 1234 gives "001234" through the D6 format.
            if (count_num < 10) jjp = ltrType + "-00000" + count_num.ToString() + "-" + today.Month.ToString() + today.Year.ToString();
            else if (count_num >= 10 && count_num < 100) jjp = ltrType + "-0000" + count_num.ToString() + "-" + today.Month.ToString() + today.Year.ToString();
            else if (count_num >= 100 && count_num < 1000) jjp = ltrType + "-000" + count_num.ToString() + "-" + today.Month.ToString() + today.Year.ToString();
            else jjp = ltrType + "-" + count_num.ToString("D6") + "-" + today.Month.ToString() + today.Year.ToString();
            // The number is read from current data and not reserved. Two calls before an approval
            // is saved return the same value.
            return jjp;
        }
    }
}
