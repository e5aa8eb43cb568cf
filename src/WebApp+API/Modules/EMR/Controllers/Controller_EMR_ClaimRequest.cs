/*
 * Builds the claim request list for a search and returns it as JSON text. It first checks read
 * permission, then parses the date filters. It then queries active rows from the claim request
 * view, ordered by request number, and writes each row into a JSON array string. Denied access
 * returns a plain error sentence instead of JSON, so callers must tell the two results apart.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMR_ClaimRequest
    {
        //Claim Request List By Search
        public static string GetAllClaimRequestJSON(string RequestID, string from_date, string to_date, string search_date, string search_period)
        {
            // The permission check runs before any database work, so a denied caller returns early
            // without opening a data context.
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {
                return "Error : You don't have permission to view this record.";
            }

            #region - linq data -

            LINQ_EMRDataContext data = new LINQ_EMRDataContext();

            System.Globalization.CultureInfo culture_us = new System.Globalization.CultureInfo("en-US");

            DateTime from_date_search = DateTime.Today;
            DateTime to_date_search = DateTime.Today;
            // Dates must match yyyy-MM-dd exactly. On a failed parse, TryParseExact sets the out
            // value to DateTime.MinValue, which replaces the Today default set above.
            DateTime.TryParseExact(from_date, "yyyy-MM-dd", culture_us, System.Globalization.DateTimeStyles.None, out from_date_search);
            DateTime.TryParseExact(to_date, "yyyy-MM-dd", culture_us, System.Globalization.DateTimeStyles.None, out to_date_search);

            // search_period chooses the filter. "true" keeps rows whose request day falls between
            // the two dates, inclusive. "false" keeps only rows on the from_date day and ignores
            // to_date. Any other value matches no rows. Comparing .Date drops the time of day, so
            // a request made late on the end day still counts.
            var MyList = data.EMR_ClaimRequestViews
                            .Where(c => c.Active == true
            && ((search_period == "true" && c.ClaimRequestOn.Value.Date >= from_date_search.Date && c.ClaimRequestOn.Value.Date <= to_date_search.Date)
                || (search_period == "false" && c.ClaimRequestOn.Value.Date == from_date_search.Date)))
            .OrderBy(c => c.ClaimRequestNo)
            .Select(c => new EMR_ClaimRequestView
            {
                ClaimRequestID = c.ClaimRequestID,
                StationName = c.StationName,
                Remark = c.Remark,
                StationCode = c.StationCode,
                Address = c.Address,
                CountryName = c.CountryName,
                TownshipName = c.TownshipName,
                CreatedByCode = c.CreatedByCode,
                ClaimRequestNo = c.ClaimRequestNo,
                ClaimRequestOn = c.ClaimRequestOn,
                TotalCost = c.TotalCost,
                FromDate = c.FromDate,
                ToDate = c.ToDate,
                Status = c.Status
            }).ToList();

            #endregion - linq data -

            #region - return value -

            // Each row becomes one JSON object with the property names set below; an empty result
            // yields "[]".
            dynamic jsonArray = new JArray();
            foreach (var item in MyList)
            {
                dynamic jsonObj = new JObject();
                jsonObj.ClaimRequestID = item.ClaimRequestID;
                jsonObj.ClaimRequestNo = item.ClaimRequestNo;
                jsonObj.ClaimRequestOn = item.ClaimRequestOn;
                jsonObj.FromDate = item.FromDate;
                jsonObj.ToDate = item.ToDate;
                jsonObj.TotalCost = item.TotalCost;
                jsonObj.StationName = item.StationName;
                jsonObj.Remark = item.Remark;
                jsonObj.StationCode = item.StationCode;
                jsonObj.ClinicType = item.ClinicTypeName;
                jsonObj.Status = item.Status;
                jsonObj.TownshipName = item.TownshipName;
                jsonObj.CountryName = item.CountryName;
                jsonObj.Address = item.Address;
                jsonObj.CreatedByCode = item.CreatedByCode;

                jsonArray.Add(jsonObj);
            }
            // JToken.ToString writes indented JSON by default.
            return jsonArray.ToString();

            #endregion - return value -
        }
    }
}
