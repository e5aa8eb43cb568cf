/*
 * Returns active fee-for-service drug claims as a JSON array string, after checking that the
 * caller may read the record. Dates are parsed from yyyy-MM-dd text and used to filter claims
 * either over a period or on a single day. The filtered rows are ordered by claim number and
 * copied field by field into JSON objects.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.Script.Serialization;
using System.Globalization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using BRARETRO.Modules.EMR.LINQs;
using BRARETRO.Controllers;
using System.Security.Cryptography;
using Newtonsoft.Json.Serialization;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMR_ClaimRequest
    {
        /// <summary>
        /// search_period is compared as text: "true" selects a date range and "false" selects a
        /// single day.
        /// </summary>
        public static string GetAlFeeForServiceDrugClaimJSON(string RequestID, String from_date, String to_date, String search_date, String search_period)
        {
            // A refused caller gets plain text, not JSON, so callers must check for this prefix
            // before parsing the result.
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {
                return "Error : You don't have permission to view this record.";
            }

            LINQ_EMRDataContext Db = new LINQ_EMRDataContext();
            CultureInfo culture = new CultureInfo("en-US");
            DateTime from_date_search = DateTime.Today;
            DateTime to_date_search = DateTime.Today;
            // The culture and exact format make "2024-03-05" always mean 5 March. A string that
            // fails to parse leaves the variable as DateTime.MinValue rather than today.
            DateTime.TryParseExact(from_date, "yyyy-MM-dd", culture, DateTimeStyles.None, out from_date_search);
            DateTime.TryParseExact(to_date, "yyyy-MM-dd", culture, DateTimeStyles.None, out to_date_search);
            // Only the date parts are compared, so the times on FeeForServiceOn are ignored. With
            // "true", from 2024-03-01 to 2024-03-31 takes both end days. With "false", only
            // from_date counts. Any other search_period value matches no rows.
            var all_fee_for_service_claims = Db.EMR_FeeForServiceDrugClaimViews.Where(c => c.Active == true && ((search_period == "true" && (c.FeeForServiceOn.Value.Date >= from_date_search.Date) && (c.FeeForServiceOn.Value.Date <= to_date_search.Date)) || (search_period == "false" && (c.FeeForServiceOn.Value.Date == from_date_search.Date))))
                .OrderBy(c => c.FeeForServiceNo)
                .Select(c => new EMR_FeeForServiceDrugClaimView
                {
                    FeeForServiceID = c.FeeForServiceID,
                    StationName = c.StationName,
                    Remark= c.Remark,
                    StationCode = c.StationCode,
                    ClinicTypeName = c.ClinicTypeName,
                    Address=c.Address,
                    CountryName=c.CountryName,
                    TownshipName=c.TownshipName,
                    CreatedByCode=c.CreatedByCode,        
                    FeeForServiceNo= c.FeeForServiceNo,                  
                    FeeForServiceOn=c.FeeForServiceOn,
                    TotalCost=c.TotalCost,
                    FromDate=c.FromDate,
                    ToDate=c.ToDate,
                    Status=c.Status,
                    AccountHolder=c.AccountHolder,
                    AccountNo=c.AccountNo
                }).ToList();

            JArray json_data = new JArray();

            foreach (var all_fee_for_service_claim in all_fee_for_service_claims)
            {

                // The JSON keys copy the view's property names, except ClinicTypeName, which is
                // written as ClinicType.
                dynamic cp = new JObject();
                cp.FeeForServiceID = all_fee_for_service_claim.FeeForServiceID;
                cp.FeeForServiceNo = all_fee_for_service_claim.FeeForServiceNo;
                cp.FeeForServiceOn = all_fee_for_service_claim.FeeForServiceOn;
                cp.FromDate= all_fee_for_service_claim.FromDate;
                cp.ToDate = all_fee_for_service_claim.ToDate;
                cp.TotalCost = all_fee_for_service_claim.TotalCost;
                cp.StationName = all_fee_for_service_claim.StationName;
                cp.Remark= all_fee_for_service_claim.Remark;
                cp.StationCode = all_fee_for_service_claim.StationCode;
                cp.ClinicType = all_fee_for_service_claim.ClinicTypeName;
                cp.Status = all_fee_for_service_claim.Status;
                cp.TownshipName = all_fee_for_service_claim.TownshipName;
                cp.CountryName = all_fee_for_service_claim.CountryName;
                cp.Address = all_fee_for_service_claim.Address;
                cp.CreatedByCode= all_fee_for_service_claim.CreatedByCode;
                cp.AccountHolder= all_fee_for_service_claim.AccountHolder;
                cp.AccountNo= all_fee_for_service_claim.AccountNo;

                json_data.Add(cp);
            }

            // When no claims match, the result is an empty array, "[]".
            return json_data.ToString();
        }
    }
}
