/*
 * Returns active indent claim requests, filtered by request date, as a JSON array string after
 * checking read access. The caller passes dates as yyyy-MM-dd text and a search_period flag of
 * "true" or "false". The method parses the dates, queries the view through the EMR data context,
 * projects a subset of columns, then copies each row into a JObject. When permission is denied it
 * returns a plain error string instead of JSON, so callers must tell the two apart.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Script.Serialization;
using Newtonsoft.Json;
using System.Web.Security;
using System.Data.Linq.SqlClient;
using System.Globalization;
using Newtonsoft.Json.Linq;
using RestSharp;
using System.Security.Cryptography;
using System.Data;
using System.Data.SqlClient;

using System.Security.Principal;
using Newtonsoft.Json.Serialization;

using Microsoft.CSharp.RuntimeBinder;


using BRARETRO.Modules.EMR.LINQs;
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMR_ClaimRequest
    {
        public static String GetAllIndentClaimRequestJSON(String RequestID, String from_date, String to_date, String search_date, String search_period)
        {
            // The access check runs before any database work, so a denied caller never opens a
            // data context.
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                return "Error : You don't have permission to view this record.";

            var db = new LINQ_EMRDataContext();

            CultureInfo provider = new CultureInfo("en-US");
            DateTime from_date_search = DateTime.Today, to_date_search = DateTime.Today;
            // TryParseExact overwrites the out value with DateTime.MinValue when the text does not
            // match yyyy-MM-dd exactly, so a bad or empty date becomes MinValue rather than today.
            DateTime.TryParseExact(from_date, "yyyy-MM-dd", provider, DateTimeStyles.None, out from_date_search);
            DateTime.TryParseExact(to_date, "yyyy-MM-dd", provider, DateTimeStyles.None, out to_date_search);

            // With search_period "true", a row matches when its request day falls between the two
            // dates, both ends included. With "false", only from_date's day is compared and
            // to_date is ignored. Any other flag value matches no rows.
            List<EMR_IndentClaimRequestView> Lst = db.EMR_IndentClaimRequestViews.Where(c => c.Active == true
                && (
                 (search_period == "true" && c.IndentClaimRequestOn.Value.Date >= from_date_search.Date && c.IndentClaimRequestOn.Value.Date <= to_date_search.Date)
                 ||
                (search_period == "false" && c.IndentClaimRequestOn.Value.Date == from_date_search.Date)
                ) 
            ).OrderBy(c => c.IndentClaimRequestNo).Select(c => new EMR_IndentClaimRequestView
            {
                IndentClaimRequestID = c.IndentClaimRequestID,
                StationName = c.StationName,
                Remark = c.Remark,
                StationCode = c.StationCode,
                Address = c.Address,
                CountryName = c.CountryName,
                TownshipName = c.TownshipName,
                CreatedByCode = c.CreatedByCode,
                IndentClaimRequestNo = c.IndentClaimRequestNo,
                IndentClaimRequestOn = c.IndentClaimRequestOn,
                TotalCost = c.TotalCost,
                FromDate = c.FromDate,
                ToDate = c.ToDate,
                Status = c.Status
            }).ToList();

            // Each JSON key is written by hand, so a renamed key changes what clients receive even
            // when the view is unchanged.
            var RowsArray = new JArray();
            foreach (EMR_IndentClaimRequestView row in Lst)
            {
                var RowObj = new JObject();
                RowObj.Add("IndentClaimRequestID", row.IndentClaimRequestID);
                RowObj.Add("IndentClaimRequestNo", row.IndentClaimRequestNo);
                RowObj.Add("IndentClaimRequestOn", row.IndentClaimRequestOn);
                RowObj.Add("FromDate", row.FromDate);
                RowObj.Add("ToDate", row.ToDate);
                RowObj.Add("TotalCost", row.TotalCost);             

                RowObj.Add("StationName", row.StationName);
                RowObj.Add("Remark", row.Remark);
                RowObj.Add("StationCode", row.StationCode);
                RowObj.Add("ClinicType", row.ClinicTypeName);
                RowObj.Add("Status", row.Status);
                RowObj.Add("TownshipName", row.TownshipName);
                RowObj.Add("CountryName", row.CountryName);
                RowObj.Add("Address", row.Address);
                RowObj.Add("CreatedByCode", row.CreatedByCode);
                RowsArray.Add(RowObj);
            }

            // JArray.ToString emits indented JSON, and an empty result yields an empty array
            // rather than an error.
            return RowsArray.ToString();
        }
    }
}
