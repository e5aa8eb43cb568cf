/*
 * Serves material request (MR) records to the EMR inventory screens: listing, searching, reading,
 * saving and soft-deleting rows, with results returned as JSON text or "~"-separated status
 * strings. Most methods first call Controller_User_Access.CheckProgramAccess with the "MR" program
 * code and stop with an error text or null when access is refused. Reads go through the
 * INV_MRVIews view, while writes change INV_MR rows through a new LINQ_INVDataContext per call.
 * Listings are narrowed by the caller's stations from Controller_EMR_Station and by the caller's
 * role from IsSSBMedicalOfficer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data;
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using System.Data.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp;
using System.Globalization;

namespace BRARETRO.Modules.EMR.Controllers
{
    public class Controller_INV_MR
    {
        /// <summary>
        /// Culture used by SaveMR to parse the AM/PM designator of the incoming MR date.
        /// </summary>
        private static IFormatProvider enUS = new CultureInfo("en-US");
        /// <summary>
        /// Program code passed to every access check in this class except the one in
        /// GetAllMRDataJSON.
        /// </summary>
        private static string AccessProgramCode = "MR";

        /// <summary>
        /// Returns the role name itself or the text "false", so callers compare against the string
        /// rather than a bool; only an active user row matching UserID is read.
        /// </summary>
        public static string IsSSBMedicalOfficer(string UserID)
        {
            var db = new LINQ_MasterDataContext();
            var objuser = db.Sys_UserViews.Where(c => c.Active == true)
                               .Where(c => c.UserID == UserID).FirstOrDefault();
            if (objuser.RoleName == "SSB Medical Officer")
            {
                return "SSB Medical Officer";
            }
            else return "false";

        }
        /// <summary>
        /// Builds a JSON array of active MRs for the caller's stations: search_period "true" keeps
        /// MRDate within from_date..to_date inclusive, "false" keeps only the from_date day, and
        /// any other value matches no rows.
        /// </summary>
        public static string GetAllMRJSON(string RequestID, string from_date, string to_date, string search_period)
        {
            var objSystem = new BRARETRO.Modules.SYSTEM.LINQS.LINQ_SYSTEMDataContext();
            List<string> Location = Controller_EMR_Station.GetStation(RequestID);
            // The station list is fetched before the access check, so that lookup runs even for
            // callers who are then refused.
            if (!Controller_User_Access.CheckProgramAccess(Controller_INV_MR.AccessProgramCode, RequestID, "read")) return "Error : You don't have permission to view this record.";
            var db = new LINQ_INVDataContext();
            DateTime from_date_search = DateTime.Today;
            DateTime to_date_search = DateTime.Today;
            // Dates must be "yyyy-MM-dd"; when parsing fails, TryParseExact sets the out value to
            // DateTime.MinValue, not to the Today value assigned above.
            DateTime.TryParseExact(from_date, "yyyy-MM-dd", new CultureInfo("en-US"),
                                    DateTimeStyles.None, out from_date_search);
            DateTime.TryParseExact(to_date, "yyyy-MM-dd", new CultureInfo("en-US"),
                                    DateTimeStyles.None, out to_date_search);
            List<INV_MRVIew> data = new List<INV_MRVIew>();
            // Only SSB Medical Officers see MRs still in "New" status; everyone else gets the same
            // query with New rows excluded.
            if (IsSSBMedicalOfficer(RequestID) == "SSB Medical Officer")
            {
                // A first station of "SSBHO" lifts the station filter and returns every station's
                // MRs; otherwise StationID must be in the caller's list.
                data = db.INV_MRVIews.Where(c => ((search_period == "true" && c.MRDate.Value.Date >= from_date_search.Date && c.MRDate.Value.Date <= to_date_search.Date) || (search_period == "false" && c.MRDate.Value.Date == from_date_search.Date)) && c.Active == true && (Location[0] == "SSBHO" || Location.Contains(c.StationID))).ToList();
            }
            else
            {
                data = db.INV_MRVIews.Where(c => ((search_period == "true" && c.MRDate.Value.Date >= from_date_search.Date && c.MRDate.Value.Date <= to_date_search.Date) || (search_period == "false" && c.MRDate.Value.Date == from_date_search.Date)) && c.Active == true && c.MRStatus != "New" && (Location[0] == "SSBHO" || Location.Contains(c.StationID))).ToList();
            }
            dynamic arrsch = new JArray();
            foreach (var v in data)
            {
                dynamic trans = new JObject();
                trans.MRID = v.MRID;
                trans.MRNo = v.MRNo;
                trans.MRDate = v.MRDate;
                // Stored type codes become display names: "Reg" to Regular, "Supp" to
                // Supplementary, "Emr" to EMR, and any other code to an empty string.
                trans.MRType = (v.MRType == "Reg" ? "Regular" :
                    (v.MRType == "Supp" ? "Supplementary" : (v.MRType == "Emr" ? "EMR" : "")));
                trans.RequestByID = v.RequestByID;
                trans.RequestByUser = v.RequestByUser;
                trans.RequestToID = v.RequestToID;
                trans.RequestToUser = v.RequestToUser;
                trans.StationID = v.StationID;
                trans.StationName = v.StationName;
                trans.ApprovedBy = v.ApprovedBy;
                trans.SuperApprovedBy = v.SuperApprovedBy;
                trans.SuperApprovedByUser = v.SuperApprovedByUser;
                trans.AprrovedByUser = v.AprrovedByUser;
                trans.ApprovedRemark = v.ApprovedRemark;
                trans.CreatedByCode = v.CreatedByCode;
                // Leading spaces (four for New down to one for Partial Issued) place these
                // statuses ahead of all others in a plain ascending string sort, because a space
                // orders before letters; consumers comparing status text must trim it.
                if (v.MRStatus == "New") trans.MRStatus = "    " + v.MRStatus;
                else if (v.MRStatus == "Checked") trans.MRStatus = "   " + v.MRStatus;
                else if (v.MRStatus == "Requested") trans.MRStatus = "  " + v.MRStatus;
                else if (v.MRStatus == "Partial Issued") trans.MRStatus = " " + v.MRStatus;
                else trans.MRStatus = v.MRStatus;
                arrsch.Add(trans);
            }
            return arrsch.ToString();

        }

        /// <summary>
        /// Lists active MRs for the issuing side, gated by the "ISSUE" program code rather than
        /// "MR", with no date or station filter.
        /// </summary>
        public static string GetAllMRDataJSON(string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess("ISSUE", RequestID, "read")) return "Error : You don't have permission to view this record.";
            var db = new LINQ_INVDataContext();
            // Leaves out New, Requested, Issued and Rejected, so statuses such as Checked or
            // Partial Issued remain.
            var data = db.INV_MRVIews.Where(c => c.Active == true && c.MRStatus != "New" && c.MRStatus != "Requested"
                && c.MRStatus != "Issued" && c.MRStatus != "Rejected").ToList();
            dynamic arrsch = new JArray();
            foreach (var v in data)
            {
                dynamic trans = new JObject();
                trans.MRID = v.MRID;
                trans.MRNo = v.MRNo;
                trans.MRDate = v.MRDate;
                trans.MRType = (v.MRType == "Reg" ? "Regular" :
                    (v.MRType == "Supp" ? "Supplementary" : (v.MRType == "Emr" ? "EMR" : "")));
                trans.RequestByID = v.RequestByID;
                trans.RequestByUser = v.RequestByUser;
                trans.RequestToID = v.RequestToID;
                trans.RequestToUser = v.RequestToUser;
                trans.StationID = v.StationID;
                trans.StationName = v.StationName;
                trans.ApprovedBy = v.ApprovedBy;
                trans.SuperApprovedBy = v.SuperApprovedBy;
                trans.SuperApprovedByUser = v.SuperApprovedByUser;
                trans.AprrovedByUser = v.AprrovedByUser;
                trans.ApprovedRemark = v.ApprovedRemark;
                trans.CreatedByCode = v.CreatedByCode;
                // Status is returned unpadded here, unlike GetAllMRJSON.
                trans.MRStatus = v.MRStatus;
                arrsch.Add(trans);
            }
            return arrsch.ToString();

        }

        /// <summary>
        /// Returns null both when read access is refused and when no active MR has this ID, so
        /// callers cannot tell the two apart.
        /// </summary>
        public static INV_MRVIew GetMR(string mr_id, string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(Controller_INV_MR.AccessProgramCode, RequestID, "read")) return null;
            var db = new LINQ_INVDataContext();
            return db.INV_MRVIews.Where(c => c.MRID == mr_id && c.Active == true).FirstOrDefault();
        }

        /// <summary>
        /// Picks the first active station location whose clinic type name is "Ahlone Store"; null
        /// if none or if access is refused.
        /// </summary>
        public static EMR_StationLocationView GetAhloneStoreID(string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(Controller_INV_MR.AccessProgramCode, RequestID, "read")) return null;
            var db = new LINQ_EMRDataContext();
            return db.EMR_StationLocationViews.Where(c => c.Active == true && c.ClinicTypeName == "Ahlone Store").FirstOrDefault();
        }

        /// <summary>
        /// Soft delete: the row stays in the table with Active set to false, which hides it from
        /// every query here that filters on Active.
        /// </summary>
        public static string DeleteMR(string mr_id, string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(Controller_INV_MR.AccessProgramCode, RequestID, "delete")) return "Error : You don't have permission to delete this record";
            var db = new LINQ_INVDataContext();

            try
            {

                INV_MR re = new INV_MR();
                re = db.INV_MRs.Where(c => c.MRID == mr_id && c.Active == true).FirstOrDefault();
                if (re == null)
                {
                    // Only active rows are found, so deleting the same MR twice returns this error
                    // the second time.
                    return "Error~We can't find";
                }
                re.Active = false;
                re.ModifiedOn = DateTime.Now;
                re.ModifiedBy = RequestID;
                // A fresh GUID in LastAction marks that the row changed.
                re.LastAction = Guid.NewGuid().ToString();

                db.SubmitChanges(ConflictMode.ContinueOnConflict);
                return "Success~";

            }
            catch (Exception ex)
            {
                // Results use "Success~" or "Error~message", split on "~" by callers.
                return "Error~" + ex.Message;
            }
        }
        /// <summary>
        /// Maps a station to its clinic type ID via the first matching EMR_StationUserViews row;
        /// returns null when none match, and performs no access check.
        /// </summary>
        public static string GetClinicTypeByLocation(string location)
        {
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            string data = db.EMR_StationUserViews.Where(c => c.StationID == location).Select(c => c.ClinicTypeID).FirstOrDefault();
            return data;
        }

        /// <summary>
        /// Inserts a new MR when mr_id is null or empty, otherwise updates the row with that ID,
        /// then returns "Success~MRID~MRNo" or "Error~message".
        /// </summary>
        public static string SaveMR(string mr_id, string mr_date, string mr_type, string requestby_user, string requestto_user,
            string location,string approvedby_user, string superApprovedby_user, string status, string remark, string stsremark, string RequestID)
        {
            try
            {
                var locationtype = GetClinicTypeByLocation(location);
                // For one specific clinic type, any type other than "Reg" is refused with a
                // localized message before any access check or database write; that message lacks
                // the "Success~" and "Error~" prefixes.
                if (locationtype == "3bbfa567-865c-44c9-b491-1a462ed535aa" && mr_type != "Reg")
                {
                    return "ဌာနကြီးဆေးခန်းဖြစ်သောကြောင့် Regular ဖြင့်သာ တောင်းခွင့်ရှိပါသည်။";
                }
                var db = new LINQ_INVDataContext();
                INV_MR obj = new INV_MR();
                if (mr_id == "" || mr_id == null)
                {
                    // Error texts from the access checks start with a space, so they do not begin
                    // with "Error~".
                    if (!Controller_User_Access.CheckProgramAccess(Controller_INV_MR.AccessProgramCode, RequestID, "create")) return " Error : You don't have permission to create record";

                    // A new MR gets fresh GUIDs for MRID and LastAction and its number from
                    // Controller_RunningNo for the "INV_MR" sequence.
                    obj = new INV_MR
                    {
                        CreatedBy = RequestID,
                        CreatedOn = DateTime.Now,
                        Active = true,
                        MRID = Guid.NewGuid().ToString(),
                        LastAction = Guid.NewGuid().ToString(),
                        MRNo = Controller_RunningNo.GetNewRunningCode("INV_MR", RequestID)
                    };

                    db.INV_MRs.InsertOnSubmit(obj);

                    // mr_id is reassigned so the update log below uses the new ID.
                    mr_id = obj.MRID;
                }

                else
                {

                    if (!Controller_User_Access.CheckProgramAccess(Controller_INV_MR.AccessProgramCode, RequestID, "update")) return " Error : You don't have permission to update this record";
                    // The update lookup does not filter on Active, so a soft-deleted MR can still
                    // be edited and saved here.
                    obj = db.INV_MRs.Where(c => c.MRID == mr_id).FirstOrDefault();
                    if (obj == null) throw new Exception("System cannot find the record");
                }
                obj.ModifiedBy = RequestID;
                obj.ModifiedOn = DateTime.Now;
                obj.LastAction = Guid.NewGuid().ToString();
                DateTime transdate = DateTime.Today;
                // Expects a 12-hour time with AM/PM in en-US format; a failed parse yields
                // DateTime.MinValue, whose year 1 triggers the fallback below.
                DateTime.TryParseExact(mr_date, "yyyy/MM/dd hh:mm:ss tt", enUS, DateTimeStyles.None, out transdate);
                // Any date before year 2000, including a failed parse, is replaced with the
                // current date and time.
                if (transdate.Year < 2000) transdate = DateTime.Now;
                obj.MRDate = transdate;
                obj.MRType = mr_type;
                obj.RequestByID = requestby_user;
                obj.RequestToID = requestto_user;
                obj.ApprovedBy = approvedby_user;
                obj.SuperApprovedBy = superApprovedby_user;
                obj.StationID = location;
                obj.ApprovedRemark = remark;
                obj.MRStatus = status;
                obj.StatusRemark = stsremark;
                // The change set holds an update only when an existing row actually had field
                // values changed; inserts never appear here, so new MRs are not logged.
                var rdcust = db.GetChangeSet().Updates.OfType<INV_MR>().FirstOrDefault();
                if (rdcust != null)
                {

                    // The modified-member list must be read before SubmitChanges, which clears it;
                    // the log result is not acted on.
                    if (!Controller_SystemLog.WirteUpdateLog(db.INV_MRs.GetModifiedMembers(rdcust).ToList<System.Data.Linq.ModifiedMemberInfo>(), mr_id, RequestID))
                    {
                    }
                }

                db.SubmitChanges();
                return "Success~" + obj.MRID + "~" + obj.MRNo;

            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }

        /// <summary>
        /// Searches active MR numbers containing search_text and returns "1~MRID" only for exactly
        /// one match.
        /// </summary>
        public static string do_single_search(string search_text, string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(Controller_INV_MR.AccessProgramCode, RequestID, "read")) return " Error : You don't have permission to view this record";
            LINQ_INVDataContext db = new LINQ_INVDataContext();
            List<string> data = db.INV_MRVIews
                             .Where(c => c.MRNo.Contains(search_text) && c.Active == true)
                             .Select(c => c.MRID).ToList();

            if (data.Count == 1)
            {
                return "1~" + data[0];
            }

            // Zero or several matches give "0~Found N record(s).", with N formatted using the
            // current culture's thousands separator.
            return string.Format("0~Found {0} record(s).", data.Count.ToString("N0"));
        }
    }
}
