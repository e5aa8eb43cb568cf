/*
 * Returns the active capitation OG OPD claim rows for the requester's stations as a JSON array
 * string, filtered by claim date. It checks read access for the request first. It then parses the
 * date strings, queries the view with a station and date filter ordered by claim number, and
 * copies selected columns into one JSON object per row. Without access it returns a plain error
 * message instead of JSON.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMR_ClaimRequest
    {
        public static string GetAllCapOGOPDClaimRequestJSON(string RequestID,string from_date, string to_date, string search_date, string search_period)
        {
            // Access is checked before any database work, so a denied caller gets the error text
            // rather than an empty array.
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {
                return "Error : You don't have permission to view this record.";
            }

            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            CultureInfo culture = new CultureInfo("en-US");

            DateTime from_date_search  = DateTime.Today, to_date_search = DateTime.Today;

            // When parsing fails, TryParseExact sets its out value to DateTime.MinValue, replacing
            // the Today default.
            DateTime.TryParseExact(from_date, "yyyy-MM-dd", culture,
                               DateTimeStyles.None, out from_date_search);
            DateTime.TryParseExact(to_date, "yyyy-MM-dd", culture,
                               DateTimeStyles.None, out to_date_search);
            // Only rows whose StationID is in this list are returned.
            List<string> Station = Controller_EMR_Station.GetStation(RequestID);
            // With search_period "true" both bounds are inclusive by calendar day, so a claim made
            // late on to_date still matches. With "false" only claims dated from_date match and
            // to_date is ignored. Any other value matches no rows.
            List<EMR_Capitation_OG_OPDView> qry = db.EMR_Capitation_OG_OPDViews.Where(c => c.Active == true && Station.Contains(c.StationID) && (search_period == "true" && c.CapOGOPDClaimOn.Value.Date >= from_date_search.Date && c.CapOGOPDClaimOn.Value.Date <= to_date_search.Date || search_period == "false" && c.CapOGOPDClaimOn.Value.Date == from_date_search.Date)).OrderBy(c => c.CapOGOPDNo).Select(c => new EMR_Capitation_OG_OPDView { CapOGOPDID = c.CapOGOPDID, StationName = c.StationName, Remark = c.Remark, StationCode = c.StationCode, Address = c.Address, CountryName = c.CountryName, TownshipName = c.TownshipName, CreatedByCode = c.CreatedByCode, CapOGOPDNo = c.CapOGOPDNo, CapOGOPDClaimOn = c.CapOGOPDClaimOn, TotalCost = c.TotalCost, FromDate = c.FromDate, ToDate = c.ToDate, Status = c.Status }).ToList();


            dynamic jPk = new JArray();

            foreach (var qry_row in qry)
            {
                // Through dynamic, each assignment below adds a property of that name to the
                // JObject, so the JSON keys follow these names.
                dynamic jPk_row = new JObject();

                jPk_row.CapOGOPDID = qry_row.CapOGOPDID;
                jPk_row.CapOGOPDNo = qry_row.CapOGOPDNo;
                jPk_row.CapOGOPDClaimOn = qry_row.CapOGOPDClaimOn;
                jPk_row.FromDate = qry_row.FromDate;
                jPk_row.ToDate = qry_row.ToDate;
                jPk_row.TotalCost = qry_row.TotalCost;
                jPk_row.StationName = qry_row.StationName;
                jPk_row.Remark = qry_row.Remark;
                jPk_row.StationCode = qry_row.StationCode;
                jPk_row.ClinicType = qry_row.ClinicTypeName;
                jPk_row.Status = qry_row.Status;
                jPk_row.TownshipName = qry_row.TownshipName;
                jPk_row.CountryName = qry_row.CountryName;
                jPk_row.Address = qry_row.Address;
                jPk_row.CreatedByCode = qry_row.CreatedByCode;

                jPk.Add(jPk_row);
            }

            // No matching rows gives an empty array, "[]".
            return jPk.ToString();

        }
    }
}
