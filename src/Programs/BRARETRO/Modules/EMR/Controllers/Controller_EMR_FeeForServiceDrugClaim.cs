/*
 * Creates fee-for-service drug claims for one station and date range, and lists saved claims as
 * JSON. UploadFeeForServiceDrugClaim first calls SaveFeeForServiceDrugClaim to create a header
 * record with status "New" and total "0". It then walks the station's hospital locations, their
 * visits in the range and each visit's completed invoices with a positive cost, and links every
 * invoice not yet held by an active item to that header. Finally it stores the sum of the item
 * costs as the header total. Results travel as tilde-joined strings such as "Success~id", which
 * callers split on '~'.
 */
#region library

using System;
using System.Linq;
using System.Web;
using Newtonsoft.Json.Linq;
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using System.Globalization;
using System.Data.Linq;

#endregion

namespace BRARETRO.Modules.EMR.Controllers
{
    public class Controller_EMR_FeeForServiceDrugClaim
    {
        #region private value

        /// <summary>
        /// Program code passed to every access check in this class, together with the caller's
        /// RequestID and the wanted right.
        /// </summary>
        private static string AccessProgramCode = "EMR";

        #endregion

        #region public method

        /// <summary>
        /// Method generating all kinds of fee for service drug claim
        /// </summary>
        public static string UploadFeeForServiceDrugClaim(string station_id, string from_date, string to_date, string request_on, string RequestID)
        {
            #region check user permission

            // Throws when read access is missing, while the other two methods return an error
            // string instead.
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(
                             AccessProgramCode, RequestID, "read"))
            {
                throw new Exception("No Access.");
            }

            #endregion

            #region variable

            LINQ_BillingDataContext billing_db = new LINQ_BillingDataContext();
            LINQ_EMRDataContext emr_db = new LINQ_EMRDataContext();
            var station_id_query_result = station_id;
            // An empty claim id sends the save down its create branch, with RequestID as both the
            // acting user and the requester. On success the result looks like "Success~<new
            // guid>", and the part after the tilde is used below as the header id.
            var result_request = SaveFeeForServiceDrugClaim("", RequestID, request_on, station_id_query_result, "", from_date, to_date, "New", "0", RequestID);

            #endregion

            #region get station hospital

            //get date string
            var culture_info = new CultureInfo("en-US");
            // TryParseExact overwrites these initial values either way and sets DateTime.MinValue
            // when parsing fails, so a bad date yields MinValue rather than today.
            DateTime from_date_search = DateTime.Today;
            DateTime to_date_search = DateTime.Today;

            // The format needs a 12-hour time with an AM/PM designator read under en-US rules, for
            // example "2:30 in the afternoon" written as 02:30:00 PM.
            DateTime.TryParseExact(from_date, "yyyy/MM/dd hh:mm:ss tt",
                culture_info, DateTimeStyles.None, out from_date_search);
            DateTime.TryParseExact(to_date, "yyyy/MM/dd hh:mm:ss tt",
                culture_info, DateTimeStyles.None, out to_date_search);

            //get station list
            var station_list = emr_db.EMR_StationLocationViews.Where(
                            c => c.Active == true && c.StationID == station_id_query_result
                            && c.LocationType == "Hospital")
                            .ToList();

            // Loops over every active location of this station whose type is "Hospital", and each
            // one is searched separately for visits.
            foreach (var item in station_list)
            {
                //get visit of the station
                var visit_list = emr_db.EMR_Visits.Where(
                                    c => c.Active == true && c.LocationID == item.LocationID
                                    && from_date_search.Date <= c.VisitOn.Value.Date && to_date_search.Date >= c.VisitOn.Value.Date)
                                    .ToList();

                foreach (var visit in visit_list)
                {
                    //get invoice for each visit
                    var invoice_list = billing_db.EMR_InvoiceViews.Where(
                                    c => c.Active == true && c.VisitID == visit.VisitID
                                    && c.Status == "Completed" && c.TotalCost > 0)
                                    .ToList()
                                    .OrderByDescending(c => c.PatientName);

                    foreach (var row in invoice_list)
                    {
                        //search to see if the invoice already exist in the fee for service drug claim or not
                        var fee_for_service_item_record = emr_db.EMR_FeeForServiceItemDrugClaims.Where(
                                                c => c.Active == true && c.InvoiceID == row.InvoiceID
                                                ).FirstOrDefault();

                        //if not exist
                        if (fee_for_service_item_record == null)
                        {
                            //insert a new service item to fee for service item
                            string fee_for_service_id = result_request.Split('~')[1];

                            // Guards against an empty second part of the save result before any
                            // item is written.
                            if (fee_for_service_id != null && fee_for_service_id != "")
                            {
                                // The item gets its own guid and audit fields here, and its claim
                                // link, invoice and cost are set after it is queued.
                                EMR_FeeForServiceItemDrugClaim new_fee_for_service_item = new EMR_FeeForServiceItemDrugClaim()
                                {
                                    CreatedBy = RequestID,
                                    CreatedOn = DateTime.Now,
                                    Active = true,
                                    FeeForServiceItemID = System.Guid.NewGuid().ToString(),
                                    LastAction = System.Guid.NewGuid().ToString()

                                };

                                // Properties assigned after InsertOnSubmit are still written,
                                // because nothing reaches the database until SubmitChanges.
                                emr_db.EMR_FeeForServiceItemDrugClaims.InsertOnSubmit(new_fee_for_service_item);

                                new_fee_for_service_item.ModifiedBy = RequestID;
                                new_fee_for_service_item.ModifiedOn = DateTime.Now;
                                new_fee_for_service_item.LastAction = System.Guid.NewGuid().ToString();
                                new_fee_for_service_item.FeeForServiceID = fee_for_service_id;
                                new_fee_for_service_item.InvoiceID = row.InvoiceID;
                                new_fee_for_service_item.TotalCost = row.TotalCost;

                                // Commits each item on its own, so a failure partway through
                                // leaves the items already submitted in place.
                                emr_db.SubmitChanges();
                            }
                        }
                    }
                }
            }

