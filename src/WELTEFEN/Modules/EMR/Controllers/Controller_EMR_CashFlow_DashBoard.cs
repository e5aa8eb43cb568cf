/*
 * Reads cash-flow, income, expense, letter and visit figures for dashboard use over a date range,
 * and returns them as a result list or as JSON array text. Every public method first checks read
 * access to the program code held in the shared static field and throws if it is refused. Each
 * method then turns its optional yyyy-MM-dd start and end strings into dates, defaulting to today.
 * It queries a finance or EMR LINQ data context and, in all but the first method, copies each row
 * into a small JObject.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using Newtonsoft.Json.Linq;

namespace BRARETRO.Modules.EMR.Controllers
{
	/// <summary>
	/// Stateless static holder; each call builds its own data context, so calls share nothing but
	/// the access code.
	/// </summary>
	public class Controller_EMR_CashFlow_DashBoard
	{
		/// <summary>
		/// Program code passed to every access check; changing it changes which permission gates
		/// all methods here.
		/// </summary>
		private static string AccessProgramCode = "FINANCE";

		/// <summary>
		/// Returns the stored procedure's typed rows directly rather than JSON; both bounds fall
		/// back to today, so with no dates the range is one day.
		/// </summary>
		public static System.Collections.Generic.List<BRARETRO.Modules.EMR.LINQs.Monthly_Cash_FlowResult> GetAllMonthlyCashFlow(string from_date, string to_date, string RequestID)
		{
			// Runs before any parsing or query, so a refused caller never reaches the database and
			// gets a plain Exception instead of data.
			if (BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read") == false)
			{
				throw new Exception("No Access.");
			}
			// Defaults hold only when a string is null or empty; any other text must match
			// yyyy-MM-dd exactly or ParseExact throws FormatException.
			DateTime search_from_date = DateTime.Today;
			DateTime search_to_date = DateTime.Today;
			// A fixed culture keeps parsing from depending on the server's regional settings.
			System.Globalization.CultureInfo provider = new System.Globalization.CultureInfo("en-US");
			if (from_date != "" && from_date != null)
			{
				search_from_date = DateTime.ParseExact(from_date, "yyyy-MM-dd", provider);
			}
			if (to_date != "" && to_date != null)
			{
				search_to_date = DateTime.ParseExact(to_date, "yyyy-MM-dd", provider);
			}
			BRARETRO.Modules.EMR.LINQs.LINQ_FinanceDataContext fin = new BRARETRO.Modules.EMR.LINQs.LINQ_FinanceDataContext();
			return fin.Monthly_Cash_Flow(search_from_date, search_to_date).ToList();
		}

		/// <summary>
		/// The status string is passed unchanged to the detail procedure, which does the filtering.
		/// </summary>
		public static string GetCashFlowListByMonthlyDashBoard(string startdate, string enddate, string status, string RequestID)
		{
			if (BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read") == false)
			{
				throw new Exception("No Access.");
			}
			BRARETRO.Modules.EMR.LINQs.LINQ_FinanceDataContext fin = new BRARETRO.Modules.EMR.LINQs.LINQ_FinanceDataContext();
			DateTime search_from_date = DateTime.Today;
			DateTime search_to_date = DateTime.Today;
			System.Globalization.CultureInfo provider = new System.Globalization.CultureInfo("en-US");
			if (startdate != "" && startdate != null)
			{
				search_from_date = DateTime.ParseExact(startdate, "yyyy-MM-dd", provider);
			}
			if (enddate != "" && enddate != null)
			{
				search_to_date = DateTime.ParseExact(enddate, "yyyy-MM-dd", provider);
			}
			var monthlyList = fin.Monthly_Cash_Flow_detail(search_from_date, search_to_date, status).ToList();
			dynamic cashflow_arr = new Newtonsoft.Json.Linq.JArray();

			foreach (var row in monthlyList)
			{
				dynamic cashflow_obj = new Newtonsoft.Json.Linq.JObject();
				// The row's datee must have a value, since .Value throws on null; a row on the 7th
				// of a month gives day "07" and invoicedate "07-MM-yyyy" using that row's month
				// and year.
				cashflow_obj.day = row.datee.Value.Date.ToString("dd");
				cashflow_obj.val = row.Amount;
				cashflow_obj.invoicedate = row.datee.Value.Date.ToString("dd-MM-yyyy");
				cashflow_arr.Add(cashflow_obj);

			}
			// Serialises the array as indented JSON text; no rows gives "[]".
			return cashflow_arr.ToString();
		}

		/// <summary>
		/// Emits one object per procedure row with the row's sessiones and per values copied as
		/// they come.
		/// </summary>
		public static string GetCashFlowSessionListByMonthlyDashBoard(string startdate, string enddate, string RequestID)
		{
			if (BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read") == false)
			{
				throw new Exception("No Access.");
			}
			BRARETRO.Modules.EMR.LINQs.LINQ_FinanceDataContext fin = new BRARETRO.Modules.EMR.LINQs.LINQ_FinanceDataContext();
			DateTime search_from_date = DateTime.Today;
			DateTime search_to_date = DateTime.Today;
			System.Globalization.CultureInfo provider = new System.Globalization.CultureInfo("en-US");
			if (startdate != "" && startdate != null)
			{
				search_from_date = DateTime.ParseExact(startdate, "yyyy-MM-dd", provider);
			}
			if (enddate != "" && enddate != null)
			{
				search_to_date = DateTime.ParseExact(enddate, "yyyy-MM-dd", provider);
			}

			var totalincome_amt = fin.Fin_IncomeViews.Where(c => c.Active == true && (c.IncomeOn.Value.Date >= search_from_date) && c.IncomeOn.Value.Date <= search_to_date).Select(c => c.Amount).Sum();
			// The procedure does the grouping; this method only reshapes its rows.
			var monthlyList = fin.Monthly_session_income(search_from_date, search_to_date).ToList();
			dynamic cashflow_arr = new Newtonsoft.Json.Linq.JArray();


			foreach (var row in monthlyList)
			{
				dynamic cashflow_obj = new Newtonsoft.Json.Linq.JObject();
				cashflow_obj.sessiones = row.sessiones;

				cashflow_obj.per = row.per ;


				cashflow_arr.Add(cashflow_obj);

			}
			return cashflow_arr.ToString();
		}

		/// <summary>
		/// Counts letters per active letter type, so the result has one entry per type even when
		/// its count is zero.
		/// </summary>
		public static string GetListLetterCountByMonthlyDashBoard(string startdate, string enddate, string visit_status, string Clinic_id, string RequestID)
		{
			if (BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read") == false)
			{
				throw new Exception("No Access.");
			}
			BRARETRO.Modules.EMR.LINQs.LINQ_EMRDataContext xEMR = new BRARETRO.Modules.EMR.LINQs.LINQ_EMRDataContext();
			DateTime search_from_date = DateTime.Today;
			DateTime search_to_date = DateTime.Today;
			System.Globalization.CultureInfo provider = new System.Globalization.CultureInfo("en-US");
			if (startdate != "" && startdate != null)
			{
				search_from_date = DateTime.ParseExact(startdate, "yyyy-MM-dd", provider);
			}
			if (enddate != "" && enddate != null)
			{
				search_to_date = DateTime.ParseExact(enddate, "yyyy-MM-dd", provider);
			}
			// Sorting by LetterTitle fixes the output order, but the label written out is
			// LetterTypeName.
			var monthlyList = xEMR.EMR_LetterTypes.Where(c => c.Active == true).OrderBy(c => c.LetterTitle).ToList();
			dynamic cashflow_arr = new Newtonsoft.Json.Linq.JArray();

			foreach (var row in monthlyList)
			{
				// An empty Clinic_id means all stations and visit_status "All" means all clinic
				// types; comparing CreatedOn.Date keeps both end days inclusive. This runs one
				// count query per letter type.
				int count = xEMR.EMR_PatientLetterViews.Where(c => c.Active == true && c.LetterTypeID == row.LetterTypeID && (Clinic_id == "" || c.StationID == Clinic_id) && (visit_status == "All" || c.ClinicTypeID == visit_status)
				&& (c.CreatedOn.Date >= search_from_date && c.CreatedOn.Date <= search_to_date)).Count();
				dynamic cashflow_obj = new Newtonsoft.Json.Linq.JObject();
				// Uses the same sessiones/per key names as the session methods, so these results
				// have the same JSON shape.
				cashflow_obj.sessiones = row.LetterTypeName;
				cashflow_obj.per = count;
				cashflow_arr.Add(cashflow_obj);

			}
			return cashflow_arr.ToString();
		}

		/// <summary>
		/// Passes visit_status and Clinic_id straight to the procedure, unlike the letter count
		/// method, which applies them in its own filter.
		/// </summary>
		public static string GetListLetterCountByMonthlyDashBoard2(string startdate, string enddate, string visit_status, string Clinic_id, string RequestID)
		{
			if (BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read") == false)
			{
				throw new Exception("No Access.");
			}
			BRARETRO.Modules.EMR.LINQs.LINQ_EMRDataContext fin = new BRARETRO.Modules.EMR.LINQs.LINQ_EMRDataContext();
			DateTime search_from_date = DateTime.Today;
			DateTime search_to_date = DateTime.Today;
			System.Globalization.CultureInfo provider = new System.Globalization.CultureInfo("en-US");
			if (startdate != "" && startdate != null)
			{
				search_from_date = DateTime.ParseExact(startdate, "yyyy-MM-dd", provider);
			}
			if (enddate != "" && enddate != null)
			{
				search_to_date = DateTime.ParseExact(enddate, "yyyy-MM-dd", provider);
			}
			var monthlyList = fin.Daily_Patient_VisitDisease(search_from_date, search_to_date, visit_status, Clinic_id).ToList();
			dynamic cashflow_arr = new Newtonsoft.Json.Linq.JArray();

			foreach (var row in monthlyList)
			{
				dynamic cashflow_obj = new Newtonsoft.Json.Linq.JObject();
				// Rows without a SpecialityCodeNo are left out, so the array can be shorter than
				// the procedure result.
				if (row.SpecialityCodeNo != null)
				{
					cashflow_obj.sessiones = row.SpecialityCodeNo;
					cashflow_obj.per = row.VisitCount;
					cashflow_arr.Add(cashflow_obj);
				}

			}
			return cashflow_arr.ToString();
		}

		/// <summary>
		/// Follows the session-income method step for step but reads the expense procedure.
		/// </summary>
		public static string GetCashFlowSessionListByMonthlyDashBoardExpense(string startdate, string enddate, string RequestID)
		{
			if (BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read") == false)
			{
				throw new Exception("No Access.");
			}
			BRARETRO.Modules.EMR.LINQs.LINQ_FinanceDataContext fin = new BRARETRO.Modules.EMR.LINQs.LINQ_FinanceDataContext();
			DateTime search_from_date = DateTime.Today;
			DateTime search_to_date = DateTime.Today;
			System.Globalization.CultureInfo provider = new System.Globalization.CultureInfo("en-US");
			if (startdate != "" && startdate != null)
			{
				search_from_date = DateTime.ParseExact(startdate, "yyyy-MM-dd", provider);
			}
			if (enddate != "" && enddate != null)
			{
				search_to_date = DateTime.ParseExact(enddate, "yyyy-MM-dd", provider);
			}

			var totalincome_amt = fin.Fin_IncomeViews.Where(c => c.Active == true && (c.IncomeOn.Value.Date >= search_from_date) && c.IncomeOn.Value.Date <= search_to_date).Select(c => c.Amount).Sum();
			// Only these procedure rows reach the output; each becomes one sessiones/per object.
			var monthlyList = fin.Monthly_session_expense(search_from_date, search_to_date).ToList();
			dynamic cashflow_arr = new Newtonsoft.Json.Linq.JArray();


			foreach (var row in monthlyList)
			{
				dynamic cashflow_obj = new Newtonsoft.Json.Linq.JObject();
				cashflow_obj.sessiones = row.sessiones;

				cashflow_obj.per = row.per;


				cashflow_arr.Add(cashflow_obj);

			}
			return cashflow_arr.ToString();
		}

	}
}
