/*
 * Returns, as a JSON array string, the active patient letters of one fixed letter type that were
 * created on one day or within a date range, after a read-permission check. Rows are limited to
 * the caller's station locations. Each row is given its station name through two further lookups
 * and is copied field by field into a JObject.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp;
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Globalization;
using System.Linq;
using System.Web;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMR_PatientLetter
    {
        public static string GetHSA6JSONByDate(string RequestID, string from_date, string to_date, string search_period)
        {
            // A failed permission check returns a plain error string rather than JSON, so callers
            // must check for it before parsing.
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) return ("Error : You don't have permission to view this record.");

            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            DateTime from_date_search = DateTime.Today;
            DateTime to_date_search = DateTime.Today;
            // TryParseExact overwrites the out value, so text not matching yyyy-MM-dd gives
            // DateTime.MinValue, not today.
            DateTime.TryParseExact(from_date, "yyyy-MM-dd", new CultureInfo("en-US"), DateTimeStyles.None, out from_date_search);
            DateTime.TryParseExact(to_date, "yyyy-MM-dd", new CultureInfo("en-US"), DateTimeStyles.None, out to_date_search);

            List<string> Location = Controller_EMR_Station.GetStationLocation(RequestID);
            dynamic Letters = new JArray();
            // Only active letter types whose name equals this literal are kept, and their IDs
            // filter the letters below.
            var LeaveLetterTypeList = db.EMR_LetterTypes.Where(c => c.LetterTypeName == "ဆ-၆" && c.Active == true).Select(c => c.LetterTypeID).ToList();
            // With search_period "true" the range is inclusive by calendar day. With "false" only
            // from_date's day matches and to_date is ignored. Any other value matches no rows. A
            // first location of SSBHO lifts the location filter. The highest letter numbers come
            // first.
            List<EMR_PatientLetterView> List = db.EMR_PatientLetterViews.Where(c => (search_period == "true" && c.CreatedOn.Date >= from_date_search.Date && c.CreatedOn.Date <= to_date_search.Date || search_period == "false" && c.CreatedOn.Date == from_date_search.Date) && c.Active == true && LeaveLetterTypeList.Contains(c.LetterTypeID) && (Location[0] == "SSBHO" || Location.Contains(c.LocationID))).OrderByDescending(c => c.LetterNo).ToList();
            foreach (EMR_PatientLetterView row in List)
            {
                dynamic Letter = new JObject();
                string StationName = "";
                // A missing or inactive location or station leaves StationName empty rather than
                // dropping the letter.
                EMR_StationLocation station_location = db.EMR_StationLocations.Where(c => c.LocationID == row.LocationID && c.Active == true).FirstOrDefault();
                if (station_location != null)
                {
                    EMR_Station station = db.EMR_Stations.Where(c => c.Active == true && c.StationID == station_location.StationID).FirstOrDefault();
                    if (station != null)
                        StationName = station.StationName;
                }
                Letter.LetterID = row.LetterID;
                Letter.LetterNo = row.LetterNo;
                Letter.VisitiID = row.VisitiID;
                Letter.VisitNo = row.VisitNo;
                Letter.LetterTypeID = row.LetterTypeID;
                Letter.LetterTypeName = row.LetterTypeName;
                Letter.Title = row.Title;
                Letter.Body = row.Body;
                Letter.ApprovedByCode = row.ApprovedByCode;
                Letter.ApprovedByName = row.ApprovedByName;
                Letter.ApprovedOn = row.ApprovedOn;
                Letter.ApprovalRemark = row.ApprovalRemark;
                Letter.IsNeedHelper = row.IsNeedHelper;
                Letter.HelperID = row.HelperID;
                Letter.Status = row.Status;
                Letter.PatientNo = row.PatientNo;
                Letter.PerSSINo = row.PerSSINo;
                Letter.HelperName = row.HelperName;
                Letter.CreatedByCode = row.CreatedByCode;
                Letter.StationName = StationName;

                Letters.Add(Letter);
            }

            return Letters.ToString();
        }
    }
}
