/*
 * Saves claim-request header rows through LINQ to SQL, using six methods over five tables. Each
 * method creates a row when the incoming id is null or empty and otherwise updates the row with
 * that id. Every method runs the same steps: check create or update access for AccessProgramCode
 * and RequestID, build or load the entity, stamp the audit fields, parse three dates in a fixed
 * en-US pattern, copy the other fields, write a field-level update log for a changed existing row,
 * then submit. Each call uses its own new data context, so calls share only the database and
 * whatever the access, running-number and log helpers keep. Results go back as strings: "Success~"
 * and the record id (for SaveOPDClaimRequest, also the number), or error text.
 */
using System;
using System.Data.Linq;
using System.Linq;
using System.Web.UI.WebControls;
using System.Globalization;
using BRARETRO.Modules.EMR.LINQs;
using BRARETRO.Controllers;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMR_ClaimRequest
    {
        /// <summary>
        /// Saves a capitation claim request and returns "Success~" plus its ClaimRequestID, or
        /// "Error~" plus the exception message. A permission denial instead returns text that
        /// begins "Error : ", without the '~' separator. Every input arrives as a string, so the
        /// dates and the amount are parsed here. A blank claim_request_id means create, and any
        /// other value means update.
        /// </summary>
        public static string SaveClaimRequest(string claim_request_id, string user_id, string request_on, string station_id, string acc_holder, string acc_no, string remark, 
            string from_date, string to_date, string status, string total_cost,string RequestID)
        {
            try
            {
                // A fresh context per call means its change tracker holds only this request's
                // entity, which the change-set lookup below depends on.
                LINQ_EMRDataContext db = new LINQ_EMRDataContext();
                // This placeholder is replaced in both branches before any field is set.
                EMR_ClaimRequest obj_insert = new EMR_ClaimRequest();

                // This works like string.IsNullOrEmpty. An id made only of spaces takes the update
                // path, finds no row and ends as "Error~System cannot find the record".
                if (claim_request_id == "" || claim_request_id == null)
                {
                    // Create rights are checked before GetNewRunningCode is reached, so a denied
                    // caller never triggers a number request.
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create"))
                    {
                        return "Error : You don't have permission to create this record.";
                    }
                    // A new row gets a GUID string as its key and a number from the
                    // "Capitation_ClaimRequestNo" counter. Both are set only here, so later
                    // updates keep the original id and number.
                    obj_insert = new EMR_ClaimRequest
                    {
                        CreatedBy = user_id,
                        CreatedOn = DateTime.Now,
                        Active = true,
                        ClaimRequestID = Guid.NewGuid().ToString(),
                        ClaimRequestNo = Controller_RunningNo.GetNewRunningCode("Capitation_ClaimRequestNo", user_id),
                        LastAction = Guid.NewGuid().ToString(),                        
                    };

                    // InsertOnSubmit only queues the row. Nothing reaches the database until
                    // SubmitChanges.
                    db.EMR_ClaimRequests.InsertOnSubmit(obj_insert);
                    // From here on, the id names the new row, so later code can use one variable
                    // on both paths.
                    claim_request_id = obj_insert.ClaimRequestID;

                }
                else
                {
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update"))
                    {
                        return "Error : You don't have permission to update this record.";
                    }
                    // Loading through db attaches the entity to the change tracker, so each
                    // property assignment below is recorded against the stored values.
                    obj_insert = db.EMR_ClaimRequests.Where(c => c.ClaimRequestID == claim_request_id).FirstOrDefault();
                    // The exception is thrown inside the try, so the caller gets "Error~System
                    // cannot find the record" instead of an exception.
                    if (obj_insert == null) throw new System.ArgumentException("System cannot find the record");
                }


                // en-US fixes the AM and PM designators, so parsing does not depend on the server
                // culture.
                var culture = new CultureInfo("en-US");
                // The audit fields are written on both paths, so a new row starts with ModifiedBy
                // and ModifiedOn equal to its creator and its creation time.
                obj_insert.ModifiedBy = user_id;
                obj_insert.ModifiedOn = DateTime.Now;
                // Every save gets a new LastAction GUID. On create, this replaces the one set in
                // the initializer.
                obj_insert.LastAction = Guid.NewGuid().ToString();

                DateTime dt1 = DateTime.Today;
                // The pattern is a four-digit year, then month and day separated by slashes, then
                // 12-hour time with seconds and AM or PM; "02:30:00 PM" gives 14:30. On a
                // mismatch, TryParseExact sets the out value to DateTime.MinValue, which replaces
                // the DateTime.Today start value, so text in any other layout is stored as
                // DateTime.MinValue.
                DateTime.TryParseExact(request_on, "yyyy/MM/dd hh:mm:ss tt", culture, DateTimeStyles.None, out dt1);
                DateTime dt2 = DateTime.Today;
                DateTime.TryParseExact(from_date, "yyyy/MM/dd hh:mm:ss tt", culture, DateTimeStyles.None, out dt2);
                DateTime dt3 = DateTime.Today;
                DateTime.TryParseExact(to_date, "yyyy/MM/dd hh:mm:ss tt", culture, DateTimeStyles.None, out dt3);
               
                obj_insert.ClaimRequestOn = dt1;
                obj_insert.FromDate = dt2;
                obj_insert.ToDate = dt3;
                // Only the exact text "undefined" becomes an empty remark. Null and every other
                // value are stored unchanged.
                obj_insert.Remark = remark == "undefined" ? "" : remark;
                obj_insert.StationID = station_id;
                obj_insert.AccountHolder = acc_holder;
                obj_insert.AccountNo = acc_no;              
                obj_insert.Status = status;
                // Convert.ToDecimal uses the current culture. "1250.50" gives 1250.50 where '.' is
                // the decimal separator, and null gives 0. Non-numeric text throws
                // FormatException, which the catch turns into "Error~" plus the message.
                obj_insert.TotalCost = Convert.ToDecimal(total_cost);

                // ModifiedOn and LastAction always get new values, so a loaded row always shows up
                // in Updates. A new row is listed under Inserts instead, so this is null on create
                // and no update log is written.
                var updated_record = db.GetChangeSet().Updates.OfType<EMR_ClaimRequest>().FirstOrDefault();
                if (updated_record != null)
                {
                    // GetModifiedMembers must run before SubmitChanges, because after a submit the
                    // tracker takes the new values as original and reports no changed members.
                    if (!Controller_SystemLog.WirteUpdateLog(db.EMR_ClaimRequests.GetModifiedMembers(updated_record).ToList(), claim_request_id, user_id))
                    {
                    }
                }

                // The queued insert or update is sent here. Any failure, including a conflict, is
                // returned as "Error~" text by the catch.
                db.SubmitChanges();

                // ClaimRequestID is set on both paths, so the caller gets the key of the row just
                // saved.
                return "Success~" + obj_insert.ClaimRequestID;
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }

        /// <summary>
        /// This follows the same flow as SaveClaimRequest for fee-for-service drug claims, keyed by
        /// FeeForServiceID. Note the different parameter order: station_id and remark come before
        /// the dates, and acc_holder and acc_no come after total_cost.
        /// </summary>
        public static string SaveFFSDrugClaimRequest(string ffs_claim_request_id, string user_id, string request_on, string station_id, string remark, string from_date, string to_date, string status, string total_cost, string acc_holder, string acc_no, string RequestID)
        {
            try
            {
                LINQ_EMRDataContext db = new LINQ_EMRDataContext();
                EMR_FeeForServiceDrugClaim obj_insert = new EMR_FeeForServiceDrugClaim();

                if (ffs_claim_request_id == "" || ffs_claim_request_id == null)
                {
                    // The create check runs before GetNewRunningCode, so a denied caller never
                    // triggers a number request.
                    if(!Controller_User_Access.CheckProgramAccess(AccessProgramCode,RequestID,"create"))
                    {
                        return "Error : You don't have permission to create this record.";
                    }

                    // A new drug claim gets its number from the "FFS_DR_ClaimRequestNo" counter.
                    // An update keeps the stored number.
                    obj_insert = new EMR_FeeForServiceDrugClaim
                    {
                        CreatedBy = user_id,
                        CreatedOn = DateTime.Now,
                        Active = true,
                        FeeForServiceID = Guid.NewGuid().ToString(),
                        FeeForServiceNo = Controller_RunningNo.GetNewRunningCode("FFS_DR_ClaimRequestNo", user_id),
                        LastAction = Guid.NewGuid().ToString(),
                    };

                    db.EMR_FeeForServiceDrugClaims.InsertOnSubmit(obj_insert);
                    ffs_claim_request_id = obj_insert.FeeForServiceID;

                }
                else
                {
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update"))
                    {
                        return "Error : You don't have permission to update this record.";
                    }

                    // The update path looks up the row by FeeForServiceID. A missing id ends as
                    // "Error~System cannot find the record" through the catch.
                    obj_insert = db.EMR_FeeForServiceDrugClaims.Where(c => c.FeeForServiceID == ffs_claim_request_id).FirstOrDefault();
                    if (obj_insert == null) throw new System.ArgumentException("System cannot find the record");
                }


                var culture = new CultureInfo("en-US");
                obj_insert.ModifiedBy = user_id;
                obj_insert.ModifiedOn = DateTime.Now;
                obj_insert.LastAction = Guid.NewGuid().ToString();

                DateTime dt1 = DateTime.Today;
                // Text that does not match the pattern leaves DateTime.MinValue here, not
                // DateTime.Today.
                DateTime.TryParseExact(request_on, "yyyy/MM/dd hh:mm:ss tt", culture, DateTimeStyles.None, out dt1);
                DateTime dt2 = DateTime.Today;
                DateTime.TryParseExact(from_date, "yyyy/MM/dd hh:mm:ss tt", culture, DateTimeStyles.None, out dt2);
                DateTime dt3 = DateTime.Today;
                DateTime.TryParseExact(to_date, "yyyy/MM/dd hh:mm:ss tt", culture, DateTimeStyles.None, out dt3);

               
                obj_insert.FeeForServiceOn = dt1;
                obj_insert.FromDate = dt2;
                obj_insert.ToDate = dt3;
                obj_insert.Remark = remark == "undefined" ? "" : remark;
                obj_insert.StationID = station_id;
                obj_insert.Status = status;
                // A non-numeric total_cost throws at this point, before anything is submitted, so
                // no row is inserted or changed.
                obj_insert.TotalCost = Convert.ToDecimal(total_cost);
                obj_insert.AccountHolder = acc_holder;
                obj_insert.AccountNo = acc_no;              

                // On update, the loaded row is always listed here because ModifiedOn and
                // LastAction change. A new row sits in Inserts, so creates write no log.
                var updated_record = db.GetChangeSet().Updates.OfType<EMR_FeeForServiceDrugClaim>().FirstOrDefault();
                if (updated_record != null)
                {
                    if (!Controller_SystemLog.WirteUpdateLog(db.EMR_FeeForServiceDrugClaims.GetModifiedMembers(updated_record).ToList(), ffs_claim_request_id, user_id))
                    {
                    }
                }

                // This is the only database write in the method. The log call above runs while the
                // changes are still pending.
                db.SubmitChanges();

                // The result holds only the FeeForServiceID.
                return "Success~" + obj_insert.FeeForServiceID;
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }

        /// <summary>
        /// This follows the same flow for mobile medical unit claims, keyed by MMU_ClaimRequestID.
        /// The parameter order matches SaveFFSDrugClaimRequest.
        /// </summary>
        public static string SaveMMUClaimRequest(string mmu_claim_request_id, string user_id, string request_on, string station_id, string remark, string from_date, string to_date, string status, string total_cost, string acc_holder, string acc_no, string RequestID)
        {
            try
            {
                LINQ_EMRDataContext db = new LINQ_EMRDataContext();
                EMR_MMU_ClaimRequest obj_insert = new EMR_MMU_ClaimRequest();

                if (mmu_claim_request_id == "" || mmu_claim_request_id == null)
                {

                    // The access check comes first, so a denied create reaches neither the counter
                    // nor the data context's insert queue.
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create"))
                    {
                        return "Error : You don't have permission to create this record.";
                    }

                    // A new row is numbered from the "MMU_ClaimRequestNo" counter. The id and
                    // number are fixed at creation and never reassigned on update.
                    obj_insert = new EMR_MMU_ClaimRequest
                    {
                        CreatedBy = user_id,
                        CreatedOn = DateTime.Now,
                        Active = true,
                        MMU_ClaimRequestID = Guid.NewGuid().ToString(),
                        MMU_ClaimRequestNo = Controller_RunningNo.GetNewRunningCode("MMU_ClaimRequestNo", user_id),
                        LastAction = Guid.NewGuid().ToString(),
                    };

                    db.EMR_MMU_ClaimRequests.InsertOnSubmit(obj_insert);
                    mmu_claim_request_id = obj_insert.MMU_ClaimRequestID;

                }
                else
                {
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update"))
                    {
                        return "Error : You don't have permission to update this record.";
                    }

                    // If the id matches no row, the result becomes "Error~System cannot find the
                    // record".
                    obj_insert = db.EMR_MMU_ClaimRequests.Where(c => c.MMU_ClaimRequestID == mmu_claim_request_id).FirstOrDefault();
                    if (obj_insert == null) throw new System.ArgumentException("System cannot find the record");
                }


                var culture = new CultureInfo("en-US");
                obj_insert.ModifiedBy = user_id;
                obj_insert.ModifiedOn = DateTime.Now;
                obj_insert.LastAction = Guid.NewGuid().ToString();

                DateTime dt1 = DateTime.Today;
                // A mismatched date string is stored as DateTime.MinValue, as in the other
                // methods.
                DateTime.TryParseExact(request_on, "yyyy/MM/dd hh:mm:ss tt", culture, DateTimeStyles.None, out dt1);
                DateTime dt2 = DateTime.Today;
                DateTime.TryParseExact(from_date, "yyyy/MM/dd hh:mm:ss tt", culture, DateTimeStyles.None, out dt2);
                DateTime dt3 = DateTime.Today;
                DateTime.TryParseExact(to_date, "yyyy/MM/dd hh:mm:ss tt", culture, DateTimeStyles.None, out dt3);

                // For this table, the request date goes into RequestOn rather than a
                // ClaimRequestOn or FeeForServiceOn column.
                obj_insert.RequestOn = dt1;
                obj_insert.FromDate = dt2;
                obj_insert.ToDate = dt3;
                obj_insert.Remark = remark == "undefined" ? "" : remark;
                obj_insert.StationID = station_id;                
                obj_insert.Status = status;
                obj_insert.TotalCost = Convert.ToDecimal(total_cost);
                obj_insert.AccountHolder = acc_holder;
                obj_insert.AccountNo = acc_no;
              

                // On the update path, this always finds the loaded row. On create it is null,
                // because the new row is an insert.
                var updated_record = db.GetChangeSet().Updates.OfType<EMR_MMU_ClaimRequest>().FirstOrDefault();
                if (updated_record != null)
                {
                    // The log entry is recorded under the MMU claim id, and user_id is passed
                    // along.
                    if (!Controller_SystemLog.WirteUpdateLog(db.EMR_MMU_ClaimRequests.GetModifiedMembers(updated_record).ToList(), mmu_claim_request_id, user_id))
                    {
                    }
                }

                db.SubmitChanges();

                // The result holds only the MMU_ClaimRequestID.
                return "Success~" + obj_insert.MMU_ClaimRequestID;
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }

        /// <summary>
        /// Saves fee-for-service OPD claims in EMR_FeeForService_OPDs. SaveOPDClaimRequest writes
        /// to the same table, and the two differ only in their counter key and their return text.
        /// </summary>
        public static string SaveFFSOPDClaimRequest(string ffs_opd_claim_request_id, string user_id, string request_on, string station_id, string remark, string from_date, string to_date, string status, string total_cost, string acc_holder, string acc_no, string RequestID)
        {
            try
            {
                LINQ_EMRDataContext db = new LINQ_EMRDataContext();
                EMR_FeeForService_OPD obj_insert = new EMR_FeeForService_OPD();

                if (ffs_opd_claim_request_id == "" || ffs_opd_claim_request_id == null)
                {
                    // A denied create returns before GetNewRunningCode is called.
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create"))
                    {
                        return "Error : You don't have permission to create this record.";
                    }

                    // New rows are numbered from "FFS_OPD_ClaimRequestNo", while
                    // SaveOPDClaimRequest numbers rows in the same table from
                    // "OPD_ClaimRequestNo". An update through either method keeps whatever number
                    // the row already has.
                    obj_insert = new EMR_FeeForService_OPD
                    {
                        CreatedBy = user_id,
                        CreatedOn = DateTime.Now,
                        Active = true,
                        FeeForServiceID = Guid.NewGuid().ToString(),
                        FeeForServiceNo = Controller_RunningNo.GetNewRunningCode("FFS_OPD_ClaimRequestNo", user_id),
                        LastAction = Guid.NewGuid().ToString(),
                    };

                    db.EMR_FeeForService_OPDs.InsertOnSubmit(obj_insert);
                    ffs_opd_claim_request_id = obj_insert.FeeForServiceID;

                }
                else
                {
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update"))
                    {
                        return "Error : You don't have permission to update this record.";
                    }

                    // The lookup searches the whole shared table, so it also finds rows created by
                    // SaveOPDClaimRequest.
                    obj_insert = db.EMR_FeeForService_OPDs.Where(c => c.FeeForServiceID == ffs_opd_claim_request_id).FirstOrDefault();
                    if (obj_insert == null) throw new System.ArgumentException("System cannot find the record");
                }


                var culture = new CultureInfo("en-US");
                obj_insert.ModifiedBy = user_id;
                obj_insert.ModifiedOn = DateTime.Now;
                obj_insert.LastAction = Guid.NewGuid().ToString();

                DateTime dt1 = DateTime.Today;
                // Same en-US parsing: input that does not match becomes DateTime.MinValue.
                DateTime.TryParseExact(request_on, "yyyy/MM/dd hh:mm:ss tt", culture, DateTimeStyles.None, out dt1);
                DateTime dt2 = DateTime.Today;
                DateTime.TryParseExact(from_date, "yyyy/MM/dd hh:mm:ss tt", culture, DateTimeStyles.None, out dt2);
                DateTime dt3 = DateTime.Today;
                DateTime.TryParseExact(to_date, "yyyy/MM/dd hh:mm:ss tt", culture, DateTimeStyles.None, out dt3);

                obj_insert.FeeForServiceOn = dt1;
                obj_insert.FromDate = dt2;
                obj_insert.ToDate = dt3;
                obj_insert.Remark = remark == "undefined" ? "" : remark;
                obj_insert.StationID = station_id;
                obj_insert.Status = status;
                obj_insert.TotalCost = Convert.ToDecimal(total_cost);
                obj_insert.AccountHolder = acc_holder;
                obj_insert.AccountNo = acc_no;


                // A loaded row is always listed in Updates because its audit fields change.
                // Creates skip the log.
                var updated_record = db.GetChangeSet().Updates.OfType<EMR_FeeForService_OPD>().FirstOrDefault();
                if (updated_record != null)
                {
                    if (!Controller_SystemLog.WirteUpdateLog(db.EMR_FeeForService_OPDs.GetModifiedMembers(updated_record).ToList(), ffs_opd_claim_request_id, user_id))
                    {
                    }
                }

                db.SubmitChanges();

                // The result holds only the id, unlike SaveOPDClaimRequest, which also returns the
                // number.
                return "Success~" + obj_insert.FeeForServiceID;
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }

        /// <summary>
        /// Saves OPD claims into the same EMR_FeeForService_OPDs table as SaveFFSOPDClaimRequest,
        /// using its own number counter and a richer success result.
        /// </summary>
        public static string SaveOPDClaimRequest(string claim_request_id, string user_id, string request_on, string station_id, string remark, string from_date, string to_date, string status, string total_cost, string acc_holder, string acc_no, string RequestID)
        {
            try
            {
                LINQ_EMRDataContext db = new LINQ_EMRDataContext();
                EMR_FeeForService_OPD obj_insert = new EMR_FeeForService_OPD();

                if (claim_request_id == "" || claim_request_id == null)
                {

                    // The access check comes before the counter call, so a denial draws no number.
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create"))
                    {
                        return "Error : You don't have permission to create this record.";
                    }

                    // New rows are numbered from "OPD_ClaimRequestNo". For example, two creates,
                    // one through each OPD method, produce rows in one table whose numbers come
                    // from different counters.
                    obj_insert = new EMR_FeeForService_OPD
                    {
                        CreatedBy = user_id,
                        CreatedOn = DateTime.Now,
                        Active = true,
                        FeeForServiceID = Guid.NewGuid().ToString(),
                        FeeForServiceNo = Controller_RunningNo.GetNewRunningCode("OPD_ClaimRequestNo", user_id),
                        LastAction = Guid.NewGuid().ToString(),
                    };

                    db.EMR_FeeForService_OPDs.InsertOnSubmit(obj_insert);
                    claim_request_id = obj_insert.FeeForServiceID;

                }
                else
                {
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update"))
                    {
                        return "Error : You don't have permission to update this record.";
                    }

                    // This matches by FeeForServiceID across the shared table, so an id from
                    // either OPD method can be updated here.
                    obj_insert = db.EMR_FeeForService_OPDs.Where(c => c.FeeForServiceID == claim_request_id).FirstOrDefault();
                    if (obj_insert == null) throw new System.ArgumentException("System cannot find the record");
                }


                var culture = new CultureInfo("en-US");
                obj_insert.ModifiedBy = user_id;
                obj_insert.ModifiedOn = DateTime.Now;
                obj_insert.LastAction = Guid.NewGuid().ToString();

                DateTime dt1 = DateTime.Today;
                // A mismatched layout stores DateTime.MinValue.
                DateTime.TryParseExact(request_on, "yyyy/MM/dd hh:mm:ss tt", culture, DateTimeStyles.None, out dt1);
                DateTime dt2 = DateTime.Today;
                DateTime.TryParseExact(from_date, "yyyy/MM/dd hh:mm:ss tt", culture, DateTimeStyles.None, out dt2);
                DateTime dt3 = DateTime.Today;
                DateTime.TryParseExact(to_date, "yyyy/MM/dd hh:mm:ss tt", culture, DateTimeStyles.None, out dt3);

                obj_insert.FeeForServiceOn = dt1;
                obj_insert.FromDate = dt2;
                obj_insert.ToDate = dt3;
                obj_insert.Remark = remark == "undefined" ? "" : remark;
                obj_insert.StationID = station_id;
                obj_insert.Status = status;
                obj_insert.TotalCost = Convert.ToDecimal(total_cost);
                obj_insert.AccountHolder = acc_holder;
                obj_insert.AccountNo = acc_no;


                // This is null on create, because the new row is an insert. On update, it is the
                // loaded row.
                var updated_record = db.GetChangeSet().Updates.OfType<EMR_FeeForService_OPD>().FirstOrDefault();
                if (updated_record != null)
                {
                    if (!Controller_SystemLog.WirteUpdateLog(db.EMR_FeeForService_OPDs.GetModifiedMembers(updated_record).ToList(), claim_request_id, user_id))
                    {
                    }
                }

                db.SubmitChanges();

                // The result has three '~'-separated parts, "Success~<id>~<number>". On update,
                // the number is the one loaded with the row.
                return "Success~" + obj_insert.FeeForServiceID + "~" + obj_insert.FeeForServiceNo;
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }

        /// <summary>
        /// This follows the same flow for OG OPD fee-for-service claims, stored in
        /// EMR_FeeForService_OG_OPDs and keyed by FeeForServiceID.
        /// </summary>
        public static string SaveFFSOGOPDClaimRequest(string claim_request_id, string user_id, string request_on, string station_id, string remark, string from_date, string to_date, string status, string total_cost, string acc_holder, string acc_no, string RequestID)
        {
            try
            {
                LINQ_EMRDataContext db = new LINQ_EMRDataContext();
                EMR_FeeForService_OG_OPD obj_insert = new EMR_FeeForService_OG_OPD();

                if (claim_request_id == "" || claim_request_id == null)
                {

                    // A denied create returns before a number is requested.
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create"))
                    {
                        return "Error : You don't have permission to create this record.";
                    }

                    // A new row is numbered from the "OG_OPD_ClaimRequestNo" counter. On update,
                    // the id and number stay as stored.
                    obj_insert = new EMR_FeeForService_OG_OPD
                    {
                        CreatedBy = user_id,
                        CreatedOn = DateTime.Now,
                        Active = true,
                        FeeForServiceID = Guid.NewGuid().ToString(),
                        FeeForServiceNo = Controller_RunningNo.GetNewRunningCode("OG_OPD_ClaimRequestNo", user_id),
                        LastAction = Guid.NewGuid().ToString(),
                    };

                    db.EMR_FeeForService_OG_OPDs.InsertOnSubmit(obj_insert);
                    claim_request_id = obj_insert.FeeForServiceID;

                }
                else
                {
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update"))
                    {
                        return "Error : You don't have permission to update this record.";
                    }

                    // If no row has this id, the result is "Error~System cannot find the record".
                    obj_insert = db.EMR_FeeForService_OG_OPDs.Where(c => c.FeeForServiceID == claim_request_id).FirstOrDefault();
                    if (obj_insert == null) throw new System.ArgumentException("System cannot find the record");
                }


                var culture = new CultureInfo("en-US");
                obj_insert.ModifiedBy = user_id;
                obj_insert.ModifiedOn = DateTime.Now;
                obj_insert.LastAction = Guid.NewGuid().ToString();

                DateTime dt1 = DateTime.Today;
                // Text in any other layout is stored as DateTime.MinValue.
                DateTime.TryParseExact(request_on, "yyyy/MM/dd hh:mm:ss tt", culture, DateTimeStyles.None, out dt1);
                DateTime dt2 = DateTime.Today;
                DateTime.TryParseExact(from_date, "yyyy/MM/dd hh:mm:ss tt", culture, DateTimeStyles.None, out dt2);
                DateTime dt3 = DateTime.Today;
                DateTime.TryParseExact(to_date, "yyyy/MM/dd hh:mm:ss tt", culture, DateTimeStyles.None, out dt3);

                obj_insert.FeeForServiceOn = dt1;
                obj_insert.FromDate = dt2;
                obj_insert.ToDate = dt3;
                obj_insert.Remark = remark == "undefined" ? "" : remark;
                obj_insert.StationID = station_id;
                obj_insert.Status = status;
                // The amount is converted with the current culture. Null becomes 0, and invalid
                // text ends the save with "Error~" plus the message.
                obj_insert.TotalCost = Convert.ToDecimal(total_cost);



                // On update, this finds the loaded row because ModifiedOn and LastAction always
                // change. On create, no log is written.
                var updated_record = db.GetChangeSet().Updates.OfType<EMR_FeeForService_OG_OPD>().FirstOrDefault();
                if (updated_record != null)
                {
                    if (!Controller_SystemLog.WirteUpdateLog(db.EMR_FeeForService_OG_OPDs.GetModifiedMembers(updated_record).ToList(), claim_request_id, user_id))
                    {
                    }
                }

                // The insert or update is sent here. A failure is turned into "Error~" text.
                db.SubmitChanges();

                // The result holds only the FeeForServiceID.
                return "Success~" + obj_insert.FeeForServiceID;
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }

    }
}
