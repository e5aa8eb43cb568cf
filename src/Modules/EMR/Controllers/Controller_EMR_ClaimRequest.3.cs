/*
 * Returns a JSON array of active fee-for-service OG OPD claim records for the caller's stations,
 * filtered to one day or to a date range. The method first checks read access for the request. It
 * then runs one LINQ query over the view, copies each row into a JObject and serialises the array.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using BRARETRO.Modules.EMR.LINQs;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.Hosting;
using static BRARETRO.Controllers.Controller_User_Access;
using static BRARETRO.Modules.EMR.Controllers.Controller_EMR_ClaimRequest;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMR_ClaimRequest
    {
        #region Get All FFSOGOPDClaimRequest : for listing

        public static string GetAllFFSOGOPDClaimRequestJSON(string RequestID, string from_date, string to_date, string search_date, string search_period)
        {
            // On denied access a plain message string is returned instead of JSON, so callers must
            // tell the two apart before parsing.
            if (!CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {
                return "Error : You don't have permission to view this record.";
            }
            LINQ_EMRDataContext dbContext = new LINQ_EMRDataContext();
            var cul = new CultureInfo("en-US");

            DateTime from_date_search = DateTime.Today;
            // TryParseExact always assigns its out value, so the Today initialiser is overwritten;
            // a missing or malformed date string becomes DateTime.MinValue.
            DateTime.TryParseExact(from_date,
                            "yyyy-MM-dd",
                            cul,
                            DateTimeStyles.None,
                            out from_date_search);

            DateTime to_date_search = DateTime.Today;
            DateTime.TryParseExact(to_date,
                             "yyyy-MM-dd",
                             cul,
                             DateTimeStyles.None,
                             out to_date_search);

            // Supplies the collection of station IDs the requester may see, used in the Contains
            // filter below.
            var Station = Controller_EMR_Station.GetStation(RequestID);


            // With search_period "true" both bounds are inclusive, compared on the date part only.
            // With "false" only rows on from_date match and to_date is ignored. Any other value
            // matches no rows.
            var FFSOGOPDClaimRequestList = dbContext.EMR_FeeForService_OG_OPDViews.Where(c => c.Active == true
                                         && (Station).Contains(c.StationID)
                                         && (search_period == "true" && c.FeeForServiceOn.Value.Date >= from_date_search.Date && c.FeeForServiceOn.Value.Date <= to_date_search.Date
                                         || search_period == "false" && c.FeeForServiceOn.Value.Date == from_date_search.Date))
                                .OrderBy(c => c.FeeForServiceNo)
                                .Select(c => new EMR_FeeForService_OG_OPDView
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
                                    Status = c.Status,
                                    ClinicTypeName = c.ClinicTypeName

                                }).ToList();


            dynamic itemList = new JArray();

            foreach (var item in FFSOGOPDClaimRequestList)
            {
                dynamic data = new JObject();
                data.FeeForServiceID = item.FeeForServiceID;
                data.FeeForServiceNo = item.FeeForServiceNo;
                data.FeeForServiceOn = item.FeeForServiceOn;
                data.FromDate = item.FromDate;
                data.ToDate = item.ToDate;
                data.TotalCost = item.TotalCost;
                data.StationName = item.StationName;
                data.Remark = item.Remark;
                data.StationCode = item.StationCode;
                // The JSON key is ClinicType, not ClinicTypeName, so consumers of this output use
                // that name.
                data.ClinicType = item.ClinicTypeName;
                data.Status = item.Status;
                data.TownshipName = item.TownshipName;
                data.CountryName = item.CountryName;
                data.Address = item.Address;
                data.CreatedByCode = item.CreatedByCode;

                itemList.Add(data);
            }

            // An empty result serialises as an empty array rather than an error message.
            return itemList.ToString();

        }

        #endregion

    }
}
