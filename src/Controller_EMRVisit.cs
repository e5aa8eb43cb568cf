/*
 * Builds a JSON array of active EMR visits at the caller's stations for one date or a date range.
 * After a read-access check, the dates are parsed and the station locations fetched. The visit
 * view is then filtered, sorted by descending visit number, and each row is copied field by field
 * into a JSON object.
 */
using Newtonsoft.Json.Linq;
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMRVisit
    {
        public static string GetAllVisitJSON(String RequestID, string from_date, string to_date, string search_date, string search_period)
        {
            #region "Authorize"
            // Callers without read access to this program get an exception before any query runs.
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("No Access.");
            #endregion
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo("en-US");
            DateTime from_date_search = DateTime.Today;
            DateTime to_date_search = DateTime.Today;
            // Both dates must be in exact yyyy-MM-dd form and are read with a fixed en-US culture,
            // so server locale does not change the result.
            System.DateTime.TryParseExact(from_date, "yyyy-MM-dd", culture, System.Globalization.DateTimeStyles.None, out from_date_search);
            System.DateTime.TryParseExact(to_date, "yyyy-MM-dd", culture, System.Globalization.DateTimeStyles.None, out to_date_search);
            JArray oJson = new JArray();
            List<string> Location = Controller_EMR_Station.GetStationLocation(RequestID);
            // A first location of SSBHO removes the location filter; otherwise a visit must be at
            // one of the caller's locations. With search_period "true" both bounds are inclusive
            // and compared by date only; with "false" only from_date is used; any other value
            // matches no visit.
            var qry = db.EMR_VisitViews.Where(c => c.Active == true 
            && (Location[0] == "SSBHO" || Location.Contains(c.LocationID))
            && ((search_period == "true" && c.VisitOn.Value.Date >= from_date_search.Date && c.VisitOn.Value.Date <= to_date_search.Date) || (search_period == "false" && c.VisitOn.Value.Date == from_date_search.Date))
            ).OrderByDescending(c => c.VisitNo).ToList();
            foreach (var i in qry)
            {
                dynamic m = new JObject();

                m.VisitID = i.VisitID;
                m.VisitNo = i.VisitNo;
                m.PatientNo = i.PatientNo;
                m.PerSSINo = i.PerSSINo;
                m.PatientName = i.PatientName;
                m.Remark = i.Remark;
                m.Status = i.Status;
                m.LocationName = i.LocationName;
                m.DoctorName = i.DoctorName;
                m.FirstName = i.FirstName;
                m.SpecialityTitle = i.SpecialityTitle;
                m.SpecialityCodeNo = i.SpecialityCodeNo;
                m.ClinicTypeName = i.ClinicTypeName;
                m.VisitType = i.VisitType;
                m.ServiceType = i.ServiceType;
                m.VisitOn = i.VisitOn;
                m.PrintLeaveLetter = i.PrintLeaveLetter;
                m.VisitRecordStatus = i.VisitRecordStatus;



                oJson.Add(m);
            }

            // An empty query result returns "[]".
            return oJson.ToString();
        }
    }
}
