/*
 * Returns a JSON array of active patient letters whose letter type matches one fixed type name,
 * created within a date window and restricted to the caller's station locations. After a
 * read-permission check, it resolves the letter type IDs and the caller's locations, then queries
 * the letter view. For each letter it looks up the station name, then copies the view fields into
 * a JObject.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.Services;
using Newtonsoft.Json.Linq;
using BRARETRO.Modules.EMR.LINQs;
using BRARETRO.Controllers;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMR_PatientLetter
    {
        #region GetHSA12JSONByDate
        public static string GetHSA12JSONByDate(string RequestID, string from_date, string to_date, string search_period)
        {
            // Without read access the caller gets a plain error string instead of JSON, so callers
            // must check for it before parsing.
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {
                return "Error : You don't have permission to view this record.";
            }
            var infoDataContext = new LINQ_EMRDataContext();
            DateTime from_date_search = DateTime.Today;
            DateTime to_date_search = DateTime.Today;
            // Dates must be in yyyy-MM-dd form; on a parse failure TryParseExact sets the out
            // value to DateTime.MinValue, replacing the DateTime.Today set above.
            DateTime.TryParseExact(from_date, "yyyy-MM-dd", new CultureInfo("en-US"), DateTimeStyles.None, out from_date_search);
            DateTime.TryParseExact(to_date, "yyyy-MM-dd", new CultureInfo("en-US"), DateTimeStyles.None, out to_date_search);

            dynamic data_list = new JArray();

            // Only active letter types with exactly this name count; their IDs are used in the
            // Contains filter below.
            var LeaveLetterTypeList = infoDataContext.EMR_LetterTypes.Where(c => c.LetterTypeName == "ဆ-၁၂" && c.Active == true).Select(c => c.LetterTypeID).ToList();
            var Location = Controller_EMR_Station.GetStationLocation(RequestID);
            // A search_period of "true" keeps letters whose creation date falls from from_date
            // through to_date inclusive, "false" keeps only letters created on from_date, and any
            // other value matches nothing. A first location of "SSBHO" turns off the location
            // filter. Results are sorted newest letter number first.
            List<EMR_PatientLetterView> PatientLetter = infoDataContext.EMR_PatientLetterViews.Where(c => ((search_period == "true" && c.CreatedOn.Date >= from_date_search.Date && c.CreatedOn.Date <= to_date_search.Date) || (search_period == "false" && c.CreatedOn.Date == from_date_search.Date)) && c.Active == true && (LeaveLetterTypeList.Contains(c.LetterTypeID)) && (Location[0] == "SSBHO" || Location.Contains(c.LocationID))).OrderByDescending(c => c.LetterNo).ToList();
            foreach (var row in PatientLetter)
            {
                dynamic data_list_rows = new JObject();
                string to_location_name = "";
                // Two extra queries run per letter, and StationName stays empty if the location or
                // station is missing or inactive.
                var get_station_location = infoDataContext.EMR_StationLocations.Where(c => c.LocationID == row.LocationID && c.Active == true).FirstOrDefault();
                if (get_station_location != null)
                {
                    var get_station = infoDataContext.EMR_Stations.Where(c => c.Active == true && c.StationID == get_station_location.StationID).FirstOrDefault();
                    if (get_station != null)
                    {
                        to_location_name = get_station.StationName;
                    }
                }
                data_list_rows.LetterID = row.LetterID;
                data_list_rows.LetterNo = row.LetterNo;
                data_list_rows.VisitiID = row.VisitiID;
                data_list_rows.VisitNo = row.VisitNo;
                data_list_rows.LetterTypeID = row.LetterTypeID;
                data_list_rows.LetterTypeName = row.LetterTypeName;
                data_list_rows.Title = row.Title;
                data_list_rows.Body = row.Body;
                data_list_rows.ApprovedByCode = row.ApprovedByCode;
                data_list_rows.ApprovedByName = row.ApprovedByName;
                data_list_rows.ApprovedOn = row.ApprovedOn;
                data_list_rows.ApprovalRemark = row.ApprovalRemark;
                data_list_rows.IsNeedHelper = row.IsNeedHelper;
                data_list_rows.HelperID = row.HelperID;
                data_list_rows.Status = row.Status;
                data_list_rows.PatientNo = row.PatientNo;
                data_list_rows.PerSSINo = row.PerSSINo;
                data_list_rows.HelperName = row.HelperName;
                data_list_rows.CreatedByCode = row.CreatedByCode;
                data_list_rows.StationName = to_location_name;
                data_list.Add(data_list_rows);
            }

            // When no letters match, the result is "[]".
            return data_list.ToString();
        }
        #endregion
    }
}
