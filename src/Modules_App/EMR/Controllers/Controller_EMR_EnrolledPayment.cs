/*
 * Static controller for the EMR program that works on enrolled payment records and monthly
 * enrollment rows, each method opening its own LINQ to SQL data context. Most methods first check
 * program access for the caller's RequestID; write methods then turn any exception into an
 * "Error~message" string, while read methods let "No Access." propagate. A payment record is
 * created or edited by SaveEnrolledPayment, soft-deleted by DeleteEnrolledPayment, and moves
 * through up to five request stages via the do_request_payment_* methods. The Excel import splits
 * rows and saves each through SaveMonthlyEnrollData, then passes the new IDs to
 * ControllerSSBAPICall. checkIsEnroll matches a visit against those monthly rows to mark it Enroll
 * or Non-Enroll.
 */
using BRARETRO.Modules.EMR.LINQs;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Web;
using System.Data.SqlClient;
using System.Web.Script.Serialization;
using BRARETRO.Controllers;
using System.Globalization;
using System.Data.Linq;
using System.Data.SqlTypes;
using System.Data;

namespace BRARETRO.Modules.EMR.Controllers
{
    /// <summary>
    /// Holds no instance state; every member is static and each call builds a fresh data context,
    /// so nothing is cached between calls.
    /// </summary>
    public class Controller_EMR_EnrolledPayment
    {
        /// <summary>
        /// Program code passed to every access check in this class; changing it moves all these
        /// methods under a different permission set.
        /// </summary>
        private static string AccessProgramCode = "EMR";

        #region CRUD

        /// <summary>
        /// Returns null when the ID is unknown or the record is inactive. The "No Access."
        /// exception is not caught here, so callers must handle it.
        /// </summary>
        public static EMR_EnrolledPaymentView GetEnrolledPayment(string enrolled_id, string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) { throw new Exception("No Access."); }

            LINQ_EMRDataContext MyDataContext = new LINQ_EMRDataContext();
            return MyDataContext.EMR_EnrolledPaymentViews.Where(c =>
                c.EnrolledPaymentID == enrolled_id && c.Active == true).FirstOrDefault();
        }

        /// <summary>
        /// Soft delete: the row stays in the table with Active set to false, and every other query
        /// here filters on Active, so the record disappears from lists and searches.
        /// </summary>
        public static string DeleteEnrolledPayment(string enrolled_id, string user_id, string RequestID)
        {
            LINQ_EMRDataContext MyDataContext = new LINQ_EMRDataContext();
            try
            {
                if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "delete")) { throw new Exception("No Access."); }

                EMR_EnrolledPayment MyRecord = new EMR_EnrolledPayment();
                MyRecord = MyDataContext.EMR_EnrolledPayments.Where(c => c.EnrolledPaymentID == enrolled_id && c.Active == true).FirstOrDefault();
                // Null also covers a record that was already deleted, so deleting twice returns
                // the not-found error rather than succeeding again.
                if (MyRecord == null)
                {
                    return "Error~We can't find";
                }
                MyRecord.Active = false;
                MyRecord.ModifiedOn = DateTime.Now;
                MyRecord.ModifiedBy = user_id;
                // LastAction receives a new GUID on every write in this class, so each save leaves
                // a distinct stamp on the row.
                MyRecord.LastAction = Guid.NewGuid().ToString();
                // With ContinueOnConflict, LINQ to SQL tries every pending update before raising a
                // ChangeConflictException. Only one row is pending here, and the exception becomes
                // an "Error~" string below.
                MyDataContext.SubmitChanges(ConflictMode.ContinueOnConflict);

