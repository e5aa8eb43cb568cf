/*
 * Builds a JSON array of active outpatient fee-for-service records for the stations the requester
 * may see, after first checking read access to the program. The date filter covers either an
 * inclusive day range or a single day, depending on search_period. The query results are copied
 * field by field into JObject rows, and the serialized array is returned. When access is denied, a
 * plain error string is returned instead of JSON.
 */
using Newtonsoft.Json.Linq;
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMR_ClaimRequest
    {
        public static string GetAllFFSOPDClaimRequestJSON(string RequestID, string from_date, string to_date, string search_date, string search_period)
        {
            // Callers receive plain text rather than JSON on denial, so they must tell the two
            // kinds of result apart.
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                return "Error : You don't have permission to view this record.";

            LINQ_EMRDataContext LIContext = new LINQ_EMRDataContext();

            System.Globalization.CultureInfo enUS = new System.Globalization.CultureInfo("en-US");
            DateTime from_date_search = DateTime.Today;
            DateTime to_date_search = DateTime.Today;

            // TryParseExact always assigns its out argument, so a date not in yyyy-MM-dd form
            // becomes DateTime.MinValue instead of keeping the Today default. The en-US culture
            // keeps parsing independent of the server locale.
            DateTime.TryParseExact(from_date, "yyyy-MM-dd", enUS, System.Globalization.DateTimeStyles.None, out from_date_search);
            DateTime.TryParseExact(to_date, "yyyy-MM-dd", enUS, System.Globalization.DateTimeStyles.None, out to_date_search);

            // Results are limited to these station IDs, so an empty list yields no rows.
            List<string> Station = Controller_EMR_Station.GetStation(RequestID);

            // search_period must be exactly "true" or "false". With "true", a from_date and
            // to_date a week apart return that whole week, including both end days. With "false",
            // only rows dated on from_date match and to_date is ignored. Any other value matches
            // nothing. Comparing .Date drops the time of day.
            List<EMR_FeeForService_OPDView> Lists = LIContext.EMR_FeeForService_OPDViews.Where(
                    c => c.Active == true &&
                    Station.Contains(c.StationID) && (
                        (search_period == "true" &&
                            (c.FeeForServiceOn.Value.Date >= from_date_search.Date &&
                            c.FeeForServiceOn.Value.Date <= to_date_search.Date)) ||
                        (search_period == "false" &&
                            c.FeeForServiceOn.Value.Date == from_date_search.Date))
                ).OrderBy(c => c.FeeForServiceNo)
                .Select(c => new EMR_FeeForService_OPDView
                {
                    FeeForServiceID = c.FeeForServiceID,
                    StationName = c.StationName,
                    Remark = c.Remark,
                    StationCode = c.StationCode,
                    Address = c.Address,
                    CountryName = c.CountryName,
                    TownshipName = c.TownshipName,
                    CreatedByCode = c.CreatedByCode,
                    FeeForServiceNo = c.FeeForServiceNo,
                    FeeForServiceOn = c.FeeForServiceOn,
                    TotalCost = c.TotalCost,
                    FromDate = c.FromDate,
                    ToDate = c.ToDate,
                    Status = c.Status
                }).ToList();

            // Using dynamic lets properties be set by name, and each one becomes a JSON property;
            // when no rows match, the result is "[]".
            dynamic TableResult = new JArray();
            foreach (var ListRS in Lists)
            {
                dynamic JSRow = new JObject();

                JSRow.FeeForServiceID = ListRS.FeeForServiceID;
                JSRow.FeeForServiceNo = ListRS.FeeForServiceNo;
                JSRow.FeeForServiceOn  = ListRS.FeeForServiceOn;
                JSRow.FromDate         = ListRS.FromDate;
                JSRow.ToDate           = ListRS.ToDate;
                JSRow.TotalCost        = ListRS.TotalCost;
                JSRow.StationName      = ListRS.StationName;
                JSRow.Remark           = ListRS.Remark;
                JSRow.StationCode      = ListRS.StationCode;
                JSRow.ClinicType       = ListRS.ClinicTypeName;
                JSRow.Status           = ListRS.Status;
                JSRow.TownshipName     = ListRS.TownshipName;
                JSRow.CountryName      = ListRS.CountryName;
                JSRow.Address          = ListRS.Address;
                JSRow.CreatedByCode    = ListRS.CreatedByCode;

                TableResult.Add(JSRow);
            }

            // JToken.ToString emits indented JSON text.
            return TableResult.ToString();
        }
    }
}
