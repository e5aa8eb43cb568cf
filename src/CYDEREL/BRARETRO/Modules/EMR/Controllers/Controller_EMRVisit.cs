/*
 * Static helpers for the EMR visit screens. They turn a birth date into an age label, and report
 * which letters and forms exist for a visit as a tilde-separated flag string. They also return a
 * clinic-type visit summary for a date range as JSON text. Each database method opens its own
 * LINQ_EMRDataContext, so calls share no state. The summary method checks read permission through
 * Controller_User_Access first, and its error comes back as plain text in place of JSON, so
 * callers must tell the two apart.
 */
using RestSharp;
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.Script.Serialization;


namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMRVisit
    {
        /// <summary>
        /// Returns whole years only, as text with a leading space, for example " 33 Year(s)".
        /// </summary>
        public static string CalculateAge(DateTime Dob)
        {
            DateTime Now = DateTime.Now;

            // The elapsed ticks become a DateTime counted from 0001-01-01, so its Year minus one
            // is the number of whole years. For someone born 1990-03-15, run on 2024-03-10, the
            // span is 12,414 days, which falls late in year 34 and gives 33. A Dob later than now
            // gives negative ticks, which the DateTime constructor rejects with an exception.
            int years = new DateTime(DateTime.Now.Subtract(Dob).Ticks).Year - 1;
            DateTime PastYearDate = Dob.AddYears(years);
            int months = 0;
            for (int i = 1; i <= 12; i++)
            {
                if (PastYearDate.AddMonths(i) == Now)
                {
                    months = i;
                    break;
                }
                else if (PastYearDate.AddMonths(i) >= Now)
                {
                    months = i - 1;
                    break;
                }
            }
            int days = Now.Subtract(PastYearDate.AddMonths(months)).Days;
            return "" + String.Format(" {0} Year(s)", years) + "";
        }

        /// <summary>
        /// Appends one flag per check, in fixed order: "do~" when an active record exists for the
        /// visit and "dont~" otherwise. The result always holds eleven tokens and ends with a
        /// tilde. A flag's meaning comes only from its position, so adding, removing or reordering
        /// a check shifts every later flag.
        /// </summary>
        public static String Check_Letters(String visit_id,String RequestID)
        {
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();

            // For example, with only the medical certificate and the AMP letter present, the
            // result is "dont~do~dont~dont~dont~dont~dont~dont~dont~dont~do~".
            string return_message = ""; 

            //Check Medical Leave
            var leave = db.EMR_PatientLetterViews.Where(c => c.Active == true && c.VisitiID == visit_id && c.LetterTypeID == "7d29f1fe-c066-46fc-9293-9a5971e315d4").FirstOrDefault();
            // FirstOrDefault serves only as an existence test here and in each check below; no
            // field of the row is read.
            if (leave != null)
            {
                return_message += "do~";
            }
            else
            {
                return_message += "dont~";
            }


            //Check Medical Certificate 
            var cert = db.EMR_PatientLetterViews.Where(c => c.Active == true && c.VisitiID == visit_id && c.LetterTypeID == "003ffbb8-6079-4d32-b478-b769fa1b38a4").FirstOrDefault();
            if (cert != null)
            {
                return_message += "do~";
            }
            else
            {
                return_message += "dont~";
            }

            //Check Medical Report Generating  
            var cert_generate = db.EMR_PatientLetterViews.Where(c => c.Active == true && c.VisitiID == visit_id && c.LetterTypeID == "d496ecd4-b6bb-4430-824c-1f29f4112255").FirstOrDefault();
            if (cert_generate != null)
            {
                return_message += "do~";
            }
            else
            {
                return_message += "dont~";
            }


            //Check Medical Examination Report
            var pemekso_letter = db.EMR_PatientLetterViews.Where(c => c.Active == true && c.VisitiID == visit_id && c.LetterTypeID == "25e9ed48-1b75-4556-a17e-60d642130f80").FirstOrDefault();
            if (pemekso_letter != null)
            {
                return_message += "do~";
            }
            else
            {
                return_message += "dont~";
            }


            //Check Medical Examination Report Review By Doctor
            var pemekso_letter_review_doctor = db.EMR_PatientLetterViews.Where(c => c.Active == true && c.VisitiID == visit_id && c.LetterTypeID == "bbd9eb05-f76c-4a24-85ec-15fdc59eaf3e").FirstOrDefault();
            if (pemekso_letter_review_doctor != null)
            {
                return_message += "do~";
            }
            else
            {
                return_message += "dont~";
            }

            //Check Medical Examination Report Review By Director Of Health & Welfare
            var pemekso_letter_approval_director = db.EMR_PatientLetterViews.Where(c => c.Active == true && c.VisitiID == visit_id && c.LetterTypeID == "d027e5c7-6d0f-428f-8e61-eb2528d3b255").FirstOrDefault();
            if (pemekso_letter_approval_director != null)
            {
                return_message += "do~";
            }
            else
            {
                return_message += "dont~";
            }

            //Check HSA Form 3
            var hsa_form = db.EMR_HSA3Views.Where(c => c.Active == true && c.VisitID == visit_id).FirstOrDefault();
            if (hsa_form != null)
            {
                return_message += "do~";
            }
            else
            {
                return_message += "dont~";
            }



            //Check Letter Old Record Destroy
            var letter_old_record_destroy = db.EMR_PatientLetterViews.Where(c => c.Active == true && c.VisitiID == visit_id && c.LetterTypeID == "f757a85e-22b9-4aee-9cf6-600118a518f3").FirstOrDefault();
            if (letter_old_record_destroy != null)
            {
                return_message += "do~";
            }
            else
            {
                return_message += "dont~";
            }

            //Check Letter Old X-RAY Record Destroy
            var letter_old_xray_record_destroy = db.EMR_PatientLetterViews.Where(c => c.Active == true && c.VisitiID == visit_id && c.LetterTypeID == "f965f3ae-c95e-4540-8abb-a6f4cdb32d26").FirstOrDefault();
            if (letter_old_xray_record_destroy != null)
            {
                return_message += "do~";
            }
            else
            {
                return_message += "dont~";
            }


            //Check Letter Immg Record Destroy
            var letter_old_imm_record_destroy = db.EMR_PatientLetterViews.Where(c => c.Active == true && c.VisitiID == visit_id && c.LetterTypeID == "70a90acb-375b-4281-95ad-23b1ff05bd4a").FirstOrDefault();
            if (letter_old_imm_record_destroy != null)
            {
                return_message += "do~";
            }
            else
            {
                return_message += "dont~";
            }

            //Check AMP Letter
            var letter_amp = db.EMR_PatientLetterViews.Where(c => c.Active == true && c.VisitiID == visit_id && c.LetterTypeID == "4617ac51-af28-4fd2-99dc-64e3a3930042").FirstOrDefault();
            if (letter_amp != null)
            {
                return_message += "do~";
            }
            else
            {
                return_message += "dont~";
            }

            return return_message;
        }

        public static String GetMonthlyVisitSummarybyClinicType(string from_date, string to_date, string RequestID)
        {
            // Without read access, the caller receives this error sentence instead of a JSON
            // array.
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) { return "Error : You don't have permission to view this record."; }

            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            CultureInfo provider = new CultureInfo("en-US");

            DateTime gt_from_date = DateTime.Today;
            DateTime gt_to_date = DateTime.Today;

            // Dates must match the pattern exactly, for example 2024/03/01. On a mismatch
            // TryParseExact sets the out value to DateTime.MinValue, which overwrites the Today
            // defaults above, so 0001-01-01 is what reaches the stored procedure.
            DateTime.TryParseExact(from_date, "yyyy/MM/dd", provider, DateTimeStyles.None, out gt_from_date);
            DateTime.TryParseExact(to_date, "yyyy/MM/dd", provider, DateTimeStyles.None, out gt_to_date);

            // Only the date parts are passed, so the time of day in the inputs has no effect on
            // the query.
            List<SP_GETMonthlyVisitSummarybyClinicTypeResult> List = db.SP_GETMonthlyVisitSummarybyClinicType(gt_from_date.Date, gt_to_date.Date).ToList();

            dynamic ListJson = new Newtonsoft.Json.Linq.JArray();
            int row_number = 1;


            // Each result row becomes one object with fixed property names, giving output like
            // [{"No":1,"ClinicType":"...","MaleCount":3,"FemaleCount":2,"TotalCount":5,"TransferCount":0}].
            // An empty result gives "[]".
            foreach (SP_GETMonthlyVisitSummarybyClinicTypeResult Result in List)
            {
                dynamic jsonObj = new Newtonsoft.Json.Linq.JObject();
                // The row number comes from the procedure's RowNumber column, not from a counter
                // kept here.
                jsonObj.No = Result.RowNumber;
                jsonObj.ClinicType = Result.ClinicType;
                jsonObj.MaleCount = Result.MaleCount;
                jsonObj.FemaleCount = Result.FemaleCount;
                jsonObj.TotalCount = Result.TotalCount;
                jsonObj.TransferCount = Result.TransferCount;
                ListJson.Add(jsonObj);
            }
            return Convert.ToString(ListJson.ToString());
        }

    }
}
