/*
 * Manages monthly payment rows that belong to an enrolled payment, using LINQ to SQL: soft delete,
 * create or update with validation, listing as JSON, and rolling balances up into the parent
 * record. Each public method first checks access for the "EMR" program with the request id and an
 * action verb. Delete and Save catch every exception and return "Success~…" or "Error~message"
 * strings, while the two read methods let exceptions escape to the caller. Every call opens its
 * own data context, so the static program code is the only state shared between calls.
 * CalculateFinalBalance sums only the rows that Save and Delete leave active.
 */
using Newtonsoft.Json.Linq;
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Globalization;
using System.Linq;
using System.Web;

namespace BRARETRO.Modules.EMR.Controllers
{
    public class Controller_EMR_MonthlyPayment
    {
        #region Configuration
        /// <summary>
        /// Program code passed to every access check in this class.
        /// </summary>
        static string AccessProgramCode = "EMR";
        #endregion

        #region Delete
        public static String DeleteMonthlyPayment(string monthly_id, string user_id, string RequestID)
        {
            var db = new LINQ_EMRDataContext();

            try
            {
                if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "delete")) throw new Exception("No Access.");

                EMR_EnrolledMonthlyPayment emp = new EMR_EnrolledMonthlyPayment();
                // Only active rows match, so deleting the same id a second time returns the "can't
                // find" error.
                emp = db.EMR_EnrolledMonthlyPayments.Where(c => c.MonthlyPaymentID == monthly_id && c.Active == true).FirstOrDefault();

                if (emp == null)
                    return "Error~We can't find";

                // The row is kept and only flagged inactive; the duplicate-month check, the
                // listing and the balance sum all filter on Active, so it drops out of each of
                // them.
                emp.Active = false;
                emp.ModifiedOn = DateTime.Now;
                emp.ModifiedBy = user_id;
                // Every write stamps a fresh GUID into LastAction.
                emp.LastAction = Guid.NewGuid().ToString();

                // With ContinueOnConflict, LINQ to SQL attempts all pending updates and throws
                // afterwards if any conflicted; the catch turns that into an error string.
                db.SubmitChanges(ConflictMode.ContinueOnConflict);

