/*
 * Static methods that read and change operator master records through a fresh LINQ to SQL data
 * context per call. Every method first passes the shared program code and the caller's RequestID
 * to the user access check with an action keyword (read, create, update or delete). The read
 * methods throw when access is refused. Save and delete return "Error~" strings instead, because
 * their check sits inside the try block. Deletion is soft: records are kept and marked inactive.
 * The read and search queries filter on Active.
 */
#pragma warning disable 1591
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using BRARETRO.Modules.EMR.LINQs;
using System.Web.Security;
using System.Web.Script.Serialization;
using Newtonsoft.Json.Linq;

namespace BRARETRO.Modules.EMR.Controllers
{
	public class Controller_MstOperator
	{
		/// <summary>
		/// Program code sent with every access check in this class.
		/// </summary>
		private static string AccessProgramCode = "CRM";

		public static List<Mst_OperatorView> GetAllOperator(string RequestID)
		{
			if (BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read") == false)
				throw new Exception("No Access.");

			LINQ_MasterDataContext db = new LINQ_MasterDataContext();

			// Sorted by OperatorCode descending, unlike the JSON lists, which sort by CreatedOn.
			List<Mst_OperatorView> data = db.Mst_OperatorViews.Where(c => c.Active == true).OrderByDescending(c => c.OperatorCode).ToList();
			return data;
		}

		public static Mst_OperatorView GetOperator(string operator_id, string RequestID)
		{
			if (BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read") == false)
				throw new Exception("No Access.");

			LINQ_MasterDataContext db = new LINQ_MasterDataContext();

			// Returns null when the ID is unknown or the record is inactive.
			Mst_OperatorView data = db.Mst_OperatorViews.Where(c => c.OperatorID == operator_id && c.Active == true).FirstOrDefault();
			return data;
		}

		public static string DeleteOperator(string operator_id, string RequestID)
		{
			LINQ_MasterDataContext db = new LINQ_MasterDataContext();
			try
			{
				if (BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "delete") == false)
					throw new Exception("No Access.");

				Mst_Operator data = new Mst_Operator();
				// Only an active record can be deleted, so deleting the same ID twice gives the
				// "can't find" error the second time.
				data = db.Mst_Operators.Where(c => c.OperatorID == operator_id && c.Active == true).FirstOrDefault();

				if (data == null) { return "Error~We can't find"; }

				// Soft delete: the row stays in the table and LastAction gets a new GUID, as on
				// every change.
				data.Active = false;
				data.ModifiedOn = DateTime.Now;
				data.ModifiedBy = RequestID;
				data.LastAction = Guid.NewGuid().ToString();
				// ContinueOnConflict makes SubmitChanges try every pending change before throwing;
				// the exception then comes back as "Error~" with its message.
				db.SubmitChanges(System.Data.Linq.ConflictMode.ContinueOnConflict);
				return "Success~";
			}
			catch (Exception ex)
			{
				return "Error~" + ex.Message;
			}

		}

		/// <summary>
		/// An empty or null operator_id creates a record and any other value updates one. Returns
		/// "Success~" plus the record's ID, or "Error~" plus a reason.
		/// </summary>
		public static string SaveOperator(string operator_id, string opt_code, string opt_type, string opt_name, string email, string status, string contact, string emergency_contact, string address, string title, string speciality, string qualification, string gender, string RequestID)
		{
			LINQ_MasterDataContext db;
			Mst_Operator data;
			try
			{
				db = new LINQ_MasterDataContext();
				data = new Mst_Operator();
				if (operator_id == "" || operator_id == null)
				{
					// Before inserting, looks for an active record that already has this code, so
					// active codes stay unique on create.
					data = db.Mst_Operators.Where(c => c.OperatorCode == opt_code && c.Active == true && (operator_id == "" || (operator_id != "" && c.OperatorID != operator_id))).FirstOrDefault();

					if (data == null)
					{
						if (BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create") == false)
							throw new Exception("No Access.");

						// A new record gets a fresh GUID as its OperatorID and is marked active,
						// with creation audit fields set from RequestID.
						data = new Mst_Operator { CreatedBy = RequestID, CreatedOn = DateTime.Now, Active = true, OperatorID = Guid.NewGuid().ToString(), LastAction = Guid.NewGuid().ToString() };
						db.Mst_Operators.InsertOnSubmit(data);
						operator_id = data.OperatorID;
					}
					else
					{
						if (data.OperatorCode == opt_code)
						{
							return "Error~Duplicate Operator Code";
						}
					}

				}
				else
				{
					if (BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update") == false)
						throw new Exception("No Access.");

					// Unlike the create path, this lookup ignores Active, so an inactive record
					// can still be updated.
					data = db.Mst_Operators.Where(c => c.OperatorID == operator_id).FirstOrDefault();
					if (data == null) throw new Exception("System cannot find the record");
				}

				data.ModifiedBy = RequestID;
				data.ModifiedOn = DateTime.Now;
				data.LastAction = Guid.NewGuid().ToString();

				// %27 is the URL-encoded apostrophe; it is decoded back to ' in the name and the
				// address.
				data.OperatorName = opt_name.Replace("%27", "'");
				// Null or empty code and email are stored as empty strings. The other fields are
				// stored as given.
				data.OperatorCode = String.IsNullOrEmpty(opt_code) ? "" : opt_code;
				data.OperatorType = opt_type;
				data.Email = String.IsNullOrEmpty(email) ? "" : email;
				data.Status = status;
				data.ContactInfo = contact;
				data.EmergencyContact = emergency_contact;
				data.Address = address.Replace("%27", "'");
				data.Title = title;
				data.Speciality = speciality;
				data.Qualification = qualification;
				// Convert.ToBoolean accepts "true" or "false" in any case and gives false for
				// null. Any other text throws a FormatException, which returns as "Error~".
				data.Gender = Convert.ToBoolean(gender);

				db.SubmitChanges();


				return "Success~" + data.OperatorID;
			}
			catch (Exception ex)
			{
				return "Error~" + ex.Message;
			}

		}

		public static string GetAllOperatorDataJSON(string RequestID)
		{
			if (BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read") == false)
				throw new Exception("No Access.");

			LINQ_MasterDataContext db = new LINQ_MasterDataContext();

			// Projects a subset of the columns, leaving out Title and Qualification, before
			// JavaScriptSerializer writes the list as a JSON array.
			List<Mst_OperatorView> data = db.Mst_OperatorViews.Where(c => c.Active == true).OrderByDescending(c => c.CreatedOn).Select(c => new Mst_OperatorView
			{
				OperatorID = c.OperatorID,
				OperatorCode = c.OperatorCode,
				OperatorType = c.OperatorType,
				OperatorName = c.OperatorName,
				Email = c.Email,
				Status = c.Status,
				ContactInfo = c.ContactInfo,
				EmergencyContact = c.EmergencyContact,
				Address = c.Address,
				Speciality = c.Speciality,
				Gender = c.Gender,
				CreatedByCode = c.CreatedByCode
			}).ToList();

			string xJSON = new JavaScriptSerializer().Serialize(data);
			return xJSON;
		}

		public static string GetAllOperatorJSON(string RequestID, string from_date, string to_date, string search_period, string search_date)
		{
			LINQ_MasterDataContext db = new LINQ_MasterDataContext();
			if (BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read") == false)
				throw new Exception("No Access.");

			DateTime from_date_search = DateTime.Today;
			DateTime to_date_search = DateTime.Today;


			// Both dates must match yyyy-MM-dd exactly, with a four-digit year and two-digit month
			// and day.
			DateTime.TryParseExact(from_date, "yyyy-MM-dd", new System.Globalization.CultureInfo("en-US"), System.Globalization.DateTimeStyles.None, out from_date_search);
			DateTime.TryParseExact(to_date, "yyyy-MM-dd", new System.Globalization.CultureInfo("en-US"), System.Globalization.DateTimeStyles.None, out to_date_search);


			// With search_period "true", records created between the two dates are returned, both
			// days included. With "false", only records from from_date's day are returned. Any
			// other value matches no records.
			List<Mst_OperatorView> data = db.Mst_OperatorViews.Where(c => c.Active == true
				&& ((search_period == "true" && c.CreatedOn.Date >= from_date_search.Date && c.CreatedOn.Date <= to_date_search.Date)
				|| (search_period == "false" && c.CreatedOn.Date == from_date_search.Date))

			).OrderByDescending(c => c.CreatedOn).ToList();

			// Builds the JSON by hand with dynamic JObjects. Unlike the serializer-based method,
			// it includes Title and Qualification.
			dynamic xJSON = new JArray();
			foreach (Mst_OperatorView Records in data)
			{
				dynamic opt = new JObject();
				opt.OperatorID = Records.OperatorID;
				opt.OperatorCode = Records.OperatorCode;
				opt.OperatorType = Records.OperatorType;
				opt.OperatorName = Records.OperatorName;
				opt.Email = Records.Email;
				opt.Status = Records.Status;
				opt.ContactInfo = Records.ContactInfo;
				opt.EmergencyContact = Records.EmergencyContact;
				opt.Address = Records.Address;
				opt.Title = Records.Title;
				opt.Speciality = Records.Speciality;
				opt.Qualification = Records.Qualification;
				opt.Gender = Records.Gender;

				xJSON.Add(opt);
			}
			string xDATA = xJSON.ToString();
			return xDATA;
		}


		// Single Search 
		public static string do_single_search(string search_text, string RequestID)
		{
			if (BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read") == false)
				throw new Exception("No Access.");

			LINQ_MasterDataContext db = new LINQ_MasterDataContext();


			// Matches search_text as a substring of any of nine text columns, keeping only active
			// records and returning just their IDs.
			var xLIST = db.Mst_Operators.Where(c => (c.OperatorName.Contains(search_text) || c.OperatorCode.Contains(search_text) || c.OperatorType.Contains(search_text) || c.Address.Contains(search_text) || c.Qualification.Contains(search_text) || c.Email.Contains(search_text) || c.ContactInfo.Contains(search_text) || c.EmergencyContact.Contains(search_text) || c.Title.Contains(search_text)) && c.Active == true).Select(c => c.OperatorID).ToList();

			// Exactly one match returns "1~" plus its ID. Zero or several matches return "0~" plus
			// a count message.
			if (xLIST.Count == 1)
			{
				return "1~" + xLIST[0];
			}
			else
			{
				// N0 groups digits in the current culture's format, so 1234 matches show as "Found
				// 1,234 record(s)." under en-US.
				return string.Format("0~Found {0} record(s).", xLIST.Count.ToString("N0"));
			}

		}
	}
}
