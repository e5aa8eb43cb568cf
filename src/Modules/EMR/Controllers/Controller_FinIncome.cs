/*
 * Serves the income records of the finance module: it reads active rows from the income view,
 * saves and soft-deletes rows in the income table, and returns search results as tilde-separated
 * status strings or JSON. Every public method first checks access for the FINANCE program with an
 * action of read, create, update or delete. The reading methods throw when access is denied.
 * SaveIncome and DeleteIncome run the check inside their try block, so a denial comes back as
 * "Error~No Access." instead. Each call opens its own data context, so no state is shared between
 * calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Script.Serialization;
using BRARETRO.Modules.EMR.LINQs;
using System.Data.Linq;
using System.Data;
using System.Security.Cryptography;
using System.Net.Mail;
using System.Net.NetworkInformation;
using Newtonsoft.Json.Linq;
using RestSharp;
using BRARETRO.Controllers;
using System.Globalization;

namespace BRARETRO.Modules.EMR.Controllers
{
    public class Controller_FinIncome
    {
        /// <summary>
        /// Program code passed to every access check in this class; only the action string differs
        /// per method.
        /// </summary>
        private static string AccessProgramCode = "FINANCE";


        public static List<Fin_IncomeView> GetAllIncome(string RequestID)
        {
            // Check user access
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("No Access.");

            LINQ_FinanceDataContext db = new LINQ_FinanceDataContext();

            // Only active rows are returned, sorted by IncomeCode ascending, so rows deactivated
            // by DeleteIncome never appear.
            List<Fin_IncomeView> datas = db.Fin_IncomeViews.Where(c => c.Active == true).OrderBy(c => c.IncomeCode).ToList();

            return datas;
        }

        public static Fin_IncomeView GetIncome(string income_id, string RequestID)
        {
            // Check user access
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("No Access.");

            LINQ_FinanceDataContext db = new LINQ_FinanceDataContext();

            // Returns null when no row has this ID or when the row has been deactivated.
            Fin_IncomeView data = db.Fin_IncomeViews.Where(c => c.IncomeID == income_id && c.Active == true).FirstOrDefault();

            return data;
        }
        /// <summary>
        /// Soft delete: the row stays in the table with Active set to false, which hides it from
        /// every reader in this class because all of them filter on Active. Returns "Success~" or
        /// "Error~" followed by a message.
        /// </summary>
        public static string DeleteIncome(
            string income_id,
            string user_id,
            string RequestID)
        {
            LINQ_FinanceDataContext db = new LINQ_FinanceDataContext();
            Fin_Income data;

            try
            {
                // Check user access
                if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "delete"))
                    throw new Exception("No Access.");

                data = new Fin_Income();

                data = db.Fin_Incomes.Where(c => c.IncomeID == income_id && c.Active == true).FirstOrDefault();

                // An unknown ID and an already deactivated row give the same error, so a second
                // delete of the same record fails.
                if (data == null)
                    return "Error~We can't find";

                data.Active = false;
                data.ModifiedOn = DateTime.Now;
                data.ModifiedBy = user_id;
                data.LastAction = Guid.NewGuid().ToString();

                // With ContinueOnConflict, LINQ to SQL attempts every pending update before
                // throwing a ChangeConflictException, which the catch below turns into an error
                // string.
                db.SubmitChanges(ConflictMode.ContinueOnConflict);

                return "Success~";
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }

        /// <summary>
        /// Creates a row when income_id is null or empty, and otherwise updates the row with that
        /// IncomeID. Both paths overwrite every business field from the arguments, so callers must
        /// send all values, not just the changed ones. Returns
        /// "Success~&lt;IncomeID&gt;~&lt;IncomeNo&gt;" or "Error~&lt;message&gt;".
        /// </summary>
        public static string SaveIncome(
            string income_id,
            string user_id,
            string code,
            string income_on,
            string desc,
            string income_no,
            string session_id,
            string operator_id,
            string customer_id,
            string supplier_id,
            string status,
            string note,
            string seq,
            string key,
            string amount,

            string RequestID)
        {
            LINQ_FinanceDataContext db;
            Fin_Income data, old_data;

            try
            {
                db = new LINQ_FinanceDataContext();
                data = new Fin_Income();
                old_data = new Fin_Income();

                if (income_id == "" || income_id == null)
                {
                    // Check user access
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create"))
                        throw new Exception("No Access.");

                    // New rows get a fresh GUID as IncomeID and their IncomeNo from
                    // Controller_RunningNo; the remaining fields are filled by the shared code
                    // after the branch.
                    data = new Fin_Income
                    {
                        CreatedBy = user_id,
                        CreatedOn = DateTime.Now,
                        Active = true,
                        IncomeID = Guid.NewGuid().ToString(),
                        IncomeNo = Controller_RunningNo.GetNewRunningCode("IncomeNo", user_id),

                        LastAction = Guid.NewGuid().ToString()
                    };
                    db.Fin_Incomes.InsertOnSubmit(data);
                    income_id = data.IncomeNo;
                }
                else {
                    // Check user access
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update"))
                        throw new Exception("No Access.");

                    // The lookup ignores Active, so a deactivated row can still be updated, and it
                    // stays inactive because this path never sets Active.
                    data = db.Fin_Incomes.Where(c => c.IncomeID == income_id).FirstOrDefault();
                    if (data == null)
                        throw new Exception("System cannot find the record");
                }
                CultureInfo provider = new CultureInfo("en-US");
                // update datas
                data.ModifiedBy = user_id;
                data.ModifiedOn = DateTime.Now;
                data.LastAction = Guid.NewGuid().ToString();

                data.IncomeCode = code;
                DateTime _income_on = DateTime.Today;
                // The income date must match a 12-hour pattern (year/month/day hour:minute:second
                // followed by an AM or PM designator), read with en-US culture rules.
                DateTime.TryParseExact(income_on, "yyyy/MM/dd hh:mm:ss tt", provider, DateTimeStyles.None, out _income_on);
                data.IncomeOn = _income_on;
                data.Description = desc;
                data.IncomeSessionID = session_id;
                data.OperatorID = operator_id;
                data.CustomerID = customer_id;
                data.SupplierID = supplier_id;
                data.IncomeStatus = status;
                data.AdminNote = note;
                decimal _seq = 0;
                // A non-numeric seq is stored as 0. For example, "12" gives 12 and "abc" gives 0.
                // decimal.TryParse uses the current culture for the decimal separator.
                decimal.TryParse(seq, out _seq);
                data.Seq = _seq;
                data.HashKeys = key;
                decimal _amount = 0;
                // Same rule as Seq: an amount that cannot be parsed is stored as 0 rather than
                // rejected.
                decimal.TryParse(amount, out _amount);
                data.Amount = _amount;

                // Get change sets
                var log_data = db.GetChangeSet().Updates.OfType<Fin_Income>().FirstOrDefault();
                // Only edits to existing rows show up in Updates, while a new row sits in Inserts,
                // so creating a record writes no change log. The change set must be read before
                // SubmitChanges, because it is empty once the changes are submitted.
                if (log_data != null)
                {
                    // Write Log
                    Controller_SystemLog.WirteUpdateLog(db.Fin_Incomes.GetModifiedMembers(log_data).ToList(), income_id, user_id);
                }

                db.SubmitChanges();

                return "Success~" + data.IncomeID + "~" + data.IncomeNo;
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }

        /// <summary>
        /// Returns all active rows, newest CreatedOn first, as a JSON array of the projected
        /// columns. Properties not copied in the projection are serialized with their default
        /// values. JavaScriptSerializer writes dates in its /Date(milliseconds)/ form, unlike the
        /// Json.NET output of the dated methods below.
        /// </summary>
        public static string GetAllIncomeDataJSON(string RequestID)
        {
            LINQ_FinanceDataContext db = new LINQ_FinanceDataContext();
            // Check user access
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("No Access.");

            List<Fin_IncomeView> datas = db.Fin_IncomeViews.Where(c => c.Active == true).OrderByDescending(c=>c.CreatedOn)
                .Select(c => new Fin_IncomeView
                {
                    IncomeID = c.IncomeID,
                    SessionTitle = c.SessionTitle,
                    IncomeCode = c.IncomeCode,
                    Description = c.Description,
                    IncomeNo = c.IncomeNo,
                    IncomeOn = c.IncomeOn,
                    Amount = c.Amount,
                    OperatorName = c.OperatorName,
                    CustomerID = c.CustomerID,
                    SupplierName = c.SupplierName,
                    IncomeStatus = c.IncomeStatus,
                    CreatedByCode = c.CreatedByCode,
                    IncomeSessionID = c.IncomeSessionID
                }).ToList();



            JavaScriptSerializer serializer = new JavaScriptSerializer();
            var s = serializer.Serialize(datas);


            return s;
        }
        /// <summary>
        /// Same columns and serializer as GetAllIncomeDataJSON, but sorted by SessionTitle
        /// descending. The five-argument overload further down filters by date.
        /// </summary>
        public static string GetAllIncomeJSON(string RequestID)
        {
            LINQ_FinanceDataContext db = new LINQ_FinanceDataContext();
            // Check user access
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("No Access.");

            List<Fin_IncomeView> datas = db.Fin_IncomeViews.Where(c => c.Active == true).OrderByDescending(c => c.SessionTitle)
                .Select(c => new Fin_IncomeView
                {
                    IncomeID = c.IncomeID,
                    SessionTitle = c.SessionTitle,
                    IncomeCode = c.IncomeCode,
                    Description = c.Description,
                    IncomeNo = c.IncomeNo,
                    IncomeOn = c.IncomeOn,
                    Amount = c.Amount,
                    OperatorName = c.OperatorName,
                    CustomerID = c.CustomerID,
                    SupplierName = c.SupplierName,
                    IncomeStatus = c.IncomeStatus,
                    CreatedByCode = c.CreatedByCode,
                    IncomeSessionID = c.IncomeSessionID
                }).ToList();



            JavaScriptSerializer serializer = new JavaScriptSerializer();
            var s = serializer.Serialize(datas);


            return s;
        }

        /// <summary>
        /// Matches active rows whose session title, code, operator name, supplier name, number or
        /// description contains search_text as a substring.
        /// </summary>
        public static string do_single_search(string search_text, string RequestID)
        {
            // Check user access
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("No Access.");

            LINQ_FinanceDataContext db = new LINQ_FinanceDataContext();
            List<string> datas = db.Fin_IncomeViews.Where(c => (c.SessionTitle.Contains(search_text)||
            c.IncomeCode.Contains(search_text)||
            c.OperatorName.Contains(search_text) ||
            c.SupplierName.Contains(search_text) ||
            c.IncomeNo.Contains(search_text) ||
            c.Description.Contains(search_text))
             && c.Active == true).Select(c => c.IncomeID).ToList();


            // Exactly one hit returns "1~<IncomeID>". Zero or several hits return "0~Found N
            // record(s).", where N is formatted with group separators; for example, 1234 becomes
            // 1,234 under an en-US culture.
            if (datas.Count == 1)
            {
                return "1~" + datas[0];
            }
            else {
                return string.Format("0~Found {0} record(s).", datas.Count.ToString("N0"));
            }
        }
        /// <summary>
        /// Returns active rows as a JSON array built with Json.NET, sorted by IncomeNo descending
        /// as text. Both dates are expected in year-month-day form with dashes.
        /// </summary>
        public static string GetAllIncomeJSON(string RequestID,string from_date, string to_date, string search_date, string search_period)
        {
            LINQ_FinanceDataContext db = new LINQ_FinanceDataContext();
            // Check user access
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("No Access.");
            CultureInfo provider = new CultureInfo("en-US");
            DateTime from_date_search = DateTime.Today;
            DateTime to_date_search = DateTime.Today;
            DateTime.TryParseExact(from_date, "yyyy-MM-dd", provider, DateTimeStyles.None, out from_date_search);
            DateTime.TryParseExact(to_date, "yyyy-MM-dd", provider, DateTimeStyles.None, out to_date_search);

            // When search_period is "true", rows are kept if their IncomeOn date falls between
            // from_date and to_date inclusive. When it is "false", only rows on from_date are
            // kept, and any other value matches nothing. The time of day is dropped from both
            // sides before comparing.
            List<Fin_IncomeView> datas = db.Fin_IncomeViews.Where(c => c.Active == true && 
            (((search_period=="true") && (c.IncomeOn.Value.Date>=from_date_search.Date && c.IncomeOn.Value.Date<=to_date_search.Date) ||
            ((search_period == "false") && (c.IncomeOn.Value.Date== from_date_search.Date))) 
            )).OrderByDescending(c => c.IncomeNo).ToList();

            // Each row becomes a JObject with nine fields, and Json.NET writes IncomeOn in ISO
            // 8601 form.
            JArray jList = new JArray();
            foreach (var item in datas)
            {
                dynamic jObj = new JObject();
                jObj.IncomeID = item.IncomeID;
                jObj.SessionTitle = item.SessionTitle;
                jObj.IncomeNo = item.IncomeNo;
                jObj.IncomeOn = item.IncomeOn;
                jObj.Amount = item.Amount;
                jObj.OperatorName = item.OperatorName;
                jObj.IncomeCode = item.IncomeCode;
                jObj.SupplierName = item.SupplierName;
                jObj.Description = item.Description;
                jList.Add(jObj);
            }

            return jList.ToString();
        }

        /// <summary>
        /// Always filters inclusively between from_date and to_date. A session of "All" disables
        /// the session filter, and any other value requires an exact SessionTitle match.
        /// </summary>
        public static string GetAllIncomeBySessionJSON(string RequestID, string from_date, string to_date, string session) 
        {
            LINQ_FinanceDataContext db = new LINQ_FinanceDataContext();
            // Check user access
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("No Access.");
            CultureInfo provider = new CultureInfo("en-US");
            DateTime from_date_search = DateTime.Today;
            DateTime to_date_search = DateTime.Today;
            DateTime.TryParseExact(from_date, "yyyy-MM-dd", provider, DateTimeStyles.None, out from_date_search);
            DateTime.TryParseExact(to_date, "yyyy-MM-dd", provider, DateTimeStyles.None, out to_date_search);

            List<Fin_IncomeView> datas = db.Fin_IncomeViews.Where(c => c.Active == true &&
            (c.IncomeOn.Value.Date >= from_date_search.Date && c.IncomeOn.Value.Date <= to_date_search.Date)&&
            (session=="All"||c.SessionTitle==session)
            ).OrderByDescending(c => c.IncomeNo).ToList();

            // Builds the same nine-field JSON objects as the dated GetAllIncomeJSON overload.
            JArray jList = new JArray();
            foreach (var item in datas)
            {
                dynamic jObj = new JObject();
                jObj.IncomeID = item.IncomeID;
                jObj.SessionTitle = item.SessionTitle;
                jObj.IncomeNo = item.IncomeNo;
                jObj.IncomeOn = item.IncomeOn;
                jObj.Amount = item.Amount;
                jObj.OperatorName = item.OperatorName;
                jObj.IncomeCode = item.IncomeCode;
                jObj.SupplierName = item.SupplierName;
                jObj.Description = item.Description;
                jList.Add(jObj);
            }


            return jList.ToString();
        }
    }
}
