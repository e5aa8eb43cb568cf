/*
 * Builds a JSON array of active leave-type patient letters for the caller's station locations,
 * limited to one day or an inclusive date range, after a read-permission check. It collects the
 * IDs of five named letter types and queries the patient-letter view with them. For each row it
 * looks up the row's station, numbers the letters separately per station, and copies the view
 * fields into a JObject. It also turns the ChkHSA1 code into a Myanmar-script label. A failed
 * permission check returns a plain message string rather than JSON.
 */
using Newtonsoft.Json.Linq;
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Web;
using System.Web.UI;


namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMR_PatientLetter
    {
        public static string GetAllLeaveLetterJSONByDate(string RequestID, string from_date, string to_date, string search_period)
        {
            // Callers must tell this message string apart from the JSON array returned on success.
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                return "Error : You don't have permission to view this record.";

            LINQ_EMRDataContext EMR_db = new LINQ_EMRDataContext();

            DateTime from_date_search = DateTime.Today;
            DateTime to_date_search = DateTime.Today;
            // The input must match yyyy-MM-dd exactly; if parsing fails, the out argument is set
            // to DateTime.MinValue and the Today default is lost.
            DateTime.TryParseExact(from_date, "yyyy-MM-dd", new CultureInfo("en-US"), DateTimeStyles.None, out from_date_search);
            DateTime.TryParseExact(to_date, "yyyy-MM-dd", new CultureInfo("en-US"), DateTimeStyles.None, out to_date_search);

            dynamic data = new JArray();



            List<string> Location = Controller_EMR_Station.GetStationLocation(RequestID);
            // Only active letter types whose names equal one of these five exact strings qualify,
            // and their IDs restrict the letter query below.
            List<String> LeaveLetterTypeList = EMR_db.EMR_LetterTypes.Where(c => (c.LetterTypeName == "ဆ-၁" || c.LetterTypeName == "ဆ-၁ (က)" 
                    || c.LetterTypeName == "ဆ-၂" || c.LetterTypeName == "ဆ-၂ (က)" || c.LetterTypeName == "ဆ-၂ (ခ)") && c.Active == true).Select(c => c.LetterTypeID).ToList();

            // A first location of "SSBHO" skips the location filter. search_period must be exactly
            // "true" for an inclusive range on the date part or "false" for the single day from
            // from_date; any other value matches nothing. Higher letter numbers come first.
            var rows = EMR_db.EMR_PatientLetterViews.Where(c => (Location[0] == "SSBHO" || Location.Contains(c.LocationID)) && ((search_period == "true" && c.CreatedOn.Date >= from_date_search.Date && c.CreatedOn.Date <= to_date_search.Date)
                            || (search_period == "false" && c.CreatedOn.Date == from_date_search.Date)) && c.Active == true && LeaveLetterTypeList.Contains(c.LetterTypeID)).OrderByDescending(c => c.LetterNo).ToList();

            // Keyed by station name, so the No counter runs independently for each station.
            var dict = new Dictionary<string, int>();
            foreach (EMR_PatientLetterView row in rows)
            {
                dynamic item = new JObject();
                string CaseStatisticsName = "";
                // Each row costs up to two extra queries, and rows with no active location or
                // station all share the empty-string key.
                EMR_StationLocation station_location = EMR_db.EMR_StationLocations.Where(c => c.LocationID == row.LocationID && c.Active == true).FirstOrDefault();
                if (station_location != null)
                {
                    EMR_Station station = EMR_db.EMR_Stations.Where(c => c.Active == true && c.StationID == station_location.StationID).FirstOrDefault();
                    if (station != null)
                        CaseStatisticsName = station.StationName;
                }

                // For rows whose stations come in the order A, B, A, No becomes 1, 1, 2.
                if (!dict.ContainsKey(CaseStatisticsName))
                {
                    dict[CaseStatisticsName] = 1;
                }
                else
                {
                    dict[CaseStatisticsName]++;
                }



                item.No = dict[CaseStatisticsName];
                item.LetterID = row.LetterID;
                item.LetterNo = row.LetterNo;
                item.VisitiID = row.VisitiID;
                item.VisitNo = row.VisitNo;
                item.LetterTypeID = row.LetterTypeID;
                item.LetterTypeName = row.LetterTypeName;
                item.Title = row.Title;
                item.FirstName = row.FirstName;
                item.Body = row.Body;
                item.ApprovedByCode = row.ApprovedByCode;
                item.ApprovedByName = row.ApprovedByName;
                item.ApprovedOn = row.ApprovedOn;
                item.ApprovalRemark = row.ApprovalRemark;
                item.IsNeedHelper = row.IsNeedHelper;
                item.HelperID = row.HelperID;
                item.Status = row.Status;
                item.PatientNo = row.PatientNo;
                item.EmployerCodeNo = row.EmployerCodeNo;
                item.PatientName = row.PatientName;
                item.PerSSINo = row.PerSSINo;
                item.HelperName = row.HelperName;
                item.DurationDate = row.DurationDate;
                item.StationName = row.StationName;
                item.CreatedByCode = row.CreatedByCode;
                item.HSA1Type = row.HSA1Type;
                // A ChkHSA1 value outside these cases leaves ChkHSA1MM unset, so that property is
                // absent from the item.
                if (row.ChkHSA1 == null)
                    item.ChkHSA1MM = "";
                else if (row.ChkHSA1 == "first")
                    item.ChkHSA1MM = "ပထမ";
                else if (row.ChkHSA1 == "second")
                {
                    string day = "";
                    // A null or zero SecondCheckHASTime adds nothing; otherwise the number goes
                    // through ConvertToMyanmarNumber and is wrapped in parentheses.
                    day = row.SecondCheckHASTime == null || row.SecondCheckHASTime == 0 ? "" : " ( " + ConvertToMyanmarNumber(row.SecondCheckHASTime.ToString()) + " )";
                    item.ChkHSA1MM = "ကြားဖြတ်" + day;
                }
                else if (row.ChkHSA1 == "third")
                    item.ChkHSA1MM = "နောက်ဆုံး";
                else if (row.ChkHSA1 == "firstNlast")
                    item.ChkHSA1MM = "ပထမနှင့်နောက်ဆုံး";

                

                data.Add(item);
            }
            // When no rows match, the result is an empty JSON array.
            return data.ToString();
        }
    }
}