            // Reloads the header just created so its total can be recalculated from the saved
            // items.
            var claim_request_record = emr_db.EMR_FeeForServiceDrugClaims.Where(
                                    c => c.Active == true && c.FeeForServiceID == result_request.Split('~')[1]
                                    ).FirstOrDefault();

            if (claim_request_record != null)
            {
                var fee_for_service_item_list = emr_db.EMR_FeeForServiceItemDrugClaims.Where(
                                                c => c.Active == true && c.FeeForServiceID == claim_request_record.FeeForServiceID)
                                                .ToList();
                // Sum over the nullable costs skips nulls and gives 0 for an empty list; for
                // example, items of 120 and 80 make the header total 200.
                claim_request_record.TotalCost = fee_for_service_item_list.Select(c => c.TotalCost).Sum() ?? 0;
                emr_db.SubmitChanges();
            }

            #endregion

            // Reports success with the header id even when no invoice qualified and the total
            // stayed 0.
            string result = "Success" + '~' + result_request.Split('~')[1];

            return result;
        }

        /// <summary>
        /// Method to save (create or update) fee for service drug claim record
        /// </summary>
        /// <param name="claim_request_id"></param>
        /// <param name="user_id"></param>
        /// <param name="request_on"></param>
        /// <param name="station_id"></param>
        /// <param name="remark"></param>
        /// <param name="from_date"></param>
        /// <param name="to_date"></param>
        /// <param name="status"></param>
        /// <param name="total_cost"></param>
        /// <param name="RequestID"></param>
        /// <returns></returns>
        public static string SaveFeeForServiceDrugClaim(string claim_request_id, string user_id, string request_on,
            string station_id, string remark, string from_date, string to_date, string status, string total_cost, string RequestID)
        {
            // Any exception below is caught and returned as "Error~message". The permission
            // failures instead return text with no tilde.
            try
            {
                LINQ_EMRDataContext db = new LINQ_EMRDataContext();
                EMR_FeeForServiceDrugClaim information = new EMR_FeeForServiceDrugClaim();

                // A null or empty id means create; any other value is treated as the id of an
                // existing header to update.
                if (claim_request_id == "" || claim_request_id == null)
                {
                    #region check authorize to create new data

                    if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(
                        AccessProgramCode, RequestID, "create"))
                    {
                        return "Error : You don't have permission to create this record.";
                    }

                    #endregion

                    //add
                    information = new EMR_FeeForServiceDrugClaim()
                    {
                        CreatedBy = user_id,
                        CreatedOn = DateTime.Now,
                        Active = true,
                        FeeForServiceID = System.Guid.NewGuid().ToString(),
                        FeeForServiceNo = Controller_RunningNo.GetNewRunningCode("FFS_ClaimRequestNo", user_id),
                        LastAction = System.Guid.NewGuid().ToString()

                    };

                    // Queues the new header and carries its generated guid forward as
                    // claim_request_id, so the log call and the return value both use it.
                    db.EMR_FeeForServiceDrugClaims.InsertOnSubmit(information);
                    claim_request_id = information.FeeForServiceID;
                }
                else
                {
                    #region check authorize to update new data

                    if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(
                        AccessProgramCode, RequestID, "update"))
                    {
                        return "Error : You don't have permission to update this record.";
                    }

                    #endregion

                    // The lookup does not filter on Active, so an inactive header can still be
                    // found and updated.
                    information = db.EMR_FeeForServiceDrugClaims.Where(
                        c => c.FeeForServiceID == claim_request_id).FirstOrDefault();

                    if (information == null)
                        throw new Exception("System cannot find the record");
                }

                //get date string
                var culture_info = new CultureInfo("en-US");

                // The same format as the upload method applies here, and each field that fails to
                // parse is stored as DateTime.MinValue.
                var request_date = DateTime.Today;
                DateTime.TryParseExact(request_on, "yyyy/MM/dd hh:mm:ss tt",
                    culture_info, DateTimeStyles.None, out request_date);

