/*
 * Declares an empty part of Controller_EMRVisit and a flat data class whose members are all
 * public, settable string properties with no logic.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Web;

namespace BRARETRO.Modules.EMR.Controllers
{
	public partial class Controller_EMRVisit
	{
	}
	/// <summary>
	/// Has no constructor or validation, so each property stays null until assigned; dates, age and
	/// vital readings are held as strings, so any parsing or formatting happens in the code that
	/// fills or reads them.
	/// </summary>
	public class MedicalCertificateReportObject
	{
		public string VisitID { get; set; }
		public string PaitentNo { get; set; }
		public string PerSSINo { get; set; }
		public string VisitNo { get; set; }
		public string PatientName { get; set; }
		public string Age { get; set; }
		/// <summary>
		/// VisitOn, InvoiceOn and FinalInvoiceDate keep whatever format the caller supplies, since
		/// nothing here parses them.
		/// </summary>
		public string VisitOn { get; set; }
		public string InvoiceOn { get; set; }
		public string InvoiceNo { get; set; }
		public string Status { get; set; }
		public string Complaints { get; set; }
		public string Diagnosis { get; set; }
		public string DocComment { get; set; }
		public string PysicalExam { get; set; }
		public string ProgressNote { get; set; }
		public string Medication { get; set; }
		public string Treatment { get; set; }
		public string FamilyHistory { get; set; }
		public string SocialHistory { get; set; }
		public string Allergies { get; set; }
		public string MedicalHistory { get; set; }
		public string DoctorName { get; set; }
		public string Sex { get; set; }
		public string dob { get; set; }
		public string Department { get; set; }
		public string height { get; set; }
		public string Weight { get; set; }
		public string Bp { get; set; }
		public string Pulse { get; set; }
		public string Temperature { get; set; }
		public string Oxygen { get; set; }
		public string Pain { get; set; }
		public string Respiratory { get; set; }
		public string VitalsingID { get; set; }
		public string PassportNo { get; set; }
		public string Contact { get; set; }
		public string DoctorNo { get; set; }
		public string DoctorContact { get; set; }
		/// <summary>
		/// Independent of MedicalHistory, so setting one leaves the other unchanged.
		/// </summary>
		public string MedicalHistory1 { get; set; }
		public string FinalInvoiceDate { get; set; }
		public string BloodGroup { get; set; }
	}
}