                return "Success~";
            }
            catch (Exception except)
            {
                return "Error~" + except.Message;
            }
        }
        #endregion

        #region Create or Update
        /// <summary>
        /// A null or empty monthly_id means create, which needs "create" access; any other value
        /// updates that row and needs "update" access. On success the returned string carries the
        /// row's id.
        /// </summary>
        public static String SaveMonthlyPayment(string monthly_id, string user_id, string month, string enrolled_count, string enrolled_id, string enrolled_diff, string balance, string RequestID)
        {
            LINQ_EMRDataContext db;
            EMR_EnrolledMonthlyPayment emp, unique;

            try
            {
                db = new LINQ_EMRDataContext();

                emp = new EMR_EnrolledMonthlyPayment();
                unique = new EMR_EnrolledMonthlyPayment();

                if (monthly_id == "" || monthly_id == null)
                {
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create")) throw new Exception("No Access.");

                    emp = new EMR_EnrolledMonthlyPayment()
                    {
                        CreatedBy = user_id,
                        CreatedOn = DateTime.Now,
                        Active = true,
                        MonthlyPaymentID = Guid.NewGuid().ToString(),
                        LastAction = Guid.NewGuid().ToString()
                    };

                    db.EMR_EnrolledMonthlyPayments.InsertOnSubmit(emp);
                    // The new id is copied back so that the duplicate check below excludes the row
                    // being created.
                    monthly_id = emp.MonthlyPaymentID;
                }
                else
                {
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update")) throw new Exception("No Access.");

                    // Unlike Delete, this lookup does not filter on Active, so an inactive row can
                    // still be edited.
                    emp = db.EMR_EnrolledMonthlyPayments.Where(c => c.MonthlyPaymentID == monthly_id).FirstOrDefault();

                    if (emp == null) throw new Exception("System cannot find the record");
                }

                CultureInfo provider = new CultureInfo("en-US");
                DateTime month_val = DateTime.Today;
                // The expected format uses a 12-hour clock with an AM/PM designator in en-US. If
                // parsing fails, the out parameter sets month_val to DateTime.MinValue, so the
                // Today value assigned above never survives; year 1 then fails the budget year
                // check whenever a budget year is found.
                DateTime.TryParseExact(month, "yyyy/MM/dd hh:mm:ss tt", provider, DateTimeStyles.None, out month_val);

                var budget_year = db.EMR_EnrolledPaymentViews.Where(c => c.Active == true && c.EnrolledPaymentID == enrolled_id).FirstOrDefault();

                // This rejects only months in a year earlier than the budget year. For example,
                // with budget year 2024, a month in 2023 throws and a month in 2025 passes. A null
                // BudgetYear makes .Value throw, and the catch reports that as an error.
                if (budget_year != null && budget_year.BudgetYear.Value.Year > month_val.Year)
                    throw new Exception("Current Month is not match with Budget Year.");

                // Each enrolled payment may hold at most one active row per calendar month and
                // year, not counting the row being saved.
                unique = db.EMR_EnrolledMonthlyPayments.Where(c => c.Active == true && c.Month.Value.Month == month_val.Month && c.Month.Value.Year == month_val.Year && c.MonthlyPaymentID != monthly_id && c.EnrolledPaymentID == enrolled_id).FirstOrDefault();

                if (unique != null)
                    throw new Exception("Duplicate Month.");

                emp.ModifiedBy = user_id;
                emp.ModifiedOn = DateTime.Now;
                emp.LastAction = Guid.NewGuid().ToString();
                emp.EnrolledPaymentID = enrolled_id;
                emp.Month = month_val;
                // Convert.ToDecimal returns 0 for null and throws FormatException for empty or
                // non-numeric text, which the catch reports as an error.
                emp.EnrolledCount = Convert.ToDecimal(enrolled_count);
                emp.EnrolledDiff = Convert.ToDecimal(enrolled_diff);
                emp.Balance = Convert.ToDecimal(balance);

                // The change set is read before submitting. A new row appears under Inserts, not
                // Updates, so only updates are logged field by field with their original and
                // current values.
                var change_set = db.GetChangeSet();
                var emr_set = change_set.Updates.OfType<EMR_EnrolledMonthlyPayment>().FirstOrDefault();

                if (emr_set != null)
                {
                    var field_change = db.EMR_EnrolledMonthlyPayments.GetModifiedMembers(emr_set).ToList();

                    var write_log = Controller_SystemLog.WirteUpdateLog(field_change, monthly_id, user_id);

                    // The log result is ignored, and the save proceeds even if logging failed.
                    if (write_log == false)
                    {
                    }
                }

                db.SubmitChanges();

                return "Success~" + emp.MonthlyPaymentID;
            }
            catch (Exception except)
            {
                return "Error~" + except.Message;
            }
        }
        #endregion

        #region Get

        /// <summary>
        /// An access failure here throws instead of returning an "Error~" string. Rows come back
        /// newest first by CreatedOn.
        /// </summary>
        public static String GetAllMonthlyPaymentDataJSON_ByEnrolledPayment(string RequestID, string enrolled_id)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) throw new Exception("No Access.");

            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            List<EMR_EnrolledMonthlyPaymentView> response = db.EMR_EnrolledMonthlyPaymentViews.Where(c => c.Active == true && c.EnrolledPaymentID == enrolled_id).Select(c => new EMR_EnrolledMonthlyPaymentView()
            {
                MonthlyPaymentID = c.MonthlyPaymentID,
                EnrolledPaymentID = c.EnrolledPaymentID,
                EnrolledPaymentNo = c.EnrolledPaymentNo,
                EnrolledCount = c.EnrolledCount,
                EnrolledDiff = c.EnrolledDiff,
                Month = c.Month,
                Balance = c.Balance,
                EnrolledPerson = c.EnrolledPerson,
                BudgetPerPerson = c.BudgetPerPerson,
                BudgetYear = c.BudgetYear,
                SFPercentBudget = c.SFPercentBudget,
                TFPercentBudget = c.TFPercentBudget,
                TotalBudget = c.TotalBudget,
                FinalPayment = c.FinalPayment,
                CreatedOn = c.CreatedOn
            }).OrderByDescending(c => c.CreatedOn).ToList();

            // Each row is copied field by field into a JObject, so fields added to the view appear
            // in the JSON only if they are also added here.
            dynamic result_set = new JArray();
            foreach (var item in response)
            {
                dynamic new_item = new JObject();

                new_item.MonthlyPaymentID = item.MonthlyPaymentID;
                new_item.EnrolledPaymentID = item.EnrolledPaymentID;
                new_item.EnrolledPaymentNo = item.EnrolledPaymentNo;
                new_item.EnrolledCount = item.EnrolledCount;
                new_item.EnrolledDiff = item.EnrolledDiff;
                new_item.Month = item.Month;
                new_item.Balance = item.Balance;
                new_item.EnrolledPerson = item.EnrolledPerson;
                new_item.BudgetPerPerson = item.BudgetPerPerson;
                new_item.BudgetYear = item.BudgetYear;
                new_item.SFPercentBudget = item.SFPercentBudget;
                new_item.TFPercentBudget = item.TFPercentBudget;
                new_item.TotalBudget = item.TotalBudget;
                new_item.FinalPayment = item.FinalPayment;
                new_item.CreatedOn = item.CreatedOn;

                result_set.Add(new_item);
            }
            return result_set.ToString();
        }

        public static String CalculateFinalBalance(string enrolled_id, string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) throw new Exception("No Access.");

            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            // Sum over nullable decimals skips null balances. With no active rows, LINQ to SQL
            // returns null rather than 0.
            decimal? total_balance = db.EMR_EnrolledMonthlyPayments.Where(c => c.Active == true && c.EnrolledPaymentID == enrolled_id).Select(c => c.Balance).Sum();

            EMR_EnrolledPayment enrolled_payment = db.EMR_EnrolledPayments.Where(c => c.Active == true && c.EnrolledPaymentID == enrolled_id).FirstOrDefault();

            if (enrolled_payment != null)
            {
                // Nullable addition yields null if either side is null. For example, balances of
                // 100 and 250 with TFPercentBudget 50 give a total of 350 and a FinalPayment of
                // 400.
                enrolled_payment.FinalPayment = total_balance + enrolled_payment.TFPercentBudget;
                enrolled_payment.TotalMonthlyBalance = total_balance;
                db.SubmitChanges();
            }
            else throw new Exception("No Enrolled Payment record!");

            // With no active rows, the total is null and this returns just "Success~".
            return "Success~" + total_balance.ToString();
        }

        #endregion


    }
}