                return "Success~";
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }

        /// <summary>
        /// Opens the first payment request stage on an active record by storing its period, a
        /// "Requested" status and a stage code. The four sibling methods repeat this for the
        /// second, third, fourth and last stages.
        /// </summary>
        public static string do_request_payment_first(string enrolled_id, string from_date, string to_date, string RequestID)
        {
            LINQ_EMRDataContext MyDataContext = new LINQ_EMRDataContext();
            try
            {
                // This stage request is gated by the "delete" permission, the same as every other
                // do_request_payment_* method.
                if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "delete")) { throw new Exception("No Access."); }

                EMR_EnrolledPayment MyRecord = new EMR_EnrolledPayment();
                MyRecord = MyDataContext.EMR_EnrolledPayments.Where(c => c.EnrolledPaymentID == enrolled_id && c.Active == true).FirstOrDefault();
                if (MyRecord == null)
                {
                    return "Error~We can't find";
                }
                var culture = new CultureInfo("en-US");
                // The expected format is a four-digit year, slash-separated month and day, and a
                // 12-hour time with AM/PM, read with en-US rules. If parsing fails, TryParseExact
                // sets the out value to DateTime.MinValue, so the Today initializer is
                // overwritten.
                DateTime MyDate_from_date = DateTime.Today; DateTime.TryParseExact(from_date, "yyyy/MM/dd hh:mm:ss tt", culture, DateTimeStyles.None, out MyDate_from_date);
                DateTime MyDate_to_date = DateTime.Today; DateTime.TryParseExact(to_date, "yyyy/MM/dd hh:mm:ss tt", culture, DateTimeStyles.None, out MyDate_to_date);

                MyRecord.FromDate_First = MyDate_from_date;
                MyRecord.ToDate_First = MyDate_to_date;
                MyRecord.Status_First = "Requested";
                // Stage code is the record's running number plus a stage suffix; for a record
                // numbered EP0001 this stores "EP0001-1".
                MyRecord.Code_First = MyRecord.EnrolledPaymentNo + "-1";

                MyRecord.ModifiedOn = DateTime.Now;
                // These stage methods record RequestID as the modifier, whereas
                // DeleteEnrolledPayment and SaveEnrolledPayment record the separate user_id.
                MyRecord.ModifiedBy = RequestID;
                MyRecord.LastAction = Guid.NewGuid().ToString();
                MyDataContext.SubmitChanges(ConflictMode.ContinueOnConflict);

                return "Success~";
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }

        /// <summary>
        /// Same flow as the first stage, writing the _Second columns with suffix "-2".
        /// </summary>
        public static string do_request_payment_second(string enrolled_id, string from_date, string to_date, string RequestID)
        {
            LINQ_EMRDataContext MyDataContext = new LINQ_EMRDataContext();
            try
            {
                if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "delete")) { throw new Exception("No Access."); }

                EMR_EnrolledPayment MyRecord = new EMR_EnrolledPayment();
                MyRecord = MyDataContext.EMR_EnrolledPayments.Where(c => c.EnrolledPaymentID == enrolled_id && c.Active == true).FirstOrDefault();
                if (MyRecord == null)
                {
                    return "Error~We can't find";
                }
                var culture = new CultureInfo("en-US");
                DateTime MyDate_from_date = DateTime.Today; DateTime.TryParseExact(from_date, "yyyy/MM/dd hh:mm:ss tt", culture, DateTimeStyles.None, out MyDate_from_date);
                DateTime MyDate_to_date = DateTime.Today; DateTime.TryParseExact(to_date, "yyyy/MM/dd hh:mm:ss tt", culture, DateTimeStyles.None, out MyDate_to_date);

                MyRecord.FromDate_Second = MyDate_from_date;
                MyRecord.ToDate_Second = MyDate_to_date;
                MyRecord.Status_Second = "Requested";
                MyRecord.Code_Second = MyRecord.EnrolledPaymentNo + "-2";

                MyRecord.ModifiedOn = DateTime.Now;
                MyRecord.ModifiedBy = RequestID;
                MyRecord.LastAction = Guid.NewGuid().ToString();
                MyDataContext.SubmitChanges(ConflictMode.ContinueOnConflict);

                return "Success~";
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }

        /// <summary>
        /// Same flow as the first stage, writing the _Third columns with suffix "-3".
        /// </summary>
        public static string do_request_payment_third(string enrolled_id, string from_date, string to_date, string RequestID)
        {
            LINQ_EMRDataContext MyDataContext = new LINQ_EMRDataContext();
            try
            {
                if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "delete")) { throw new Exception("No Access."); }

                EMR_EnrolledPayment MyRecord = new EMR_EnrolledPayment();
                MyRecord = MyDataContext.EMR_EnrolledPayments.Where(c => c.EnrolledPaymentID == enrolled_id && c.Active == true).FirstOrDefault();
                if (MyRecord == null)
                {
                    return "Error~We can't find";
                }
                var culture = new CultureInfo("en-US");
                DateTime MyDate_from_date = DateTime.Today; DateTime.TryParseExact(from_date, "yyyy/MM/dd hh:mm:ss tt", culture, DateTimeStyles.None, out MyDate_from_date);
                DateTime MyDate_to_date = DateTime.Today; DateTime.TryParseExact(to_date, "yyyy/MM/dd hh:mm:ss tt", culture, DateTimeStyles.None, out MyDate_to_date);

                MyRecord.FromDate_Third = MyDate_from_date;
                MyRecord.ToDate_Third = MyDate_to_date;
                MyRecord.Status_Third = "Requested";
                MyRecord.Code_Third = MyRecord.EnrolledPaymentNo + "-3";

                MyRecord.ModifiedOn = DateTime.Now;
                MyRecord.ModifiedBy = RequestID;
                MyRecord.LastAction = Guid.NewGuid().ToString();
                MyDataContext.SubmitChanges(ConflictMode.ContinueOnConflict);

                return "Success~";
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }

        /// <summary>
        /// Same flow as the first stage, writing the _Fourth columns with suffix "-4".
        /// </summary>
        public static string do_request_payment_fourth(string enrolled_id, string from_date, string to_date, string RequestID)
        {
            LINQ_EMRDataContext MyDataContext = new LINQ_EMRDataContext();
            try
            {
                if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "delete")) { throw new Exception("No Access."); }

                EMR_EnrolledPayment MyRecord = new EMR_EnrolledPayment();
                MyRecord = MyDataContext.EMR_EnrolledPayments.Where(c => c.EnrolledPaymentID == enrolled_id && c.Active == true).FirstOrDefault();
                if (MyRecord == null)
                {
                    return "Error~We can't find";
                }
                var culture = new CultureInfo("en-US");
                DateTime MyDate_from_date = DateTime.Today; DateTime.TryParseExact(from_date, "yyyy/MM/dd hh:mm:ss tt", culture, DateTimeStyles.None, out MyDate_from_date);
                DateTime MyDate_to_date = DateTime.Today; DateTime.TryParseExact(to_date, "yyyy/MM/dd hh:mm:ss tt", culture, DateTimeStyles.None, out MyDate_to_date);

                MyRecord.FromDate_Fourth = MyDate_from_date;
                MyRecord.ToDate_Fourth = MyDate_to_date;
                MyRecord.Status_Fourth = "Requested";
                MyRecord.Code_Fourth = MyRecord.EnrolledPaymentNo + "-4";

                MyRecord.ModifiedOn = DateTime.Now;
                MyRecord.ModifiedBy = RequestID;
                MyRecord.LastAction = Guid.NewGuid().ToString();
                MyDataContext.SubmitChanges(ConflictMode.ContinueOnConflict);

                return "Success~";
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }

        /// <summary>
        /// Same flow as the first stage, writing the _Last columns. Its suffix is "-5", so the
        /// codes run from -1 to -5 across the five stages.
        /// </summary>
        public static string do_request_payment_last(string enrolled_id, string from_date, string to_date, string RequestID)
        {
            LINQ_EMRDataContext MyDataContext = new LINQ_EMRDataContext();
            try
            {
                if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "delete")) { throw new Exception("No Access."); }

                EMR_EnrolledPayment MyRecord = new EMR_EnrolledPayment();
                MyRecord = MyDataContext.EMR_EnrolledPayments.Where(c => c.EnrolledPaymentID == enrolled_id && c.Active == true).FirstOrDefault();
                if (MyRecord == null)
                {
                    return "Error~We can't find";
                }
                var culture = new CultureInfo("en-US");
                DateTime MyDate_from_date = DateTime.Today; DateTime.TryParseExact(from_date, "yyyy/MM/dd hh:mm:ss tt", culture, DateTimeStyles.None, out MyDate_from_date);
                DateTime MyDate_to_date = DateTime.Today; DateTime.TryParseExact(to_date, "yyyy/MM/dd hh:mm:ss tt", culture, DateTimeStyles.None, out MyDate_to_date);

                MyRecord.FromDate_Last = MyDate_from_date;
                MyRecord.ToDate_Last = MyDate_to_date;
                MyRecord.Status_Last = "Requested";
                MyRecord.Code_Last = MyRecord.EnrolledPaymentNo + "-5";

                MyRecord.ModifiedOn = DateTime.Now;
                MyRecord.ModifiedBy = RequestID;
                MyRecord.LastAction = Guid.NewGuid().ToString();
                MyDataContext.SubmitChanges(ConflictMode.ContinueOnConflict);

                return "Success~";
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }

        /// <summary>
        /// Creates a record when enrolled_id is null or empty and otherwise updates the existing
        /// one. Either way, it then applies the duplicate-year check, copies the fields, logs
        /// changed columns and commits. On success it returns "Success~ID~running number".
        /// </summary>
        public static string SaveEnrolledPayment(string enrolled_id, string user_id, string clinic_id, string enrolled_person, string budget_year, string budget_per_person, string sf_percent_budget, string tf_percent_budget, string total_budget, string final_payment, string remark, string RequestID)
        {
            try
            {
                var MyDataContext = new LINQ_EMRDataContext();
                EMR_EnrolledPayment MyRecord = new EMR_EnrolledPayment();
                EMR_EnrolledPayment Check_Duplicate = new EMR_EnrolledPayment();

                // Insert and update need different permissions ("create" or "update"), so the
                // access check is made inside each branch.
                if (enrolled_id == "" || enrolled_id == null)
                {
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create")) { throw new Exception("No Access."); }

                    MyRecord = new EMR_EnrolledPayment
                    {
                        CreatedBy = user_id,
                        CreatedOn = DateTime.Now,
                        Active = true,
                        EnrolledPaymentID = System.Guid.NewGuid().ToString(),
                        EnrolledPaymentNo = Controller_RunningNo.GetNewRunningCode("EnrolledPaymentNo", user_id),

                        LastAction = Guid.NewGuid().ToString()
                    };
                    MyDataContext.EMR_EnrolledPayments.InsertOnSubmit(MyRecord);
                    // Reassigning enrolled_id lets the duplicate check below skip the new record
                    // itself and gives the update log a record ID.
                    enrolled_id = MyRecord.EnrolledPaymentID;
                }
                else
                {
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update")) { throw new Exception("No Access."); }

                    // Unlike the other lookups, this one does not filter on Active, so a
                    // soft-deleted record can still be edited here.
                    MyRecord = MyDataContext.EMR_EnrolledPayments.Where(c => c.EnrolledPaymentID == enrolled_id).FirstOrDefault();
                    if (MyRecord == null) throw new Exception("System cannot find the record");
                }

                var culture = new CultureInfo("en-US");
                // The budget year arrives as a full timestamp in the same slash and AM/PM format.
                // Only its Year part matters for the duplicate check, but the full value is
                // stored.
                DateTime budgetYear = DateTime.Today; DateTime.TryParseExact(budget_year, "yyyy/MM/dd hh:mm:ss tt", culture, DateTimeStyles.None, out budgetYear);

                // Rejects the save if any other active record already has a BudgetYear in the same
                // calendar year. Clinic is not part of the check, so only one active record per
                // year can exist across all clinics.
                Check_Duplicate = MyDataContext.EMR_EnrolledPayments.Where(c =>
                    (c.Active == true) && (c.BudgetYear.Value.Year == budgetYear.Year) &&
                    (c.EnrolledPaymentID != enrolled_id)).FirstOrDefault();

                if (Check_Duplicate != null)
                    throw new Exception("Duplicate Budget Year.");

                MyRecord.ModifiedBy = user_id;
                MyRecord.ModifiedOn = DateTime.Now;
                MyRecord.LastAction = Guid.NewGuid().ToString();

                MyRecord.ClinicID = clinic_id;
                MyRecord.BudgetYear = budgetYear;
                // Convert.ToDecimal uses the current culture. A null string gives 0, while an
                // empty or non-numeric string throws FormatException, which surfaces as "Error~"
                // and saves nothing.
                MyRecord.EnrolledPerson = Convert.ToDecimal(enrolled_person);
                MyRecord.BudgetPerPerson = Convert.ToDecimal(budget_per_person);
                MyRecord.SFPercentBudget = Convert.ToDecimal(sf_percent_budget);
                MyRecord.TFPercentBudget = Convert.ToDecimal(tf_percent_budget);
                MyRecord.TotalBudget = Convert.ToDecimal(total_budget);
                MyRecord.FinalPayment = Convert.ToDecimal(final_payment);
                MyRecord.Remark = remark;

                // The change set must be read before SubmitChanges, while LINQ to SQL still knows
                // the original values. A newly inserted record appears under Inserts, not Updates,
                // so creation writes no update log.
                var MyChangeSet = MyDataContext.GetChangeSet();
                var MyUpdates = MyChangeSet.Updates.OfType<EMR_EnrolledPayment>().FirstOrDefault();

                if (MyUpdates != null)
                {
                    // GetModifiedMembers lists each changed column with its original and current
                    // value; this list is what the system log stores for the record.
                    var ModifiedMembers = MyDataContext.EMR_EnrolledPayments.GetModifiedMembers(MyUpdates).ToList();
                    Controller_SystemLog.WirteUpdateLog(ModifiedMembers, enrolled_id, user_id);
                }

                // This commit uses the default conflict mode, so it stops at the first conflict.
                // The earlier field assignments are then not saved, and an error string is
                // returned.
                MyDataContext.SubmitChanges();

                return "Success~" + MyRecord.EnrolledPaymentID + "~" + MyRecord.EnrolledPaymentNo;
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }
        #endregion

        #region Function & Search & Choose
        /// <summary>
        /// Returns all active payment records as a JSON array, newest CreatedOn first.
        /// JavaScriptSerializer writes the DateTime fields in its "\/Date(milliseconds)\/" form,
        /// unlike the JSON.NET output of GetAllEnrolledPaymentJSON.
        /// </summary>
        public static string GetAllEnrolledPaymentDataJSON(string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) { throw new Exception("No Access."); }

            LINQ_EMRDataContext MyDataContext = new LINQ_EMRDataContext();

            // The projection copies only the listed columns into new view objects; any other view
            // column, such as Remark or the stage fields, is left at its default in the output.
            List<EMR_EnrolledPaymentView> MyRecord = MyDataContext.EMR_EnrolledPaymentViews
                .Where(c => c.Active == true)
                .Select(c => new EMR_EnrolledPaymentView
                {
                    EnrolledPaymentID = c.EnrolledPaymentID,
                    EnrolledPaymentNo = c.EnrolledPaymentNo,
                    ClinicID = c.ClinicID,
                    StationCode = c.StationCode,
                    StationName = c.StationName,
                    Status = c.Status,
                    ClinicType = c.ClinicType,
                    EnrolledPerson = c.EnrolledPerson,
                    BudgetPerPerson = c.BudgetPerPerson,
                    BudgetYear = c.BudgetYear,
                    SFPercentBudget = c.SFPercentBudget,
                    TFPercentBudget = c.TFPercentBudget,
                    TotalBudget = c.TotalBudget,
                    FinalPayment = c.FinalPayment,
                    CreatedOn = c.CreatedOn,
                }).OrderByDescending(c => c.CreatedOn).ToList();

            var json_serializer = new System.Web.Script.Serialization.JavaScriptSerializer();
            return json_serializer.Serialize(MyRecord);
        }

        /// <summary>
        /// Searches active records whose running number contains search_text, which LINQ to SQL
        /// turns into a LIKE match. A single hit returns "1~" plus its ID, so the caller can open
        /// it directly.
        /// </summary>
        public static string do_single_search(string search_text, string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) { throw new Exception("No Access."); }

            LINQ_EMRDataContext MyDataContext = new LINQ_EMRDataContext();

            List<string> Get_Record = MyDataContext.EMR_EnrolledPaymentViews
                .Where(c => (c.EnrolledPaymentNo.Contains(search_text) && c.Active == true))
                .Select(c => c.EnrolledPaymentID).ToList();

            if (Get_Record.Count == 1)
            {
                return "1~" + Get_Record[0];
            }
            else
            {
                // Zero or several hits give "0~Found N record(s).", with N formatted using
                // thousand separators, so 1234 matches show as "1,234" under an English culture.
                return string.Format("0~Found {0} record(s).", Get_Record.Count.ToString("N0"));
            }

        }

        /// <summary>
        /// Lists active records by creation date. When search_period is "true", it keeps records
        /// from from_date through to_date inclusive; when "false", it keeps only records created on
        /// from_date. Any other value matches nothing and returns "[]".
        /// </summary>
        public static string GetAllEnrolledPaymentJSON(string RequestID, string from_date, string to_date, string search_period)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) { throw new Exception("No Access."); }
            LINQ_EMRDataContext MyDataContext = new LINQ_EMRDataContext();
            var culture = new CultureInfo("en-US");

            // Here the dates use the dash form year-month-day, not the slash and AM/PM form of the
            // save methods. Comparing .Date on both sides makes the range inclusive of whole days.
            DateTime from_date_search = DateTime.Today; DateTime.TryParseExact(from_date, "yyyy-MM-dd", culture, DateTimeStyles.None, out from_date_search);
            DateTime to_date_search = DateTime.Today; DateTime.TryParseExact(to_date, "yyyy-MM-dd", culture, DateTimeStyles.None, out to_date_search);

            // Ordering is by the running number as text, descending, so it follows string order
            // rather than numeric order.
            List<EMR_EnrolledPaymentView> Get_Record = MyDataContext.EMR_EnrolledPaymentViews.Where(c =>
                (c.Active == true)
                && (
                    (search_period == "true" && c.CreatedOn.Date >= from_date_search.Date && c.CreatedOn.Date <= to_date_search.Date)
                    || (search_period == "false" && c.CreatedOn.Date == from_date_search.Date)
                )
            ).OrderByDescending(c => c.EnrolledPaymentNo).ToList();

            // The JSON is built through JSON.NET with dynamic JObject members, so each property
            // name below becomes a JSON key exactly as written.
            dynamic json_data = new Newtonsoft.Json.Linq.JArray();
            foreach (EMR_EnrolledPaymentView Item in Get_Record)
            {
                dynamic json_data_sub = new Newtonsoft.Json.Linq.JObject();

                json_data_sub.EnrolledPaymentID = Item.EnrolledPaymentID;
                json_data_sub.EnrolledPaymentNo = Item.EnrolledPaymentNo;
                json_data_sub.ClinicID = Item.ClinicID;
                json_data_sub.StationCode = Item.StationCode;
                json_data_sub.StationName = Item.StationName;
                json_data_sub.Status = Item.Status;
                json_data_sub.ClinicType = Item.ClinicType;
                json_data_sub.EnrolledPerson = Item.EnrolledPerson;
                json_data_sub.BudgetPerPerson = Item.BudgetPerPerson;
                json_data_sub.BudgetYear = Item.BudgetYear;
                json_data_sub.SFPercentBudget = Item.SFPercentBudget;
                json_data_sub.TFPercentBudget = Item.TFPercentBudget;
                json_data_sub.TotalBudget = Item.TotalBudget;
                json_data_sub.FinalPayment = Item.FinalPayment;
                json_data_sub.CreatedOn = Item.CreatedOn;
                json_data.Add(json_data_sub);
            }

            return json_data.ToString();
        }
        #endregion





        /// <summary>
        /// Imports monthly enrollment rows joined by '^', with fields joined by '~' in the fixed
        /// column order below. Each row is checked for a duplicate and saved through
        /// SaveMonthlyEnrollData. The IDs of the saved rows are then sent in one call to
        /// ControllerSSBAPICall.SaveDataClaimList.
        /// </summary>
        public static string ExcelImportMonthlyEnrollData(string parExcelRowDatas, string companyid, string RequestID)
        {
            try
            {
                if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create")) { throw new Exception("No Access."); }

                LINQ_EMRDataContext MyDataContext = new LINQ_EMRDataContext();

                string result = "";
                string[] excelRowDatas = parExcelRowDatas.Split('^');
                List<string> MEID = new List<string>();

                // A trailing '^' yields an empty row that splits into a single field, so reading
                // column 4 throws an IndexOutOfRangeException, which the catch turns into "Error :
                // ...".
                foreach (var excelData in excelRowDatas)
                {
                    int columnIndex_forEnrollMonth = 0;
                    int columnIndex_forFromDate = 1;
                    int columnIndex_forToDate = 2;
                    int columnIndex_forClinic = 3;
                    int columnIndex_forEESSN = 4;
                    int columnIndex_forEEName = 5;
                    int columnIndex_forERSSN = 6;
                    int columnIndex_forERName = 7;

                    string[] excelData2 = excelData.Split('~');

                    // A blank EESSN stops the whole import immediately. Rows before it have
                    // already been committed by SaveMonthlyEnrollData, but their IDs never reach
                    // SaveDataClaimList.
                    if (excelData2[columnIndex_forEESSN] != "")
                    {
                        //Check duplicate
                        var checkDupData = MyDataContext.EMR_Monthly_Enrolls
                            .Where(c =>
                                c.Active == true
                                && c.Month_Name == excelData2[columnIndex_forEnrollMonth]
                                && c.EESSN == excelData2[columnIndex_forEESSN]
                                && c.ClinicName == excelData2[columnIndex_forClinic]
                            ).FirstOrDefault();

                        if (checkDupData == null)
                        {
                            string response = SaveMonthlyEnrollData(excelData2[columnIndex_forEnrollMonth], excelData2[columnIndex_forFromDate], excelData2[columnIndex_forToDate],
                                excelData2[columnIndex_forClinic], excelData2[columnIndex_forEESSN], excelData2[columnIndex_forEEName], excelData2[columnIndex_forERSSN],
                                excelData2[columnIndex_forERName], RequestID);
                            // result is overwritten for every row, so the method returns only the
                            // last row's response.
                            result = response;

                            string[] response_result = response.Split('~');
                            // A successful response has the form "Success~EESSN~ID", so index 2 is
                            // the new Monthly_Enroll_ID. Rows whose save failed are skipped
                            // without stopping the loop.
                            if (response_result[0] == "Success")
                                MEID.Add(response_result[2]);
                           
                        }
                        else
                        {
                            // A duplicate ends the import and returns the offending EESSN. Earlier
                            // rows stay saved and are not sent to the API call.
                            return "Error : Duplicate Records ~ EESSN : " + checkDupData.EESSN;
                        }
                    }
                    else
                    {
                        return "Error : EESSN can't be blank";
                    }

                    MyDataContext.SubmitChanges();
                }

                // The API call runs only when at least one row was saved, and it receives IDs only
                // from this import.
                if(MEID.Count >= 1)
                    ControllerSSBAPICall.SaveDataClaimList(MEID, RequestID);

                return result;
            }
            catch (Exception ex)
            {
                // Import errors use the "Error : " prefix, not the "Error~" used elsewhere, so
                // callers splitting on '~' see the whole message in one field.
                return "Error : " + ex.Message.ToString();
            }

        }

        /// <summary>
        /// Inserts one monthly enrollment row, taking its ClinicID from the active station whose
        /// name matches clinicName. It commits at once in its own data context and returns
        /// "Success~EESSN~ID" or "Error~message".
        /// </summary>
        public static string SaveMonthlyEnrollData(string enrollMonth, string fromDate, string toDate, string clinicName, string eeSSN, string eeName, string erSSN, string erName, string RequestID)
        {
            try
            {
                if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create")) { throw new Exception("No Access."); }

                LINQ_EMRDataContext MyDataContext = new LINQ_EMRDataContext();
                EMR_Monthly_Enroll MyRecord = new EMR_Monthly_Enroll();

                var culture = new CultureInfo("en-US");
                // From and to dates are read as day/month/year. An unparsable value becomes
                // DateTime.MinValue, because TryParseExact overwrites the Today initializer.
                DateTime enrollMonthDate = DateTime.Today; DateTime.TryParseExact(fromDate, "dd/MM/yyyy", culture, DateTimeStyles.None, out enrollMonthDate);
                DateTime toDateDate = DateTime.Today; DateTime.TryParseExact(toDate, "dd/MM/yyyy", culture, DateTimeStyles.None, out toDateDate);

                //find clinic
                var getClinic = MyDataContext.EMR_StationViews.Where(c => c.Active == true && c.StationName == clinicName).FirstOrDefault();

                // When no active station has that exact name, getClinic is null and reading
                // StationID throws, so the row is not inserted and an "Error~" string is returned.
                MyRecord = new EMR_Monthly_Enroll
                {
                    Monthly_Enroll_ID = Guid.NewGuid().ToString(),
                    Month_Name = enrollMonth,
                    From_Date = enrollMonthDate,
                    To_Date = toDateDate,
                    ClinicID = getClinic.StationID,
                    ClinicName = clinicName,
                    EESSN = eeSSN,
                    EEName = eeName,
                    ERSSN = erSSN,
                    ERName = erName,
                    CreatedBy = RequestID,
                    CreatedOn = DateTime.Now,
                    Active = true,
                };
                MyRecord.ModifiedBy = RequestID;
                MyRecord.ModifiedOn = DateTime.Now;
                MyDataContext.EMR_Monthly_Enrolls.InsertOnSubmit(MyRecord);
                MyDataContext.SubmitChanges();

                return "Success~" + MyRecord.EESSN + "~" + MyRecord.Monthly_Enroll_ID;
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }

        /// <summary>
        /// Without read access this returns null instead of throwing, unlike the other read
        /// methods, so callers must check for null.
        /// </summary>
        public static string GetMonthlyEnrollJSONData(string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) { return null; }

            LINQ_EMRDataContext MyDataContext = new LINQ_EMRDataContext();
            List<EMR_Monthly_Enroll> Get_Record = MyDataContext.EMR_Monthly_Enrolls.Where(c => c.Active == true).ToList();

            dynamic json_data = new Newtonsoft.Json.Linq.JArray();
            foreach (EMR_Monthly_Enroll Item in Get_Record)
            {
                dynamic json_data_sub = new Newtonsoft.Json.Linq.JObject();
                json_data_sub.Monthly_Enroll_ID = Item.Monthly_Enroll_ID;
                json_data_sub.ClinicName = Item.ClinicName;
                json_data_sub.ClinicID = Item.ClinicID;
                json_data_sub.Month_Name = Item.Month_Name;
                json_data_sub.EESSN = Item.EESSN;
                json_data_sub.EEName = Item.EEName;
                json_data_sub.ERSSN = Item.ERSSN;
                json_data_sub.ERName = Item.ERName;
                json_data_sub.CreatedOn = Item.CreatedOn;
                json_data.Add(json_data_sub);
            }

            return json_data.ToString();
        }

        /// <summary>
        /// Sets a visit's enroll status by finding an active monthly row for the same patient SSN
        /// and clinic whose period covers the visit day. It does no access check of its own and
        /// passes RequestID on to Controller_EMRVisit.UpdateEnrollStatus.
        /// </summary>
        public static void checkIsEnroll(string visitID, string RequestID)
        {
            var culture = new CultureInfo("en-US");
            LINQ_EMRDataContext MyDataContext = new LINQ_EMRDataContext();

            //get visit info
            EMR_VisitView visitRecord = MyDataContext.EMR_VisitViews.Where(c => c.Active == true && c.VisitID == visitID).FirstOrDefault();

            // An unknown or inactive visit ID leaves visitRecord null, and a null VisitOn makes
            // .Value throw. Neither case is caught, so both exceptions reach the caller.
            DateTime visit_Date = visitRecord.VisitOn.Value.Date;
            Console.WriteLine("visit_Date : " + visit_Date.ToString());

            //check with monthly enroll table
            EMR_Monthly_Enroll checkMonthlyRecord = MyDataContext.EMR_Monthly_Enrolls.Where(c =>
                c.Active == true &&
                    c.EESSN == visitRecord.PerSSINo &&
                    c.ClinicID == visitRecord.StationID &&
                    (c.From_Date != null && c.To_Date != null) &&
                    (visit_Date >= c.From_Date.Value && visit_Date <= c.To_Date.Value)
                ).FirstOrDefault();

            // Any matching row marks the visit "Enroll"; no match, including rows with a missing
            // From_Date or To_Date, marks it "Non-Enroll".
            if (checkMonthlyRecord != null)
                Controller_EMRVisit.UpdateEnrollStatus(visitRecord.VisitID, "Enroll", RequestID);
            else
                Controller_EMRVisit.UpdateEnrollStatus(visitRecord.VisitID, "Non-Enroll", RequestID);

        }
    }
}
