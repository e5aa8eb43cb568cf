/*
 * Looks up one letter-report row through the EMR data context's Report_SHA_1 call and returns it
 * as indented JSON for a report. Only the first row is used. When no row comes back, an empty JSON
 * object string is returned. Date fields are written as day/month/year text.
 */
using System.Linq;
using System.Data.Linq;

using Newtonsoft.Json;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMR_PatientLetter
    {

        

        public static string GetHSA1LetterDataforReport(string RequestID, string LetterID)
        {

            LINQs.LINQ_EMRDataContext db_emr = new LINQs.LINQ_EMRDataContext();

            // FirstOrDefault keeps only the first row the call returns and ignores any others. It
            // yields null when there is none.
            LINQs.Report_SHA_1Result report_sha_1 = db_emr.Report_SHA_1(RequestID, LetterID).FirstOrDefault();
            if (report_sha_1 == null)
            {
                // Returning "{}" instead of null still gives callers valid JSON when no row is
                // found.
                return "{}";
            }
            else
            {
                // A dynamic JObject turns each assignment below into a JSON property of that name,
                // so renaming a left-hand name changes the key the report reads.
                dynamic data = new Newtonsoft.Json.Linq.JObject();
                // In a .NET custom format the "/" is replaced by the current culture's date
                // separator, so the separator can differ by culture.
                data.LetterOn = report_sha_1.LetterOn.ToString("dd/MM/yyyy");
                data.StationName = report_sha_1.StationName;
                data.PatientName = report_sha_1.PatientName;
                data.HSA1Type = report_sha_1.HSA1Type;
                data.PerSSINo = report_sha_1.PerSSINo;
                data.EmployerCodeNo = report_sha_1.EmployerCodeNo;
                data.LetterNo = report_sha_1.LetterNo;
                data.SpecialityCodeNo = report_sha_1.SpecialityCodeNo;
                // The left-hand names set the JSON keys, so lower-case source members such as
                // fromdate still come out as PascalCase keys.
                data.FromDate = report_sha_1.fromdate.ToString("dd/MM/yyyy");
                data.ToDate = report_sha_1.todate.ToString("dd/MM/yyyy");
                data.FatherName = report_sha_1.FatherName;
                data.DoctorName = report_sha_1.DoctorName;
                data.StationName1 = report_sha_1.StationName1;
                data.ApprovedOn = report_sha_1.ApprovedOn.ToString("dd/MM/yyyy");
                data.Gender = report_sha_1.Gender;
                data.Establishment = report_sha_1.Establishment;
                data.CheckDate = report_sha_1.CheckDate.ToString("dd/MM/yyyy");
                data.ReturnToWorkDate = report_sha_1.ReturnToWorkDate.ToString("dd/MM/yyyy");
                data.HSAtype = report_sha_1.HSAtype;
                data.Duration = report_sha_1.duration;
                data.PreLetterNo = report_sha_1.preletterno;
                data.Road = report_sha_1.Road;
                data.Area = report_sha_1.Area;
                data.State = report_sha_1.state;
                data.Building = report_sha_1.building;
                data.MobileNo = report_sha_1.mobileno;
                data.SpecialityTitle = report_sha_1.specialitytitle;
                data.City = report_sha_1.city;
                data.CheckRevisit = report_sha_1.CheckRevisit;
                data.CheckRevisitNo = report_sha_1.CheckRevisitNo;
                data.AccidentDate = report_sha_1.AccidentDate.ToString("dd/MM/yyyy");
                data.RevisitDate = report_sha_1.RevisitDate.ToString("dd/MM/yyyy");
                data.ApprovalRemark = report_sha_1.ApprovalRemark;
                data.ExamDescription = report_sha_1.ExamDescription;
                data.FirstName = report_sha_1.FirstName;
                // Indented formatting only adds whitespace and does not change the keys or values.
                string json = JsonConvert.SerializeObject(data, Formatting.Indented);
                return json;
            }


        }



      
    }
}
