/*
 * Creates or updates capitation OG OPD claim requests and lab claim requests, one record per call,
 * through a LINQ to SQL data context. Both methods take the same path: an empty or null ID means
 * create and needs "create" access, and any other ID loads the existing row and needs "update"
 * access. The shared fields are then filled from string inputs. For updates only, the changed
 * columns are passed to the update log before the changes are submitted. Callers get a string that
 * starts with "Success~" and the record ID, or with "Error".
 */
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using System;
using System.Data.Linq;
using System.Globalization;
using System.Linq;
using System.Web;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMR_ClaimRequest
    {
        /// <summary>
        /// Saves one capitation OG OPD claim request and returns "Success~" plus its CapOGOPDID. A
        /// permission failure returns "Error : ..." with a space and colon, while any thrown
        /// exception returns "Error~" plus the message, so callers that split on "~" must handle
        /// both forms.
        /// </summary>
        public static string SaveCapOGOPDClaimRequest(string claim_request_id, string user_id,  string request_on, string station_id, string remark, string from_date, string to_date,string status, string total_cost, string acc_holder, string acc_no,string RequestID)
        {
            try
            {
                BRARETRO.Modules.EMR.LINQs.LINQ_EMRDataContext db = new BRARETRO.Modules.EMR.LINQs.LINQ_EMRDataContext();
                BRARETRO.Modules.EMR.LINQs.EMR_Capitation_OG_OPD obj = new BRARETRO.Modules.EMR.LINQs.EMR_Capitation_OG_OPD();
                // Null or empty means a new record, and only then is a running number drawn from
                // the "Cap_OG_OPD_ClaimRequestNo" sequence.
                if (claim_request_id == "" || claim_request_id == null)
                {
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create"))
                    {
                        return "Error : You don't have permission to create this record.";
                    }
                    obj = new BRARETRO.Modules.EMR.LINQs.EMR_Capitation_OG_OPD()
                    {
                        CreatedBy = user_id,
                        CreatedOn = DateTime.Now,
                        Active = true,
                        CapOGOPDID = Guid.NewGuid().ToString(),
                        CapOGOPDNo = Controller_RunningNo.GetNewRunningCode("Cap_OG_OPD_ClaimRequestNo", user_id),
                        LastAction = Guid.NewGuid().ToString()
                    };
                    db.EMR_Capitation_OG_OPDs.InsertOnSubmit(obj);
                    // The new ID is put back into claim_request_id so later code uses the same key
                    // on both paths.
                    claim_request_id = obj.CapOGOPDID;
                }
                else
                {
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update"))
                    {
                        return "Error : You don't have permission to update this record.";
                    }
                    // An unknown ID throws here, and the catch turns it into "Error~System cannot
                    // find the record" without saving anything.
                    obj = db.EMR_Capitation_OG_OPDs.Where(c => c.CapOGOPDID == claim_request_id).FirstOrDefault() ?? throw new Exception("System cannot find the record");
                }
                CultureInfo ci = new CultureInfo("en-US");
                obj.ModifiedBy = user_id;
                obj.ModifiedOn = DateTime.Now;
                // Every save stamps a fresh GUID in LastAction, replacing the one set at creation.
                obj.LastAction = Guid.NewGuid().ToString();
                // Each date must match the en-US 12-hour pattern with an AM/PM designator, so a
                // 24-hour time such as "14:30:00" fails to parse and the value silently becomes
                // today at midnight.
                DateTime request_date = DateTime.Today; if (!DateTime.TryParseExact(request_on, "yyyy/MM/dd hh:mm:ss tt", ci, DateTimeStyles.None, out request_date)) request_date = DateTime.Today;
                DateTime from = DateTime.Today; if (!DateTime.TryParseExact(from_date, "yyyy/MM/dd hh:mm:ss tt", ci, DateTimeStyles.None, out from)) from = DateTime.Today;
                DateTime to = DateTime.Today; if (!DateTime.TryParseExact(to_date, "yyyy/MM/dd hh:mm:ss tt", ci, DateTimeStyles.None, out to)) to = DateTime.Today;
                obj.CapOGOPDClaimOn = request_date;
                obj.FromDate = from;
                obj.ToDate = to;
                // The literal text "undefined" is stored as an empty remark.
                obj.Remark = remark == "undefined" ? "" : remark;
                obj.StationID = station_id;
                obj.Status = status;
                // A null total_cost becomes 0. Text that is not a number throws a FormatException,
                // which the catch returns before SubmitChanges, so nothing is written.
                obj.TotalCost = Convert.ToDecimal(total_cost);
                
                // A newly inserted record appears in the change set's Inserts, not its Updates, so
                // this finds an entity only on the update path and creates are never logged here.
                EMR_Capitation_OG_OPD mhu_bill_entry = db.GetChangeSet().Updates.OfType<EMR_Capitation_OG_OPD>().FirstOrDefault();
                if (mhu_bill_entry != null)
                {
                    // This runs before SubmitChanges because GetModifiedMembers reports original
                    // and current values only while the changes are still pending.
                    if (Controller_SystemLog.WirteUpdateLog(db.EMR_Capitation_OG_OPDs.GetModifiedMembers(mhu_bill_entry).ToList(), claim_request_id, user_id))
                    { }
                }
                db.SubmitChanges();
                return "Success~" + obj.CapOGOPDID;
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }

        /// <summary>
        /// Saves one lab claim request the same way as the capitation method and returns "Success~"
        /// plus its LabClaimID. It uses the "LabClaimRequestNo" running-number sequence and stores
        /// the request date in LabClaimOn.
        /// </summary>
        public static string SaveLabClaimRequest(string claim_request_id, string user_id,  string request_on, string station_id, string remark, string from_date, string to_date,string status, string total_cost,string RequestID)
        {
            try
            {
                BRARETRO.Modules.EMR.LINQs.LINQ_EMRDataContext db = new BRARETRO.Modules.EMR.LINQs.LINQ_EMRDataContext();
                BRARETRO.Modules.EMR.LINQs.EMR_LabClaim obj = new BRARETRO.Modules.EMR.LINQs.EMR_LabClaim();
                // Null or empty means create, and only then is a running number drawn.
                if (claim_request_id == "" || claim_request_id == null)
                {
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create"))
                    {
                        return "Error : You don't have permission to create this record.";
                    }
                    obj = new BRARETRO.Modules.EMR.LINQs.EMR_LabClaim()
                    {
                        CreatedBy = user_id,
                        CreatedOn = DateTime.Now,
                        Active = true,
                        LabClaimID = Guid.NewGuid().ToString(),
                        LabClaimNo = Controller_RunningNo.GetNewRunningCode("LabClaimRequestNo", user_id),
                        LastAction = Guid.NewGuid().ToString()
                    };
                    db.EMR_LabClaims.InsertOnSubmit(obj);
                    claim_request_id = obj.LabClaimID;
                }
                else
                {
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update"))
                    {
                        return "Error : You don't have permission to update this record.";
                    }
                    // A missing LabClaimID throws, which becomes "Error~System cannot find the
                    // record".
                    obj = db.EMR_LabClaims.Where(c => c.LabClaimID == claim_request_id).FirstOrDefault() ?? throw new Exception("System cannot find the record");
                }
                CultureInfo ci = new CultureInfo("en-US");
                obj.ModifiedBy = user_id;
                obj.ModifiedOn = DateTime.Now;
                obj.LastAction = Guid.NewGuid().ToString();
                // Unparseable or mismatched date strings fall back to today instead of failing the
                // save.
                DateTime request_date = DateTime.Today; if (!DateTime.TryParseExact(request_on, "yyyy/MM/dd hh:mm:ss tt", ci, DateTimeStyles.None, out request_date)) request_date = DateTime.Today;
                DateTime from = DateTime.Today; if (!DateTime.TryParseExact(from_date, "yyyy/MM/dd hh:mm:ss tt", ci, DateTimeStyles.None, out from)) from = DateTime.Today;
                DateTime to = DateTime.Today; if (!DateTime.TryParseExact(to_date, "yyyy/MM/dd hh:mm:ss tt", ci, DateTimeStyles.None, out to)) to = DateTime.Today;
                obj.LabClaimOn = request_date;
                obj.FromDate = from;
                obj.ToDate = to;
                obj.Remark = remark == "undefined" ? "" : remark;
                obj.StationID = station_id;
                obj.Status = status;
                // An invalid cost string throws before any change is submitted.
                obj.TotalCost = Convert.ToDecimal(total_cost);
                // This is found only when an existing lab claim was loaded and changed; a new
                // claim sits in Inserts.
                EMR_LabClaim mhu_bill_entry = db.GetChangeSet().Updates.OfType<EMR_LabClaim>().FirstOrDefault();
                if (mhu_bill_entry != null)
                {
                    if (Controller_SystemLog.WirteUpdateLog(db.EMR_LabClaims.GetModifiedMembers(mhu_bill_entry).ToList(), claim_request_id, user_id))
                    { }
                }
                // One SubmitChanges call writes the insert or update for the record in a single
                // step.
                db.SubmitChanges();
                return "Success~" + obj.LabClaimID;
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }
    }
}
