/*
 * Returns death letters as a JSON array string, filtered by the caller's read access, station
 * locations, creation date and one fixed letter type. It checks program access first, then parses
 * the dates, loads the matching letter rows newest letter number first, and adds each row's
 * station name with two more lookups. Failures in the access check come back as an error text in
 * the same return value, not as an exception.
 */
using Newtonsoft.Json.Linq;
using RestSharp;
using RestSharp.Authenticators;
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.UI;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMR_PatientLetter
    {
        public static string GetAllDeathLetterJSONByDate(string RequestID, string from_date, string to_date, string search_period)
        {
            string result = "";
            // Callers get either JSON or this error sentence as a string, so they must check the
            // text before parsing it.
            if (Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read") == false)
            {
                result = "Error : You don't have permission to view this record.";
                return result;
            }
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            DateTime from_date_search = DateTime.Today;
            DateTime to_date_search = DateTime.Today;
            // If parsing fails, TryParseExact sets the out value to DateTime.MinValue, so the
            // Today defaults do not survive a bad or empty date string.
            DateTime.TryParseExact(from_date, "yyyy-MM-dd", new CultureInfo("en-US"), DateTimeStyles.None, out from_date_search);
            DateTime.TryParseExact(to_date, "yyyy-MM-dd", new CultureInfo("en-US"), DateTimeStyles.None, out to_date_search);
            var array_record = new JArray();
            // The list holds that single type ID only while the type is active; if it is inactive
            // the list is empty and no letters match.
            List <string> LeaveLetterTypeList = db.EMR_LetterTypes.Where(c => c.LetterTypeID == "f757a85e-22b9-4aee-9cf6-600118a518f3" && c.Active == true).Select(c => c.LetterTypeID).ToList();
            List<string> Location = Controller_EMR_Station.GetStationLocation(RequestID);
            // When the first location equals "SSBHO", every location matches. A search_period of
            // "true" gives an inclusive range of creation days, and "false" matches only
            // from_date's day. Any other value matches no rows. Location[0] is read, so the
            // station lookup must return at least one location.
            var plv = db.EMR_PatientLetterViews.Where(c => (Location[0]== "SSBHO" || Location.Contains(c.LocationID)) && (search_period=="true" && c.CreatedOn.Date>=from_date_search.Date && c.CreatedOn.Date <= to_date_search.Date || search_period == "false" && c.CreatedOn.Date==from_date_search.Date) && c.Active == true && LeaveLetterTypeList.Contains(c.LetterTypeID)).OrderByDescending(c => c.LetterNo).ToList();
            foreach (var row in plv)
            {
                var Jobj = new JObject();
                string StationName = "";
                // Each letter costs up to two extra queries, and StationName stays empty if the
                // location or station is missing or inactive.
                EMR_StationLocation station_location= db.EMR_StationLocations.Where(c => c.LocationID == row.LocationID && c.Active == true).FirstOrDefault();
                if (station_location!=null)
                {
                    EMR_Station station= db.EMR_Stations.Where(c => c.Active == true && c.StationID == station_location.StationID).FirstOrDefault();
                    if (station != null)
                        StationName = station.StationName;
                }
                Jobj["LetterID"] = row.LetterID;
                Jobj["LetterNo"] = row.LetterNo;
                Jobj["VisitiID"] = row.VisitiID;
                Jobj["VisitNo"] = row.VisitNo;
                Jobj["LetterTypeID"] = row.LetterTypeID;
                Jobj["LetterTypeName"] = row.LetterTypeName;
                Jobj["Title"] = row.Title;
                Jobj["Body"] = row.Body;
                Jobj["ApprovedByCode"] = row.ApprovedByCode;
                Jobj["ApprovedByName"] = row.ApprovedByName;
                Jobj["ApprovedOn"] = row.ApprovedOn;
                Jobj["ApprovalRemark"] = row.ApprovalRemark;
                Jobj["IsNeedHelper"] = row.IsNeedHelper;
                Jobj["HelperID"] = row.HelperID;
                Jobj["Status"] = row.Status;
                Jobj["PatientNo"] = row.PatientNo;
                Jobj["PerSSINo"] = row.PerSSINo;
                Jobj["HelperName"] = row.HelperName;
                Jobj["CreatedByCode"] = row.CreatedByCode;
                Jobj["StationName"] = StationName;
                array_record.Add(Jobj);
            }
            // JArray.ToString writes indented JSON, and an empty result gives an empty array.
            result =array_record.ToString();
            return result;
        }
    }
}