                var start_date = DateTime.Today;
                DateTime.TryParseExact(from_date, "yyyy/MM/dd hh:mm:ss tt",
                    culture_info, DateTimeStyles.None, out start_date);

                var end_date = DateTime.Today;
                DateTime.TryParseExact(to_date, "yyyy/MM/dd hh:mm:ss tt",
                    culture_info, DateTimeStyles.None, out end_date);
                //update to fee for service drug claim

                information.ModifiedBy = user_id;
                information.ModifiedOn = DateTime.Now;
                information.LastAction = System.Guid.NewGuid().ToString();


                information.FeeForServiceOn = request_date;
                information.FromDate = start_date;
                information.ToDate = end_date;
                // The literal text "undefined" is stored as an empty remark.
                information.Remark = remark == "undefined" ? "" : remark;
                information.StationID = station_id;
                information.Status = status;
                // Convert.ToDecimal follows the current culture, gives 0 for null and throws on
                // text that is not numeric. That exception ends up in the catch below.
                information.TotalCost = Convert.ToDecimal(total_cost);

                // Must run before SubmitChanges, since the change set and the modified-member data
                // are cleared once changes are submitted.
                var claim = db.GetChangeSet().Updates.OfType<EMR_ClaimRequest>().FirstOrDefault();
                if (claim != null)
                {
                    if (!Controller_SystemLog.WirteUpdateLog(
                         db.EMR_ClaimRequests.GetModifiedMembers(claim).ToList(), claim_request_id, user_id))
                    {
                    }
                }

                db.SubmitChanges();

                // The create path and the update path both return the same "Success~id" shape.
                return "Success" + '~' + information.FeeForServiceID;
            }
            catch (Exception ex)
            {
                return "Error" + '~' + ex.Message;
            }
        }

        /// <summary>
        /// Method to get fee for service drug claim list as JSON
        /// </summary>
        /// <returns></returns>

        public static string GetAlFeeForServiceDrugClaimJSON(string RequestID, string from_date, string to_date,
            string search_date, string search_period)
        {
            #region check authorize view

            // Unlike the upload, a missing read right returns an error string here instead of
            // throwing.
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(
                AccessProgramCode, RequestID, "read"))
            {
                return "Error : You don't have permission to view this record.";
            }

            #endregion

            #region get variable value

            LINQ_EMRDataContext db = new LINQ_EMRDataContext();

            var culture_info = new CultureInfo("en-US");
            DateTime from_date_search = DateTime.Today;
            DateTime to_date_search = DateTime.Today;

            // This method expects dashed dates with no time, unlike the slash-and-time format used
            // elsewhere. A failed parse leaves MinValue.
            DateTime.TryParseExact(from_date, "yyyy-MM-dd",
                culture_info, DateTimeStyles.None, out from_date_search);
            DateTime.TryParseExact(to_date, "yyyy-MM-dd",
                culture_info, DateTimeStyles.None, out to_date_search);


            #endregion

            // When search_period is "true", the rows between the two dates inclusive are returned.
            // When it is "false", only rows on from_date are returned, and any other value matches
            // no rows at all. Results are ordered by claim number.
            var list = (from c in db.EMR_FeeForServiceDrugClaimViews
                        where c.Active == true
                        && ((search_period == "true" && c.FeeForServiceOn.Value.Date >= from_date_search.Date
                        && c.FeeForServiceOn.Value.Date <= to_date_search.Date)
                        ||
                        (search_period == "false" && c.FeeForServiceOn.Value.Date == from_date_search.Date))
                        orderby c.FeeForServiceNo
                        select new BRARETRO.Modules.EMR.LINQs.EMR_FeeForServiceDrugClaimView()
                        {
                            // Projects only the listed columns into fresh view objects, so any
                            // view column not assigned here keeps its default value.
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


            // Using a dynamic JArray lets each property set on a JObject become a JSON key of the
            // same name.
            dynamic json = new JArray();

            foreach (var row in list)
            {
                dynamic dynamic = new JObject();

                // The claim's FeeForServiceID is exposed under the key ClaimRequestID.
                dynamic.ClaimRequestID = row.FeeForServiceID;
                dynamic.FeeForServiceNo = row.FeeForServiceNo;
                dynamic.FeeForServiceOn = row.FeeForServiceOn;
                dynamic.FromDate = row.FromDate;
                dynamic.ToDate = row.ToDate;
                dynamic.TotalCost = row.TotalCost;
                dynamic.StationName = row.StationName;
                dynamic.Remark = row.Remark;
                dynamic.StationCode = row.StationCode;
                dynamic.ClinicType = row.ClinicTypeName;
                dynamic.Status = row.Status;
                dynamic.TownshipName = row.TownshipName;
                dynamic.CountryName = row.CountryName;
                dynamic.Address = row.Address;
                dynamic.CreatedByCode = row.CreatedByCode;

                //add to json array
                json.Add(dynamic);
            }

            // JToken.ToString writes indented JSON, and an empty result list gives "[]".
            return json.ToString();
        }

        #endregion
    }
}
