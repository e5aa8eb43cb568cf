/*
 * Returns the active letters of one fixed letter type as a JSON array string, after checking the
 * caller's read access. Rows are filtered by creation date and by the caller's station locations,
 * then ordered by LetterNo descending. Each row is copied into a JSON object along with the name
 * of the station that owns its location.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.Linq;
using System.Data;
using System.Security.Cryptography;
using BRARETRO.Modules.EMR.LINQs;
using BRARETRO.Controllers;
using RestSharp;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Web.Configuration;
using System.Runtime.Serialization.Json;
using RestSharp.Serializers;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMR_PatientLetter
    {

        public static string GetHSA9JSONByDate(string RequestID, string from_date, string to_date, string search_period)
        {
            // Access is checked before any database work. A denied caller gets a plain error
            // string instead of JSON, so callers must tell the two kinds of result apart.
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                return "Error : You don't have permission to view this record.";

            LINQ_EMRDataContext edc = new LINQ_EMRDataContext();

            //check date format
            DateTime from_date_search = DateTime.Today, to_date_search = DateTime.Today;
            // Dates must be exactly yyyy-MM-dd. If parsing fails, TryParseExact sets the out value
            // to DateTime.MinValue, replacing the Today default set above.
            DateTime.TryParseExact(from_date, "yyyy-MM-dd", new System.Globalization.CultureInfo("en-US"), System.Globalization.DateTimeStyles.None, out from_date_search);
            DateTime.TryParseExact(to_date, "yyyy-MM-dd", new System.Globalization.CultureInfo("en-US"), System.Globalization.DateTimeStyles.None, out to_date_search);

            dynamic jArray = new JArray();
            // Holds the IDs of every active letter type whose name equals this literal, and more
            // than one ID can match.
            List<string> LeaveLetterTypeList = edc.EMR_LetterTypes.Where(c => c.LetterTypeName == "ဆ-၉" && c.Active == true).Select(c => c.LetterTypeID).ToList();
            List<string> Location = Controller_EMR_Station.GetStationLocation(RequestID);
            // A search_period of "true" keeps letters created from from_date through to_date
            // inclusive, while "false" keeps only letters created on from_date. Any other value
            // keeps nothing. When the caller's first location is SSBHO, the location filter is
            // skipped and all locations match.
            var rows = edc.EMR_PatientLetterViews.Where(c => ((search_period == "true" && c.CreatedOn.Date >= from_date_search.Date && c.CreatedOn.Date <= to_date_search.Date) || (search_period == "false" && c.CreatedOn.Date == from_date_search.Date)) && c.Active == true && LeaveLetterTypeList.Contains(c.LetterTypeID) && (Location[0] == "SSBHO" || Location.Contains(c.LocationID))).OrderByDescending(c => c.LetterNo).ToList();
            foreach (var row in rows)
            {
                dynamic ob = new JObject();
                string StationName = "";
                // The station name is found through the location-to-station mapping, with two
                // queries per row. It stays empty if either record is missing or inactive.
                var station_location = edc.EMR_StationLocations.Where(c => c.LocationID == row.LocationID && c.Active == true).FirstOrDefault();
                if (station_location != null)
                {
                    var Station = edc.EMR_Stations.Where(c => c.Active == true && c.StationID == station_location.StationID).FirstOrDefault();
                    if (Station != null)
                        StationName = Station.StationName;
                }
                ob.LetterID = row.LetterID;
                ob.LetterNo = row.LetterNo;
                ob.VisitiID = row.VisitiID;
                ob.VisitNo = row.VisitNo;
                ob.LetterTypeID = row.LetterTypeID;
                ob.LetterTypeName = row.LetterTypeName;
                ob.Title = row.Title;
                ob.Body = row.Body;
                ob.ApprovedByCode = row.ApprovedByCode;
                ob.ApprovedByName = row.ApprovedByName;
                ob.ApprovedOn = row.ApprovedOn;
                ob.ApprovalRemark = row.ApprovalRemark;
                ob.IsNeedHelper = row.IsNeedHelper;
                ob.HelperID = row.HelperID;
                ob.Status = row.Status;
                ob.PatientNo = row.PatientNo;
                ob.PerSSINo = row.PerSSINo;
                ob.HelperName = row.HelperName;
                ob.CreatedByCode = row.CreatedByCode;
                ob.StationName = StationName;
                jArray.Add(ob);
            }
            // When no letters match, this still returns an empty JSON array string.
            string returnResult = jArray.ToString();
            return returnResult;
        }
    }
}
