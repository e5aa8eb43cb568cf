/*
 * Returns, as a JSON array string, the active claim requests for the caller's stations that fall
 * in a chosen date window. It first checks read permission and returns a plain message on failure.
 * Otherwise it parses the dates and loads the caller's station IDs. It then queries the claim
 * request view, sorts by request number and copies each row into a JSON object.
 */
using System;
using System.Linq;
using System.Data;
using Newtonsoft.Json.Linq;
using System.Web.Security;
using System.Web.Configuration;
using System.Globalization;
using Newtonsoft.Json;
using BRARETRO.Modules.EMR.LINQs;
using BRARETRO.Controllers;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMR_ClaimRequest
    {
        public static string GetAllMMUClaimRequestJSON(string RequestID, string from_date, string to_date, string search_date, string search_period)
        {
            string Return_Str;
            // The permission check runs before any database work, and a denied caller gets a plain
            // text message rather than JSON.
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {
                Return_Str = "Error : You don't have permission to view this record.";
            }
            else
            {
                LINQ_EMRDataContext Linq_DB = new LINQ_EMRDataContext();
                CultureInfo culture = new CultureInfo("en-US");
                DateTime from_date_search = DateTime.Today, to_date_search = DateTime.Today;

                // The date strings must match "yyyy-MM-dd" exactly; if parsing fails,
                // TryParseExact sets the out value to DateTime.MinValue, overwriting the Today
                // default.
                DateTime.TryParseExact(from_date, "yyyy-MM-dd", culture, DateTimeStyles.None, out from_date_search);
                DateTime.TryParseExact(to_date, "yyyy-MM-dd", culture, DateTimeStyles.None, out to_date_search);
                // The station IDs returned here limit rows through the Contains test in the query
                // below.
                var Station = Controller_EMR_Station.GetStation(RequestID);
                // search_period is compared as text: "true" keeps requests whose date lies between
                // from_date and to_date inclusive, and "false" keeps only requests on from_date.
                // Only the date part is compared, so a request late on the to_date day still
                // matches. Any other value matches no rows.
                var data = Linq_DB.EMR_MMU_ClaimRequestViews.Where(c => c.Active == true &&
                Station.Contains(c.StationID) &&
                ((search_period == "true" && c.RequestOn.Value.Date >= from_date_search.Date && c.RequestOn.Value.Date <= to_date_search.Date) ||
                (search_period == "false" && c.RequestOn.Value.Date == from_date_search.Date))).OrderBy(c => c.MMU_ClaimRequestNo).Select(
                    c => new
                    LINQs.EMR_MMU_ClaimRequestView
                    {
                        MMU_ClaimRequestID = c.MMU_ClaimRequestID,

                        StationName = c.StationName,
                        Remark = c.Remark,
                        StationCode = c.StationCode,
                        Address = c.Address,
                        CountryName = c.CountryName,
                        TownshipName = c.TownshipName,
                        CreatedByCode = c.CreatedByCode,
                        MMU_ClaimRequestNo = c.MMU_ClaimRequestNo,
                        RequestOn = c.RequestOn,
                        TotalCost = c.TotalCost,
                        FromDate = c.FromDate,
                        ToDate = c.ToDate,

                        Status = c.Status,
                    }).ToList();
                // Each property set on the dynamic JObject becomes a JSON key, in assignment
                // order.
                dynamic jArr = new JArray();
                foreach (var d in data)
                {
                    dynamic obj = new JObject();
                    obj.MMU_ClaimRequestID = d.MMU_ClaimRequestID;
                    obj.MMU_ClaimRequestNo = d.MMU_ClaimRequestNo;
                    obj.RequestOn = d.RequestOn;
                    obj.FromDate = d.FromDate;
                    obj.ToDate = d.ToDate;
                    obj.TotalCost = d.TotalCost;
                    obj.StationName = d.StationName;
                    obj.Remark = d.Remark;
                    obj.StationCode = d.StationCode;
                    obj.ClinicType = d.ClinicTypeName;
                    obj.Status = d.Status;
                    obj.TownshipName = d.TownshipName;
                    obj.CountryName = d.CountryName;
                    obj.Address = d.Address;
                    obj.CreatedByCode = d.CreatedByCode;
                    jArr.Add(obj);
                }
                // An empty result serializes as an empty JSON array.
                Return_Str = jArr.ToString();
            }
            return Return_Str;
        }
        
    }
}
