/*
 * Builds a JSON text summary of one active visit record for a caller who holds read access. Fields
 * are copied from the visit view, the address is composed from its parts, and a clinic flag is set
 * by going from the visit's location to its station.
 */
using Newtonsoft.Json.Linq;
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using System;
using System.Linq;

namespace BRARETRO.Modules.EMR.Controllers
{
	public partial class Controller_EMRVisit
	{
		public static string GetVisitDetailForVisitRecord(string visit_id, string RequestID)
		{
			// The read-access check runs before any database query, and a false result throws.
			if (Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read") == false) throw new Exception("No Access.");

			LINQ_EMRDataContext db = new LINQ_EMRDataContext();

			// Only an active row with this VisitID is used, and the first one is taken if several
			// match.
			EMR_VisitForAllDataView visit_record = db.EMR_VisitForAllDataViews.Where(c => c.VisitID == visit_id && c.Active == true).FirstOrDefault();

			dynamic Response = new JObject();
			Response.VisitID = visit_record.VisitID;
			Response.VisitNo = visit_record.VisitNo;
			Response.PatientID = visit_record.PatientID;
			Response.PatientNo = visit_record.PatientNo;
			Response.PerSSINo = visit_record.PerSSINo;
			Response.PatientName = visit_record.PatientName;
			Response.FirstName = visit_record.FirstName;
			Response.Gender = visit_record.Gender;
			// Building, Road and Area each get a trailing ", " unless they equal "-", and State is
			// added bare. For example, "12", "-", "Market" and "North" give "12, Market, North".
			Response.AddressNo = ((visit_record.Building == "-") ? "" : visit_record.Building+", ") + ((visit_record.Road == "-") ? "" : visit_record.Road+", ") + ((visit_record.Area == "-") ? "" : visit_record.Area+", ") + ((visit_record.State == "-") ? "" : visit_record.State);
			Response.MobileNo = visit_record.MobileNo;
			Response.DoctorName = visit_record.DoctorName;
			Response.OrderID = visit_record.OrderID;
			Response.InvoiceID = visit_record.InvoiceID;
			Response.VisitRecordStatus = visit_record.VisitRecordStatus;
			Response.SpecialityID = visit_record.SpecialityID;
			Response.SpecialityTitle = visit_record.SpecialityTitle;
			Response.SpecialityCodeNo = visit_record.SpecialityCodeNo;
			Response.Sec_SpecialityID = visit_record.Sec_SpecialityID;
			Response.Sec_SpecialityTitle = visit_record.Sec_SpecialityTitle;
			Response.Sec_SpecialityCodeNo = visit_record.Sec_SpecialityCodeNo;
			Response.Ter_SpecialityID = visit_record.Ter_SpecialityID;
			Response.Ter_SpecialityTitle = visit_record.Ter_SpecialityTitle;
			Response.Ter_SpecialityCodeNo = visit_record.Ter_SpecialityCodeNo;
			Response.IsRetire = visit_record.IsRetire;
			Response.VisitType = visit_record.VisitType;
			Response.VisitOn = visit_record.VisitOn;
			Response.ProfileURL = visit_record.ProfileURL;
			// This is the string "false", not a boolean, and it becomes "true" only if both
			// lookups below succeed.
			Response.IsSSBclinic = "false";

			if(visit_record != null)
			{
				// The active station-location row for the visit's location gives the StationID,
				// and the station's IsSSBclinic value then passes through Convert.ToBoolean.
				var IsSSBclinic =db.EMR_StationLocationViews.Where(c => c.Active == true && c.LocationID == visit_record.LocationID).FirstOrDefault();

				if(IsSSBclinic != null)
				{
					var Station  = db.EMR_StationViews.Where(c => c.Active == true && c.StationID == IsSSBclinic.StationID).FirstOrDefault();
					if(Station != null && Convert.ToBoolean(Station.IsSSBclinic))
					{
						Response.IsSSBclinic = "true";
					}
				}
			}

			string day = Response.ToString();

			return day;

		}
	}
}
