/*
 * Builds the day-by-day visit and transfer counts for a dashboard chart and returns them as a JSON
 * array string. After a read-access check, the two date strings are parsed, and GetDatesBetween
 * expands them into a list of calendar days. For each day, separate count queries run against the
 * visit and letter views, filtered by active flag, day, clinic type, and service or procedure
 * type. Each day becomes one JSON object in the returned array.
 */
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using System;
using System.Collections.Generic;
using System.Data.Linq.SqlClient;
using System.Globalization;
using System.Linq;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMRVisit
    {
        // Chart Dashboard
        public static string GetVisitCountDashboard(string RequestID, string from_date, string to_date)
        {
            // The access check runs before the data context is created, so a caller without read
            // access gets an exception and no query is issued.
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("No Access.");
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();

            // String to DateTime
            var from_date_dt = new CultureInfo("en-US");
            DateTime fromdate = DateTime.Today;
            DateTime todate = DateTime.Today;

            // Input must match yyyy-MM-dd exactly; an empty, null or differently formatted string
            // falls back to today, so omitting both dates gives a one-day range.
            if (!DateTime.TryParseExact(from_date, "yyyy-MM-dd", from_date_dt, DateTimeStyles.None, out fromdate))
                fromdate = DateTime.Today;
            if (!DateTime.TryParseExact(to_date, "yyyy-MM-dd", from_date_dt, DateTimeStyles.None, out todate))
                todate = DateTime.Today;



            var jsonPieVisits = new Newtonsoft.Json.Linq.JArray();

            // If fromdate is later than todate the list is empty, the loop never runs, and the
            // method returns an empty JSON array.
            List<DateTime> toDates = GetDatesBetween(fromdate, todate);
            foreach (var c_date in toDates)
            {
                // Declared dynamic so each property is created on assignment and the later sum can
                // add the stored count values directly.
                dynamic tmpresult = new Newtonsoft.Json.Linq.JObject();

                tmpresult.VisitDate = c_date;

                // Every count is its own database query, twelve per day, so a seven-day range
                // issues 84 queries.
                tmpresult.SSBVisitCount = db.EMR_VisitViews.Where(c => c.Active == true && c.VisitOn.Value.Date == c_date.Date && c.ClinicTypeName == "SSB Clinic").Count();

                // Transfers are counted from patient letters rather than visits, limited to the
                // two listed letter IDs.
                tmpresult.SSBTransferCount = db.EMR_PatientLetterViews.Where(c => c.Active == true && c.LetterOn.Value.Date == c_date.Date && c.ClinicTypeName == "SSB Clinic" && (c.LetterID == "69632e0b-5017-4c3c-8365-8ca626b149a9" || c.LetterID == "5f2d3715-9137-45ee-9183-43585d745231")).Count();

                tmpresult.EPVisitCount = db.EMR_VisitViews.Where(c => c.Active == true && c.VisitOn.Value.Date == c_date.Date && c.ClinicTypeName == " Enterprise").Count();

                tmpresult.EPTransferCount = db.EMR_PatientLetterViews.Where(c => c.Active == true && c.LetterOn.Value.Date == c_date.Date && c.ClinicTypeName == " Enterprise" && (c.LetterID == "69632e0b-5017-4c3c-8365-8ca626b149a9" || c.LetterID == "5f2d3715-9137-45ee-9183-43585d745231")).Count();

                tmpresult.Open_N_CT = db.EMR_VisitViews.Where(c => c.Active == true && c.VisitOn.Value.Date == c_date.Date && c.StationID == "7d6802d4-847b-4b52-830a-5e046e1bb9e5").Count();

                tmpresult.MMUVisitCount = db.EMR_VisitViews.Where(c => c.Active == true && c.VisitOn.Value.Date == c_date.Date && c.ClinicTypeName == "Mobile Medical Unit").Count();

                tmpresult.ECVisitCount = 0;

                tmpresult.FFS_OPDVisitCount = db.EMR_VisitViews.Where(c => c.Active == true && c.VisitOn.Value.Date == c_date.Date && c.ClinicTypeName == "Fee For Service" && c.ServiceType == "Primary Care").Count();

                // This OGD count takes Speciality Care visits as well as OG Visit births, while
                // the Capitation OGD count below takes only OG Visit births.
                tmpresult.FFS_OGDVisitCount = db.EMR_VisitViews.Where(c => c.Active == true && c.VisitOn.Value.Date == c_date.Date && (c.ServiceType == "Speciality Care" || (c.ServiceType == "Birth Service" && c.ProcedureType == "OG Visit")) && c.ClinicTypeName == "Fee For Service").Count();

                tmpresult.FFS_BirthVisitCount = db.EMR_VisitViews.Where(c => c.Active == true && c.VisitOn.Value.Date == c_date.Date && (c.ServiceType == "Birth Service" && c.ProcedureType == "Childbirth") && c.ClinicTypeName == "Fee For Service").Count();

                tmpresult.CP_OPDVisitCount = db.EMR_VisitViews.Where(c => c.Active == true && c.VisitOn.Value.Date == c_date.Date && c.ClinicTypeName == "Capitation" && c.ServiceType == "Primary Care").Count();

                tmpresult.CP_OGDVisitCount = db.EMR_VisitViews.Where(c => c.Active == true && c.VisitOn.Value.Date == c_date.Date && (c.ServiceType == "Birth Service" && c.ProcedureType == "OG Visit") && c.ClinicTypeName == "Capitation").Count();
                     
                tmpresult.CP_BirthVisitCount = db.EMR_VisitViews.Where(c => c.Active == true && c.VisitOn.Value.Date == c_date.Date && (c.ServiceType == "Birth Service" && c.ProcedureType == "Childbirth") && c.ClinicTypeName == "Capitation").Count();

                // The total adds visit counts only; both transfer counts and both Childbirth
                // counts are left out.
                tmpresult.TotalInside = tmpresult.SSBVisitCount + tmpresult.EPVisitCount + tmpresult.Open_N_CT + tmpresult.MMUVisitCount + tmpresult.ECVisitCount + tmpresult.FFS_OPDVisitCount + tmpresult.FFS_OGDVisitCount + tmpresult.CP_OPDVisitCount + tmpresult.CP_OGDVisitCount;

                jsonPieVisits.Add(tmpresult);

            }
            return jsonPieVisits.ToString();

        }

        private static List<DateTime> GetDatesBetween(DateTime startDate, DateTime endDate)
        {
            List<DateTime> allDates = new List<DateTime>();
            // Both ends are inclusive and the time of day is dropped, so equal start and end dates
            // yield exactly one entry.
            for (DateTime date = startDate.Date; date <= endDate.Date; date = date.AddDays(1))
                allDates.Add(date);
            return allDates;
        }


    }
}
