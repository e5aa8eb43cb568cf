/*
 * Manages approval-step records for an approval configuration through the LINQ_EMR data context.
 * It soft-deletes steps, inserts or updates them with a per-configuration uniqueness check on
 * State, and lists active steps as JSON. Every method builds its own data context. The two writers
 * report outcomes as "Success~..." or "Error~message" strings instead of throwing, while the
 * selectors return serialized JSON arrays.
 */
using System;
using System.Data;
using System.Linq;
using System.Web.Configuration;
using BRARETRO.Modules.EMR.LINQs;
using System.Collections.Generic;
using System.Web.Script.Serialization;
using BRARETRO.Controllers;
using System.Linq.Expressions;
using System.Globalization;


namespace BRARETRO.Modules.EMR.Controllers
{
    public class Controller_EMR_APPStep
    {
        #region " Removers "

        /// <summary>
        /// Soft-deletes a step: it finds the active step with this ID, marks it inactive and stamps
        /// the modification fields. If no active step matches, it returns "Error~We can't find", so
        /// deleting the same step a second time produces that error.
        /// </summary>
        public static string DeleteAPPStep(string approvalStepID, string user_id, string RequestID)
        {
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            EMR_APPStep obj = new EMR_APPStep();

            try
            {
                obj = new EMR_APPStep();
                obj = db.EMR_APPSteps.Where(c => c.ApprovalStepID == approvalStepID && c.Active == true).FirstOrDefault();
                if (obj == null)
                {
                    return "Error~We can't find";
                }
                obj.Active = false;
                obj.ModifiedOn = DateTime.Now;
                obj.ModifiedBy = user_id;
                // LastAction gets a fresh GUID on each write, so every change carries a distinct
                // marker.
                obj.LastAction = Guid.NewGuid().ToString();
                // With ContinueOnConflict, LINQ to SQL attempts all pending updates and collects
                // any conflicts before throwing, and that exception ends up in the catch below as
                // an Error~ string.
                db.SubmitChanges(System.Data.Linq.ConflictMode.ContinueOnConflict);

                return "Success~";
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }

        #endregion

        #region " Updaters "

        /// <summary>
        /// Inserts when approvalStepID is null or empty and updates otherwise. On success it
        /// returns "Success~" followed by the step ID, which is newly generated for inserts.
        /// </summary>
        public static string SaveAPPStep(string approvalStepID, string user_id, string appconfig_id, string appuserid, string State, string IsEnd, string RequestID)
        {
            try
            {
                LINQ_EMRDataContext db = new LINQ_EMRDataContext();
                EMR_APPStep obj = new EMR_APPStep();
                EMR_APPStep obj1 = new EMR_APPStep();

                if (approvalStepID == "" || approvalStepID == null)
                {
                    obj = new EMR_APPStep
                    {
                        CreatedBy = user_id,
                        CreatedOn = DateTime.Now,
                        Active = true,
                        ApprovalStepID = Guid.NewGuid().ToString(),
                        LastAction = Guid.NewGuid().ToString()
                    };
                    // The insert is only queued here and nothing is written until SubmitChanges,
                    // so a validation failure below leaves the database untouched.
                    db.EMR_APPSteps.InsertOnSubmit(obj);
                }
                else
                {
                    // The update lookup does not filter on Active, so an inactive step can be
                    // loaded here.
                    obj = db.EMR_APPSteps.Where(c => c.ApprovalStepID == approvalStepID).FirstOrDefault();

                    if (obj == null) throw new Exception("System cannot find the record");
                }

                // Text that is not numeric makes Convert.ToDecimal throw a FormatException, which
                // is returned as an Error~ string.
                if (State == null || State == "" || State == "undefined") { throw new Exception("ကျေးဇူးပြု ၍ ခွင့်ပြု အဆင့်ထည့်ပေးပါ။"); }
                decimal stateValue = Convert.ToDecimal(State);

                // No other active step in the same configuration may hold this State. For example,
                // if config A has steps with State 1 and 2, saving a new step with "2" fails, but
                // re-saving the step that already holds 2 passes because its own ID is excluded.
                bool alreadyExists = db.EMR_APPSteps.Any(x => x.State == stateValue && x.ApprovalStepID != approvalStepID && x.AppConfigID == appconfig_id && x.Active == true);

                if (alreadyExists)
                {
                    throw new Exception("This State is already in use. Please choose a different one.");
                }

                CultureInfo enUS = new CultureInfo("en-US");
                obj.ModifiedBy = user_id;
                obj.ModifiedOn = DateTime.Now;
                obj.LastAction = Guid.NewGuid().ToString();
                obj.AppConfigID = appconfig_id;
                obj.RoleID = appuserid;

                obj.State = Convert.ToDecimal(State);
                // Any value other than "true" in any letter case becomes false, and a null IsEnd
                // throws, which is caught as an Error~ string.
                obj.IsEnd = IsEnd.ToLower() == "true" ? true : false;

                // Takes the first pending update in the change set, which is null for an insert,
                // so only edits to existing steps are logged. This runs before SubmitChanges
                // because afterwards no modified members remain pending.
                obj1 = db.GetChangeSet().Updates.OfType<EMR_APPStep>().FirstOrDefault();
                if (obj1 != null)
                {
                    if (Controller_SystemLog.WirteUpdateLog(db.EMR_APPSteps.GetModifiedMembers(obj1).ToList(), approvalStepID, user_id) == false)
                    {

                    }
                }
                db.SubmitChanges();

                return "Success~" + obj.ApprovalStepID;
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }

        #endregion

        #region " Selectors "

        /// <summary>
        /// Returns the active steps of one configuration ordered by State ascending, including the
        /// role name. If nothing matches, the result is an empty JSON array.
        /// </summary>
        public static string GetAllAPPStepDataJSONbyAppConfig(string appConfig_id, string RequestID)
        {
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();

            List<EMR_APPStepView> getData = db.EMR_APPStepViews.Where(c => c.Active == true && c.AppConfigID == appConfig_id)
                .OrderBy(c => c.State)
                .Select(c => new EMR_APPStepView
                {
                    ApprovalStepID = c.ApprovalStepID,
                    RoleID = c.RoleID,
                    State = c.State,
                    AppConfigID = c.AppConfigID,
                    IsEnd = c.IsEnd,
                    ApprovalUserRoleName = c.ApprovalUserRoleName
                }).ToList();

            var trans = new JavaScriptSerializer().Serialize(getData);

            return trans;
        }

        /// <summary>
        /// Selects the active step with the given ID, newest CreatedOn first, and does not fill
        /// ApprovalUserRoleName.
        /// </summary>
        public static string GetAllAPPStepDataJSONbyDoctor(string approvalStepID, string RequestID)
        {
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();

            List<EMR_APPStepView> getData = db.EMR_APPStepViews.Where(c => c.Active == true && c.ApprovalStepID == approvalStepID)
                .OrderByDescending(c => c.CreatedOn)
                .Select(c => new EMR_APPStepView
                {
                    ApprovalStepID = c.ApprovalStepID,
                    RoleID = c.RoleID,
                    State = c.State,
                    AppConfigID = c.AppConfigID,
                    IsEnd = c.IsEnd
                }).ToList();

            var trans = new JavaScriptSerializer().Serialize(getData);

            return trans;
        }

        #endregion
    }
}
