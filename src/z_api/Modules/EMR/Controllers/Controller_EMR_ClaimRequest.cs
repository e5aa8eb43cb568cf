/*
 * Two read-only queries over the EMR data context, each returning a string for a caller to parse.
 * Both first check "read" permission for the requester against the class's shared access program
 * code, and return a plain error sentence instead of data when the check fails. One lists active
 * lab claims for a single day or a date range as a JSON array. The other searches claim requests
 * by text and returns a code-prefixed result separated by a tilde.
 */
using System;
using System.Linq;
using System.Web;
using BRARETRO.Modules.EMR.LINQs;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Globalization;   

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMR_ClaimRequest
    {
        
        /// <summary>
        /// Dates must be "yyyy-MM-dd"; search_period must be exactly "true" (range) or "false"
        /// (single day), or no rows match.
        /// </summary>
        public static String GetAllLabClaimJSON(String RequestID, String from_date,String to_date, string search_date, string search_period)
        {
            // On denial the caller gets this text rather than JSON, so it must check for the
            // "Error" prefix before parsing.
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                return "Error : You don't have permission to view this record.";

            LINQ_EMRDataContext EMR_DB = new LINQ_EMRDataContext();

            CultureInfo enUS = new CultureInfo("en-US");
            DateTime from_date_search = DateTime.Today;
            DateTime to_date_search = DateTime.Today;

            // A failed parse sets the out value to DateTime.MinValue, replacing the Today default,
            // so a bad from_date searches that minimum date.
            DateTime.TryParseExact(from_date, "yyyy-MM-dd", enUS, DateTimeStyles.None, out from_date_search);

            // to_date is only parsed for a range; in single-day mode it stays Today and is not
            // used by the filter.
            if (search_period == "true")
            {
                DateTime.TryParseExact(to_date, "yyyy-MM-dd", enUS, DateTimeStyles.None, out to_date_search);
            }
                

            // Range bounds are inclusive on whole days because both sides compare Date parts, so a
            // same-day range equals single-day mode.
            List<EMR_LabClaimView> rst = EMR_DB.EMR_LabClaimViews
                                    .Where(c => (c.Active == true)
                                                && ((search_period == "true"
                                                     && ((DateTime)c.LabClaimOn).Date >= from_date_search.Date
                                                     && ((DateTime)c.LabClaimOn).Date <= to_date_search.Date)
                                                    || (search_period == "false"
                                                     && ((DateTime)c.LabClaimOn).Date == from_date_search.Date)))
                                    .OrderBy(c => c.LabClaimNo)
                                    .Select(c => new EMR_LabClaimView
                                    {
                                        LabClaimID = c.LabClaimID,
                                        StationName = c.StationName,
                                        Remark = c.Remark,
                                        StationCode = c.StationCode,
                                        Address = c.Address,
                                        CountryName = c.CountryName,
                                        TownshipName = c.TownshipName,
                                        CreatedByCode = c.CreatedByCode,
                                        LabClaimNo = c.LabClaimNo,
                                        LabClaimOn = c.LabClaimOn,
                                        TotalCost = c.TotalCost,
                                        FromDate = c.FromDate,
                                        ToDate = c.ToDate,
                                        Status = c.Status,
                                        ClinicTypeName = c.ClinicTypeName
                                    })
                                    .ToList();

            JArray pData = new JArray();
            foreach (EMR_LabClaimView c in rst)
            {
                dynamic d = new JObject();
                d.LabClaimID = c.LabClaimID;
                d.LabClaimNo = c.LabClaimNo;
                d.LabClaimOn = c.LabClaimOn;
                d.FromDate = c.FromDate;
                d.ToDate = c.ToDate;
                d.TotalCost = c.TotalCost; 
                d.StationName = c.StationName;
                d.Remark = c.Remark;
                d.StationCode = c.StationCode;
                // The JSON key is ClinicType even though the source column is ClinicTypeName.
                d.ClinicType = c.ClinicTypeName;
                d.Status = c.Status;
                d.TownshipName = c.TownshipName;
                d.CountryName = c.CountryName;
                d.Address = c.Address;
                d.CreatedByCode = c.CreatedByCode;
                pData.Add(d);
            }
      
            return pData.ToString();
        }

        /// <summary>
        /// Matches active claim requests whose number or remark contains the text.
        /// </summary>
        public static String do_single_search(String search_text, String RequestID)
        {
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                return "Error : You don't have permission to view this record.";

            LINQ_EMRDataContext EMR_DB = new LINQ_EMRDataContext();

            List<string> RequestIDs = EMR_DB.EMR_ClaimRequestViews
                                    .Where(c => (c.ClaimRequestNo.Contains(search_text) || c.Remark.Contains(search_text)) && c.Active == true)
                                    .Select(c => c.ClaimRequestID)
                                    .ToList();

            // Only an exact single match yields "1~" plus its ID; zero or several matches both
            // start with "0~".
            if (RequestIDs.Count == 1)
            {
                return "1~" + RequestIDs[0];
            }
            else
            {
                // N0 adds group separators under the current culture, for example 1234 becomes
                // "1,234" under en-US.
                return string.Format("0~Found {0} record(s).", RequestIDs.Count.ToString("N0"));
            }
        }
    }
}
