/*
 * Reads active visits from the EMR visit view, filters them by a search term and returns them
 * newest first as a JSON array string. A read-access check runs before any query. Each row becomes
 * a JObject, and CalculateAgeYear replaces the birth date with an age label.
 */
using System;
using System.Linq;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMRVisit
    {
        public static string GetAllVisitDataJSON(string RequestID,string searchText)
        {
            // A failed check throws instead of returning an empty array, so callers must handle
            // the exception.
            if (Controller_User_Access.CheckProgramAccess(Controller_EMRVisit.AccessProgramCode, RequestID, "read") == false)
            {
                throw new Exception("No Access.");
            }
            LINQ_EMRDataContext dbContext = new LINQ_EMRDataContext();

            // Passing "ALL" turns off filtering. Any other text matches by substring on visit
            // number, patient name or visit type text. The whole result is loaded into memory
            // before the JSON is built.
            var allVisitViews = dbContext.EMR_VisitViews.Where(c => c.Active == true && (searchText == "ALL" || (c.VisitNo.Contains(searchText) || c.PatientName.Contains(searchText) || c.VisitType.ToString().Contains(searchText)))).OrderByDescending(c => c.VisitOn).ToList();

            JArray jaVisit = new JArray();
            foreach (var visitView in allVisitViews)
            {
                dynamic visitDynamic = new JObject();
                visitDynamic.VisitID = visitView.VisitID;
                visitDynamic.VisitNo = visitView.VisitNo;
                visitDynamic.PatientID = visitView.PatientID;
                visitDynamic.PatientNo = visitView.PatientNo;
                visitDynamic.PerSSINo = visitView.PerSSINo;
                visitDynamic.PatientName = visitView.PatientName;
                visitDynamic.FirstName = visitView.FirstName;
                visitDynamic.Gender = visitView.Gender;
                visitDynamic.Remark = visitView.Remark;
                visitDynamic.Status = visitView.Status;
                visitDynamic.LocationName = visitView.LocationName;
                visitDynamic.DoctorName = visitView.DoctorName;
                // The DateOfBirth key holds an age string, not a date.
                visitDynamic.DateOfBirth = CalculateAgeYear(Convert.ToDateTime(visitView.DateOfBirth));
                visitDynamic.SpecialityTitle = visitView.SpecialityTitle;
                visitDynamic.SpecialityTitleMM = visitView.SpecialityTitleMM;
                visitDynamic.VisitType = visitView.VisitType;
                visitDynamic.VisitOn = visitView.VisitOn;
                visitDynamic.FromLeaveDay = visitView.FromLeaveDay;
                visitDynamic.ToLeaveDay = visitView.ToLeaveDay;
                jaVisit.Add(visitDynamic);


            }
            string OutputJSONstring = jaVisit.ToString();
            return OutputJSONstring;
        }
        public static string CalculateAgeYear(DateTime Dob)
        {
            int Days = 0;
            Days = DateTime.Now.Subtract(Dob).Days;
            // Integer division truncates, so 7300 days gives 20 and 7299 days gives 19.
            Days = Days / 365;
            // The padding spaces are part of the value, as in " 20 Year(s)  ".
            return String.Format(" {0} Year(s)  ", Days);
        }
        
    }
}
