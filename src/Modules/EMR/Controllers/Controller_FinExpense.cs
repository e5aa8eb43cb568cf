/*
 * Manages finance expense records: listing, fetching and searching active rows, creating or
 * updating one row, soft-deleting one, and exporting lists as JSON. Every method first asks
 * Controller_User_Access whether RequestID may perform a read, create, update or delete action on
 * the shared FINANCE program code. Each method builds its own LINQ_FinanceDataContext, so no
 * tracked state carries over between calls. Read methods let a denied check escape as an
 * exception, while DeleteExpense and SaveExpense catch every failure and return a "Status~detail"
 * string. SaveExpense also passes the column-level changes of an update to the system log before
 * committing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Script.Serialization;
using System.Data.Linq;
using System.Globalization;
using BRARETRO.Modules.EMR.LINQs;
using BRARETRO.Controllers;

namespace BRARETRO.Modules.EMR.Controllers
{
    public class Controller_FinExpense
    {
        /// <summary>
        /// Program code passed to every access check below; static and not readonly, so it is
        /// shared by every call in the process.
        /// </summary>
        private static string AccessProgramCode = "FINANCE";
        
        // GetAllExpense
        public static List<LINQs.Fin_ExpenseView> GetAllExpense(string RequestID)
        {
            // Access Right Denied
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {
                // Not caught here, unlike the write methods, which turn the same denial into an
                // "Error~" string.
                throw new Exception("No Access.");
            }

            LINQ_FinanceDataContext monkey = new LINQ_FinanceDataContext();
            // Rows with Active false are soft-deleted and are left out here, as in every other
            // read in this class. ToList runs the query while the local context still exists.
            return monkey.Fin_ExpenseViews.Where(c => c.Active == true).OrderBy(c => c.ExpenseCode).ToList();
        }

        // GetExpense
        public static LINQs.Fin_ExpenseView GetExpense(string expense_id, string RequestID)
        {
            // Access Right Denied
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {
                throw new Exception("No Access.");
            }

            LINQ_FinanceDataContext monkey = new LINQ_FinanceDataContext();
            // Returns null when the ID is unknown or the matching row has been soft-deleted.
            return monkey.Fin_ExpenseViews.Where(c => c.ExpenseID == expense_id && c.Active == true).FirstOrDefault();
        }

        // DeleteExpense

        public static string DeleteExpense(string expense_id, string user_id, string RequestID)
        {
            LINQ_FinanceDataContext monkey = new LINQ_FinanceDataContext();
            LINQs.Fin_Expense taurus = new LINQs.Fin_Expense();
            string return_info = "";

            // The access check sits inside the try, so a denial comes back as "Error~No Access."
            // instead of an exception.
            try
            {
                // Access Right Denied
                if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "delete"))
                {
                    throw new Exception("No Access.");
                }

                taurus = monkey.Fin_Expenses.Where(c => c.ExpenseID == expense_id && c.Active == true).FirstOrDefault();

                if (taurus == null)
                {
                    // Same "Status~detail" shape as the other return values, with the status
                    // before the first tilde.
                    return_info = "Error~We can't find";
                    return return_info;
                }

                // Soft delete: the row stays in the table, and the Active filter on every read
                // here hides it afterwards.
                taurus.Active = false;
                taurus.ModifiedOn = DateTime.Now;
                taurus.ModifiedBy = user_id;
                // Every write in this class, whether create, update or delete, stamps a fresh GUID
                // into LastAction.
                taurus.LastAction = Guid.NewGuid().ToString();

                // With ContinueOnConflict, LINQ to SQL attempts every pending update and raises
                // ChangeConflictException at the end if any conflicted; the catch below turns that
                // into "Error~message".
                monkey.SubmitChanges(ConflictMode.ContinueOnConflict);
                return_info = "Success~";
            }
            catch (Exception ex)
            {
                return_info = "Error~" + ex.Message;
            }

            return return_info;
        }

        // SaveExpense
        public static string SaveExpense(string expense_id, string user_id, string code, string expense_on, string desc, string expense_no,
            string session_id, string operator_id, string customer_id, string supplier_id, string status,
            string note, string seq, string key, string amount, string RequestID)
        {
            string return_info = "";

            try
            {
                LINQ_FinanceDataContext monkey = new LINQ_FinanceDataContext();
                LINQs.Fin_Expense taurus = new LINQs.Fin_Expense();
                LINQs.Fin_Expense original_item = new LINQs.Fin_Expense();

                // A null or empty ID means create and needs the "create" right; any other value
                // means update and needs the "update" right.
                if (expense_id == "" || expense_id == null)
                {
                    // Access Right Denied
                    if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create"))
                    {
                        throw new Exception("No Access.");
                    }

                    // The primary key is a new GUID string, and ExpenseNo comes from the
                    // running-number generator under the "ExpenseNo" key. Both are set before the
                    // field copy below, which never overwrites them.
                    taurus = new LINQs.Fin_Expense
                    {
                        CreatedBy = user_id,
                        CreatedOn = DateTime.Now,
                        Active = true,
                        ExpenseID = Guid.NewGuid().ToString(),
                        ExpenseNo = Controller_RunningNo.GetNewRunningCode("ExpenseNo", user_id),
                        LastAction = Guid.NewGuid().ToString(),
                    };

                    monkey.Fin_Expenses.InsertOnSubmit(taurus);
                    expense_id = taurus.ExpenseID;
                }
                else
                {
                    // Access Right Denied
                    if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update"))
                    {
                        throw new Exception("No Access.");
                    }

                    // This lookup does not filter on Active, so a soft-deleted record can be found
                    // and updated here while staying inactive.
                    taurus = monkey.Fin_Expenses.Where(c => c.ExpenseID == expense_id).FirstOrDefault();

                    if (taurus == null)
                    {
                        throw new Exception("System cannot find the record");
                    }
                }

                // en-US makes the "tt" designator parse "AM" and "PM", so "02:30:00 PM" becomes
                // 14:30 on the 12-hour hh clock.
                CultureInfo culture = new CultureInfo("en-US");

                taurus.ModifiedBy = user_id;
                taurus.ModifiedOn = DateTime.Now;
                taurus.LastAction = Guid.NewGuid().ToString();

                taurus.ExpenseCode = code;
                DateTime expense_on_search = System.DateTime.Today;
                // When parsing fails, TryParseExact sets the out value to DateTime.MinValue, so a
                // malformed string stores MinValue rather than the Today value assigned just
                // above.
                DateTime.TryParseExact(expense_on, "yyyy/MM/dd hh:mm:ss tt", culture, System.Globalization.DateTimeStyles.None, out expense_on_search);
                taurus.ExpenseOn = expense_on_search;
                taurus.Description = desc;

                // session_id
                taurus.ExpenseSessionID = session_id;
                taurus.OperatorID = operator_id;
                taurus.CustomerID = customer_id;
                taurus.SupplierID = supplier_id;

                taurus.ExpenseStatus = status;
                taurus.AdminNote = note;

                decimal dec_var = 0;
                // Parses with the current culture; "12.50" yields 12.50, and an unparsable or null
                // string leaves 0.
                decimal.TryParse(seq, out dec_var);
                taurus.Seq = dec_var;
                taurus.Hashkeys = key;

                decimal decimal_var = 0;
                decimal.TryParse(amount, out decimal_var);
                taurus.Amount = decimal_var;

                // Track Changes Difference
                LINQs.Fin_Expense changeset = monkey.GetChangeSet().Updates.OfType<LINQs.Fin_Expense>().FirstOrDefault();

                // Null for a new record, because inserts appear in GetChangeSet().Inserts, not in
                // Updates. For an update it is always present, since ModifiedOn and LastAction
                // change on every save.
                if (changeset != null)
                {
                    // GetModifiedMembers pairs each changed column's original and current values,
                    // and it must run before SubmitChanges, which resets the originals. The log
                    // call's result is ignored, and a false result does not stop the save.
                    if (Controller_SystemLog.WirteUpdateLog(monkey.Fin_Expenses.GetModifiedMembers(changeset).ToList(), expense_id, user_id))
                    {

                    }
                }

                // Uses the default conflict mode, which stops at the first conflict and throws
                // into the catch below.
                monkey.SubmitChanges();
                // For example "Success~<ExpenseID>~<ExpenseNo>". On update, ExpenseNo is the
                // stored number and was not regenerated.
                return_info = "Success~" + taurus.ExpenseID + "~" + taurus.ExpenseNo ;

            }
            catch (Exception ex)
            {
                // Covers access denial, a missing record, running-number failures and database
                // errors alike.
                return_info = "Error~" + ex.Message;
            }

            return return_info;
        }

        // Make It JSON
        public static string GetAllExpenseDataJSON(string RequestID)
        {
            // Access Right Denied
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {
                throw new Exception("No Access.");
            }

            LINQ_FinanceDataContext monkey = new LINQ_FinanceDataContext();

            // Projects into fresh view objects that carry only the listed columns, newest
            // CreatedOn first. The other properties keep their defaults and still appear in the
            // JSON.
            List<LINQs.Fin_ExpenseView> data = monkey.Fin_ExpenseViews
                .Where(c => c.Active == true)
                .OrderByDescending(c => c.CreatedOn)
                .Select(c => new Fin_ExpenseView
                {
                    ExpenseID = c.ExpenseID,
                    SessionTitle = c.SessionTitle,
                    ExpenseCode = c.ExpenseCode,
                    Description = c.Description,
                    ExpenseNo = c.ExpenseNo,
                    Amount = c.Amount,
                    OperatorName = c.OperatorName,
                    CustomerID = c.CustomerID,
                    SupplierName = c.SupplierName,
                    ExpenseStatus = c.ExpenseStatus,
                    CreatedByCode = c.CreatedByCode,
                }).ToList();

            var javaScriptSerializer = new JavaScriptSerializer();
            // JavaScriptSerializer writes every public property of each object, including those
            // left unset by the projection.
            var jsonString = javaScriptSerializer.Serialize(data);

            return jsonString;
        }

        // Make It json
        public static string GetAllExpenseJSON(string RequestID, string from_date, string to_date, string search_date, string search_period)
        {
            // Access Right Denied
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {
                throw new Exception("No Access.");
            }

            LINQ_FinanceDataContext monkey = new LINQ_FinanceDataContext();

            CultureInfo culture = new CultureInfo("en-US");

            DateTime from_date_search = System.DateTime.Today;
            DateTime to_date_search = System.DateTime.Today;

            DateTime.TryParseExact(from_date, "yyyy-MM-dd", culture, System.Globalization.DateTimeStyles.None, out from_date_search);
            DateTime.TryParseExact(to_date, "yyyy-MM-dd", culture, System.Globalization.DateTimeStyles.None, out to_date_search);

            List<LINQs.Fin_ExpenseView> data = monkey.Fin_ExpenseViews
                .Where(c => c.Active == true && ((search_period == "true" && c.ExpenseOn.Value.Date >= from_date_search.Date && c.ExpenseOn.Value.Date <= to_date_search.Date) || (search_period == "false" && c.ExpenseOn.Value.Date == from_date_search.Date)))
                .OrderByDescending(c => c.ExpenseOn)
                .ToList();

            // Assigning a property on a dynamic JObject creates a JSON property of that name, so
            // each row becomes a flat object with nine fields.
            dynamic temparray = new Newtonsoft.Json.Linq.JArray();
            dynamic tempitem;

            foreach (var list1 in data)
            {
                tempitem = new Newtonsoft.Json.Linq.JObject();
                tempitem.ExpenseID = list1.ExpenseID;
                tempitem.SessionTitle = list1.SessionTitle;
                tempitem.ExpenseNo = list1.ExpenseNo;
                tempitem.ExpenseOn = list1.ExpenseOn;
                tempitem.OperatorName = list1.OperatorName;
                tempitem.Amount = list1.Amount;
                tempitem.ExpenseCode = list1.ExpenseCode;
                tempitem.SupplierName = list1.SupplierName;
                tempitem.Description = list1.Description;

                temparray.Add(tempitem);
            }

            // JToken.ToString() emits indented JSON, and DateTime values come out in ISO 8601
            // form.
            var jStr = (string)temparray.ToString();

            return jStr;
        }

        /// <summary>
        /// Always uses an inclusive ExpenseOn date range; session "All" disables the session
        /// filter, and any other value must equal SessionTitle exactly.
        /// </summary>
        public static string GetAllExpenseJSONBySession(string RequestID, string from_date, string to_date, string session)
        {
            // Access Right Denied
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {
                throw new Exception("No Access.");
            }

            LINQ_FinanceDataContext monkey = new LINQ_FinanceDataContext();

            CultureInfo culture = new CultureInfo("en-US");

            DateTime from_date_search = System.DateTime.Today;
            DateTime to_date_search = System.DateTime.Today;

            // As in SaveExpense, a failed parse sets the date to DateTime.MinValue, so an
            // unparsable from_date opens the range to the earliest rows.
            DateTime.TryParseExact(from_date, "yyyy-MM-dd", culture, System.Globalization.DateTimeStyles.None, out from_date_search);
            DateTime.TryParseExact(to_date, "yyyy-MM-dd", culture, System.Globalization.DateTimeStyles.None, out to_date_search);

            List<LINQs.Fin_ExpenseView> data = monkey.Fin_ExpenseViews
                .Where(c => c.Active == true && ((c.ExpenseOn.Value.Date >= from_date_search.Date && c.ExpenseOn.Value.Date <= to_date_search.Date)) && (session == "All" || c.SessionTitle == session))
                .OrderByDescending(c => c.ExpenseOn)
                .ToList();

            dynamic temparray = new Newtonsoft.Json.Linq.JArray();
            dynamic tempitem;

            foreach (var list1 in data)
            {
                tempitem = new Newtonsoft.Json.Linq.JObject();
                tempitem.ExpenseID = list1.ExpenseID;
                tempitem.SessionTitle = list1.SessionTitle;
                tempitem.ExpenseNo = list1.ExpenseNo;
                tempitem.ExpenseOn = list1.ExpenseOn;
                tempitem.OperatorName = list1.OperatorName;
                tempitem.Amount = list1.Amount;
                tempitem.ExpenseCode = list1.ExpenseCode;
                tempitem.SupplierName = list1.SupplierName;
                tempitem.Description = list1.Description;

                temparray.Add(tempitem);
            }

            var jStr = (string)temparray.ToString();
            return jStr;
        }

        // do_single_search
        public static string do_single_search(string search_text, string RequestID)
        {
            // Access Right Denied
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {
                throw new Exception("No Access.");
            }

            LINQ_FinanceDataContext monkey = new LINQ_FinanceDataContext();

            // LINQ to SQL turns each Contains into a LIKE '%text%' test, so a hit in any of the
            // six columns qualifies. Only the IDs are fetched.
            List<string> data = monkey.Fin_ExpenseViews
                .Where(c => (c.SessionTitle.Contains(search_text) || c.ExpenseCode.Contains(search_text)
                || c.OperatorName.Contains(search_text) || c.SupplierName.Contains(search_text)
                || c.ExpenseNo.Contains(search_text) || c.Description.Contains(search_text)) && c.Active == true).Select(c=> c.ExpenseID).ToList();

            // Exactly one hit returns "1~<ExpenseID>", which identifies the record directly. Zero
            // or several hits return "0~" with a count, which N0 formats with group separators, so
            // 1234 becomes "1,234" in en-US.
            if (data.Count == 1)
            {
                return "1~" + data[0];
            }
            else
            {
                return string.Format("0~Found {0} record(s).", data.Count.ToString("N0"));
            }

        }
    }
    
}
