/*
 * Declares four LINQ to SQL row types. Each one holds the columns of one report result set as
 * nullable values. Every public property carries a ColumnAttribute: its Storage names the private
 * backing field, and its DbType records the SQL type and width. When LINQ to SQL materializes a
 * row, it writes those fields directly rather than going through the setters. The classes share no
 * state and call nothing. Callers read them after a query, or fill them by hand, and in that case
 * the setters accept any value without checking the declared width.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data.Linq.Provider;
using System.Linq.Expressions;

namespace BRARETRO.Modules.EMR.LINQs
{
	/// <summary>
	/// Row shape combining station, patient, employer and visit columns with vital signs. Pulse,
	/// BloodPressure, Weight, Height and Temperature are all mapped as strings, so any numeric
	/// parsing, range check or unit conversion has to happen in the code that reads these rows.
	/// </summary>
	public class Report_SHA_5Result
	{
		
		/// <summary>
		/// Backing field named by the Storage string in the StationName mapping. LINQ to SQL finds
		/// the field by that string, so renaming any field in this file without updating its
		/// attribute breaks materialization of that column.
		/// </summary>
		private string _StationName;
		
		private string _PatientName;
		
		private string _PatientNo;
		
		private string _PerSSINo;
		
		private string _Gender;
		
		private string _MRDType;
		
		/// <summary>
		/// Nullable so a NULL in the result column can be held as null; a plain DateTime has no
		/// value that could stand for a missing date.
		/// </summary>
		private System.Nullable<System.DateTime> _RegistrationOn;
		
		private string _AddressNo;
		
		private string _MobileNo;
		
		private string _FatherName;
		
		private string _Occupation;
		
		private string _Establishment;
		
		private string _EstablishmentAddress;
		
		private string _EmployerPhoneNo;
		
		private string _EmployerCodeNo;
		
		private string _VisitNo;
		
		private System.Nullable<System.DateTime> _VisitOn;
		
		private string _Medication;
		
		private string _SpecialityCodeNo;
		
		private string _Remark;
		
		private string _Pulse;
		
		private string _BloodPressure;
		
		private string _Weight;
		
		private string _Height;
		
		private string _Temperature;
		
		/// <summary>
		/// A separate column from _Height with its own declared width of NVarChar(106). Setting
		/// either property never touches the other, so code that changes one height does not keep
		/// the two consistent.
		/// </summary>
		private string _heightasfeet;
		
		private string _BloodGroup;
		
		private string _FirstName;
		
		/// <summary>
		/// A column distinct from _StationName, with a declared width of NVarChar(500) against
		/// 2000. The two are filled independently, so they can differ on the same row.
		/// </summary>
		private string _StationName1;
		
		private string _HSADay;
		
		private string _HSAType;
		
		private string _Complaint;
		
		/// <summary>
		/// The parameterless constructor lets LINQ to SQL create an empty instance before writing
		/// the mapped fields. Every field starts as null, so a column absent from a result set
		/// stays null rather than failing.
		/// </summary>
		public Report_SHA_5Result()
		{
		}
		
		/// <summary>
		/// The attribute sets no Name, so the result column is matched by the member name
		/// StationName; renaming the property changes which column it binds to. The declared width
		/// of 2000 characters lives only in the attribute.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StationName", DbType="NVarChar(2000)")]
		public string StationName
		{
			get
			{
				return this._StationName;
			}
			set
			{
				// The inequality test only skips writing an equal value. String != compares
				// contents ordinally, and nothing such as a change event depends on the branch, so
				// the outcome is the same as a plain assignment.
				if ((this._StationName != value))
				{
					this._StationName = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PatientName", DbType="NVarChar(50)")]
		public string PatientName
		{
			get
			{
				return this._PatientName;
			}
			set
			{
				if ((this._PatientName != value))
				{
					this._PatientName = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PatientNo", DbType="NVarChar(200)")]
		public string PatientNo
		{
			get
			{
				return this._PatientNo;
			}
			set
			{
				if ((this._PatientNo != value))
				{
					this._PatientNo = value;
				}
			}
		}
		
		/// <summary>
		/// PerSSINo here and SSINo in the other row types are different member names, so each binds
		/// only to a result column with its own exact name.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PerSSINo", DbType="NVarChar(50)")]
		public string PerSSINo
		{
			get
			{
				return this._PerSSINo;
			}
			set
			{
				if ((this._PerSSINo != value))
				{
					this._PerSSINo = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Gender", DbType="NVarChar(50)")]
		public string Gender
		{
			get
			{
				return this._Gender;
			}
			set
			{
				if ((this._Gender != value))
				{
					this._Gender = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MRDType", DbType="NVarChar(50)")]
		public string MRDType
		{
			get
			{
				return this._MRDType;
			}
			set
			{
				if ((this._MRDType != value))
				{
					this._MRDType = value;
				}
			}
		}
		
		/// <summary>
		/// Nullable&lt;DateTime&gt; is mapped to a DateTime column; a NULL in the row leaves this
		/// property null, which readers must check before using the date.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RegistrationOn", DbType="DateTime")]
		public System.Nullable<System.DateTime> RegistrationOn
		{
			get
			{
				return this._RegistrationOn;
			}
			set
			{
				// Lifted comparison: null against null counts as equal and skips the write, while
				// a date against null counts as different, so assigning null does clear a stored
				// date.
				if ((this._RegistrationOn != value))
				{
					this._RegistrationOn = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AddressNo", DbType="NVarChar(50)")]
		public string AddressNo
		{
			get
			{
				return this._AddressNo;
			}
			set
			{
				if ((this._AddressNo != value))
				{
					this._AddressNo = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MobileNo", DbType="NVarChar(50)")]
		public string MobileNo
		{
			get
			{
				return this._MobileNo;
			}
			set
			{
				if ((this._MobileNo != value))
				{
					this._MobileNo = value;
				}
			}
		}
		
		/// <summary>
		/// NChar is fixed width, so a name read from this column comes back padded with trailing
		/// spaces up to 100 characters. Comparisons against unpadded strings fail unless the
		/// padding is trimmed first.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FatherName", DbType="NChar(100)")]
		public string FatherName
		{
			get
			{
				return this._FatherName;
			}
			set
			{
				if ((this._FatherName != value))
				{
					this._FatherName = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Occupation", DbType="NVarChar(100)")]
		public string Occupation
		{
			get
			{
				return this._Occupation;
			}
			set
			{
				if ((this._Occupation != value))
				{
					this._Occupation = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Establishment", DbType="NVarChar(200)")]
		public string Establishment
		{
			get
			{
				return this._Establishment;
			}
			set
			{
				if ((this._Establishment != value))
				{
					this._Establishment = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EstablishmentAddress", DbType="NVarChar(200)")]
		public string EstablishmentAddress
		{
			get
			{
				return this._EstablishmentAddress;
			}
			set
			{
				if ((this._EstablishmentAddress != value))
				{
					this._EstablishmentAddress = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmployerPhoneNo", DbType="NVarChar(50)")]
		public string EmployerPhoneNo
		{
			get
			{
				return this._EmployerPhoneNo;
			}
			set
			{
				if ((this._EmployerPhoneNo != value))
				{
					this._EmployerPhoneNo = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmployerCodeNo", DbType="NVarChar(100)")]
		public string EmployerCodeNo
		{
			get
			{
				return this._EmployerCodeNo;
			}
			set
			{
				if ((this._EmployerCodeNo != value))
				{
					this._EmployerCodeNo = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VisitNo", DbType="NVarChar(200)")]
		public string VisitNo
		{
			get
			{
				return this._VisitNo;
			}
			set
			{
				if ((this._VisitNo != value))
				{
					this._VisitNo = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VisitOn", DbType="DateTime")]
		public System.Nullable<System.DateTime> VisitOn
		{
			get
			{
				return this._VisitOn;
			}
			set
			{
				if ((this._VisitOn != value))
				{
					this._VisitOn = value;
				}
			}
		}
		
		/// <summary>
		/// Declared as NVarChar(4000), the widest bounded width in this class, shared only with
		/// HSADay, HSAType and Complaint.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Medication", DbType="NVarChar(4000)")]
		public string Medication
		{
			get
			{
				return this._Medication;
			}
			set
			{
				if ((this._Medication != value))
				{
					this._Medication = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SpecialityCodeNo", DbType="NVarChar(500)")]
		public string SpecialityCodeNo
		{
			get
			{
				return this._SpecialityCodeNo;
			}
			set
			{
				if ((this._SpecialityCodeNo != value))
				{
					this._SpecialityCodeNo = value;
				}
			}
		}
		
		/// <summary>
		/// The declared width NVarChar(551) is recorded as is; the setter neither truncates nor
		/// rejects a longer string assigned in code.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Remark", DbType="NVarChar(551)")]
		public string Remark
		{
			get
			{
				return this._Remark;
			}
			set
			{
				if ((this._Remark != value))
				{
					this._Remark = value;
				}
			}
		}
		
		/// <summary>
		/// A string rather than a number, so a value such as "72" must be parsed by the reader, and
		/// text that is not a number is kept unchanged.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Pulse", DbType="NVarChar(54)")]
		public string Pulse
		{
			get
			{
				return this._Pulse;
			}
			set
			{
				if ((this._Pulse != value))
				{
					this._Pulse = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BloodPressure", DbType="NVarChar(105)")]
		public string BloodPressure
		{
			get
			{
				return this._BloodPressure;
			}
			set
			{
				if ((this._BloodPressure != value))
				{
					this._BloodPressure = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Weight", DbType="NVarChar(53)")]
		public string Weight
		{
			get
			{
				return this._Weight;
			}
			set
			{
				if ((this._Weight != value))
				{
					this._Weight = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Height", DbType="NVarChar(50)")]
		public string Height
		{
			get
			{
				return this._Height;
			}
			set
			{
				if ((this._Height != value))
				{
					this._Height = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Temperature", DbType="NVarChar(53)")]
		public string Temperature
		{
			get
			{
				return this._Temperature;
			}
			set
			{
				if ((this._Temperature != value))
				{
					this._Temperature = value;
				}
			}
		}
		
		/// <summary>
		/// Lower-case member name kept as it stands, because the attribute gives no Name and the
		/// member name is what binds the result column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_heightasfeet", DbType="NVarChar(106)")]
		public string heightasfeet
		{
			get
			{
				return this._heightasfeet;
			}
			set
			{
				if ((this._heightasfeet != value))
				{
					this._heightasfeet = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BloodGroup", DbType="NVarChar(50)")]
		public string BloodGroup
		{
			get
			{
				return this._BloodGroup;
			}
			set
			{
				if ((this._BloodGroup != value))
				{
					this._BloodGroup = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FirstName", DbType="NVarChar(50)")]
		public string FirstName
		{
			get
			{
				return this._FirstName;
			}
			set
			{
				if ((this._FirstName != value))
				{
					this._FirstName = value;
				}
			}
		}
		
		/// <summary>
		/// Binds only to a column literally named StationName1, never to StationName, so the two
		/// are read separately even when their values match.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StationName1", DbType="NVarChar(500)")]
		public string StationName1
		{
			get
			{
				return this._StationName1;
			}
			set
			{
				if ((this._StationName1 != value))
				{
					this._StationName1 = value;
				}
			}
		}
		
		/// <summary>
		/// HSADay and HSAType are free text of up to 4000 characters, not numbers or enumerations,
		/// so any meaning in their contents is left to the caller.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HSADay", DbType="NVarChar(4000)")]
		public string HSADay
		{
			get
			{
				return this._HSADay;
			}
			set
			{
				if ((this._HSADay != value))
				{
					this._HSADay = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HSAType", DbType="NVarChar(4000)")]
		public string HSAType
		{
			get
			{
				return this._HSAType;
			}
			set
			{
				if ((this._HSAType != value))
				{
					this._HSAType = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Complaint", DbType="NVarChar(4000)")]
		public string Complaint
		{
			get
			{
				return this._Complaint;
			}
			set
			{
				if ((this._Complaint != value))
				{
					this._Complaint = value;
				}
			}
		}
	}
	
	/// <summary>
	/// Row shape built around a letter number, patient, referral station and approval. The address
	/// is split across AddressNo, Lane, Road and Area columns, and the reader joins them if a
	/// single address line is needed.
	/// </summary>
	public class Report_SHA_6Result
	{
		
		private string _StationName;
		
		private string _LetterNo;
		
		private string _PatientName;
		
		private string _SpecialityCodeNo;
		
		private string _ProvisionalDiagnosis;
		
		private string _referralstationname;
		
		private string _locationname;
		
		private string _SSINo;
		
		private string _DoctorName;
		
		/// <summary>
		/// Nullable&lt;int&gt; so a NULL age from the row stays null instead of becoming 0, which
		/// keeps a missing age distinguishable from an age of zero.
		/// </summary>
		private System.Nullable<int> _age;
		
		private string _Gender;
		
		private string _ApprovalRemark;
		
		private System.Nullable<System.DateTime> _ApprovedOn;
		
		private string _AddressNo;
		
		private string _Lane;
		
		private string _Road;
		
		private string _Area;
		
		public Report_SHA_6Result()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StationName", DbType="NVarChar(2000)")]
		public string StationName
		{
			get
			{
				return this._StationName;
			}
			set
			{
				if ((this._StationName != value))
				{
					this._StationName = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LetterNo", DbType="NVarChar(50)")]
		public string LetterNo
		{
			get
			{
				return this._LetterNo;
			}
			set
			{
				if ((this._LetterNo != value))
				{
					this._LetterNo = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PatientName", DbType="NVarChar(50)")]
		public string PatientName
		{
			get
			{
				return this._PatientName;
			}
			set
			{
				if ((this._PatientName != value))
				{
					this._PatientName = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SpecialityCodeNo", DbType="NVarChar(500)")]
		public string SpecialityCodeNo
		{
			get
			{
				return this._SpecialityCodeNo;
			}
			set
			{
				if ((this._SpecialityCodeNo != value))
				{
					this._SpecialityCodeNo = value;
				}
			}
		}
		
		/// <summary>
		/// NVarChar(MAX) puts no declared width on the diagnosis text, unlike the bounded columns
		/// around it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProvisionalDiagnosis", DbType="NVarChar(MAX)")]
		public string ProvisionalDiagnosis
		{
			get
			{
				return this._ProvisionalDiagnosis;
			}
			set
			{
				if ((this._ProvisionalDiagnosis != value))
				{
					this._ProvisionalDiagnosis = value;
				}
			}
		}
		
		/// <summary>
		/// Lower-case name used verbatim; since the attribute has no Name, only a result column
		/// named referralstationname binds to it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_referralstationname", DbType="NVarChar(500)")]
		public string referralstationname
		{
			get
			{
				return this._referralstationname;
			}
			set
			{
				if ((this._referralstationname != value))
				{
					this._referralstationname = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_locationname", DbType="NVarChar(500)")]
		public string locationname
		{
			get
			{
				return this._locationname;
			}
			set
			{
				if ((this._locationname != value))
				{
					this._locationname = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SSINo", DbType="NVarChar(200)")]
		public string SSINo
		{
			get
			{
				return this._SSINo;
			}
			set
			{
				if ((this._SSINo != value))
				{
					this._SSINo = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DoctorName", DbType="NVarChar(50)")]
		public string DoctorName
		{
			get
			{
				return this._DoctorName;
			}
			set
			{
				if ((this._DoctorName != value))
				{
					this._DoctorName = value;
				}
			}
		}
		
		/// <summary>
		/// Int column exposed as Nullable&lt;int&gt;; the lifted != in the setter treats null and a
		/// number as different, so null can overwrite a stored age.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_age", DbType="Int")]
		public System.Nullable<int> age
		{
			get
			{
				return this._age;
			}
			set
			{
				if ((this._age != value))
				{
					this._age = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Gender", DbType="NVarChar(50)")]
		public string Gender
		{
			get
			{
				return this._Gender;
			}
			set
			{
				if ((this._Gender != value))
				{
					this._Gender = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ApprovalRemark", DbType="NVarChar(1000)")]
		public string ApprovalRemark
		{
			get
			{
				return this._ApprovalRemark;
			}
			set
			{
				if ((this._ApprovalRemark != value))
				{
					this._ApprovalRemark = value;
				}
			}
		}
		
		/// <summary>
		/// Approval date, nullable like the other DateTime columns, so a row read before any
		/// approval can carry null here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ApprovedOn", DbType="DateTime")]
		public System.Nullable<System.DateTime> ApprovedOn
		{
			get
			{
				return this._ApprovedOn;
			}
			set
			{
				if ((this._ApprovedOn != value))
				{
					this._ApprovedOn = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AddressNo", DbType="NVarChar(50)")]
		public string AddressNo
		{
			get
			{
				return this._AddressNo;
			}
			set
			{
				if ((this._AddressNo != value))
				{
					this._AddressNo = value;
				}
			}
		}
		
		/// <summary>
		/// One of the four address parts. Each has its own declared width, 50 for AddressNo and 200
		/// for Lane, Road and Area, and the parts are stored without any joining or trimming.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Lane", DbType="NVarChar(200)")]
		public string Lane
		{
			get
			{
				return this._Lane;
			}
			set
			{
				if ((this._Lane != value))
				{
					this._Lane = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Road", DbType="NVarChar(200)")]
		public string Road
		{
			get
			{
				return this._Road;
			}
			set
			{
				if ((this._Road != value))
				{
					this._Road = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Area", DbType="NVarChar(200)")]
		public string Area
		{
			get
			{
				return this._Area;
			}
			set
			{
				if ((this._Area != value))
				{
					this._Area = value;
				}
			}
		}
	}
	
	/// <summary>
	/// Same column layout as Report_SHA_6Result, except that ClinicalFindings takes the place of
	/// ProvisionalDiagnosis and there is no SpecialityCodeNo or DoctorName. The two types are
	/// separate classes, so a width or type change in one does not reach the other.
	/// </summary>
	public class Report_HSA_9Result
	{
		
		private string _StationName;
		
		private string _LetterNo;
		
		private string _PatientName;
		
		private string _ClinicalFindings;
		
		private string _referralstationname;
		
		private string _locationname;
		
		private string _ApprovalRemark;
		
		private string _SSINo;
		
		private System.Nullable<int> _age;
		
		private string _Gender;
		
		private System.Nullable<System.DateTime> _ApprovedOn;
		
		private string _AddressNo;
		
		private string _Lane;
		
		private string _Road;
		
		private string _Area;
		
		/// <summary>
		/// Parameterless constructor used for materialization; all fields start null, including age
		/// and ApprovedOn.
		/// </summary>
		public Report_HSA_9Result()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StationName", DbType="NVarChar(2000)")]
		public string StationName
		{
			get
			{
				return this._StationName;
			}
			set
			{
				if ((this._StationName != value))
				{
					this._StationName = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LetterNo", DbType="NVarChar(50)")]
		public string LetterNo
		{
			get
			{
				return this._LetterNo;
			}
			set
			{
				if ((this._LetterNo != value))
				{
					this._LetterNo = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PatientName", DbType="NVarChar(50)")]
		public string PatientName
		{
			get
			{
				return this._PatientName;
			}
			set
			{
				if ((this._PatientName != value))
				{
					this._PatientName = value;
				}
			}
		}
		
		/// <summary>
		/// Unbounded NVarChar(MAX) text mapped to a plain string; any length limit must be applied
		/// by the caller.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ClinicalFindings", DbType="NVarChar(MAX)")]
		public string ClinicalFindings
		{
			get
			{
				return this._ClinicalFindings;
			}
			set
			{
				if ((this._ClinicalFindings != value))
				{
					this._ClinicalFindings = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_referralstationname", DbType="NVarChar(500)")]
		public string referralstationname
		{
			get
			{
				return this._referralstationname;
			}
			set
			{
				if ((this._referralstationname != value))
				{
					this._referralstationname = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_locationname", DbType="NVarChar(500)")]
		public string locationname
		{
			get
			{
				return this._locationname;
			}
			set
			{
				if ((this._locationname != value))
				{
					this._locationname = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ApprovalRemark", DbType="NVarChar(1000)")]
		public string ApprovalRemark
		{
			get
			{
				return this._ApprovalRemark;
			}
			set
			{
				if ((this._ApprovalRemark != value))
				{
					this._ApprovalRemark = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SSINo", DbType="NVarChar(200)")]
		public string SSINo
		{
			get
			{
				return this._SSINo;
			}
			set
			{
				if ((this._SSINo != value))
				{
					this._SSINo = value;
				}
			}
		}
		
		/// <summary>
		/// Nullable so a missing age can be held; readers must test HasValue before using the
		/// number.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_age", DbType="Int")]
		public System.Nullable<int> age
		{
			get
			{
				return this._age;
			}
			set
			{
				if ((this._age != value))
				{
					this._age = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Gender", DbType="NVarChar(50)")]
		public string Gender
		{
			get
			{
				return this._Gender;
			}
			set
			{
				if ((this._Gender != value))
				{
					this._Gender = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ApprovedOn", DbType="DateTime")]
		public System.Nullable<System.DateTime> ApprovedOn
		{
			get
			{
				return this._ApprovedOn;
			}
			set
			{
				if ((this._ApprovedOn != value))
				{
					this._ApprovedOn = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AddressNo", DbType="NVarChar(50)")]
		public string AddressNo
		{
			get
			{
				return this._AddressNo;
			}
			set
			{
				if ((this._AddressNo != value))
				{
					this._AddressNo = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Lane", DbType="NVarChar(200)")]
		public string Lane
		{
			get
			{
				return this._Lane;
			}
			set
			{
				if ((this._Lane != value))
				{
					this._Lane = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Road", DbType="NVarChar(200)")]
		public string Road
		{
			get
			{
				return this._Road;
			}
			set
			{
				if ((this._Road != value))
				{
					this._Road = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Area", DbType="NVarChar(200)")]
		public string Area
		{
			get
			{
				return this._Area;
			}
			set
			{
				if ((this._Area != value))
				{
					this._Area = value;
				}
			}
		}
	}
	
	/// <summary>
	/// The widest of the four row types. Alongside patient, doctor and approval columns it carries
	/// cause of death, next of kin, helper details, and expense and transport columns for the
	/// patient and the helper. Of all the types here, only this one maps decimal columns and has a
	/// column declared NOT NULL.
	/// </summary>
	public class Report_KHAYA_1Result
	{
		
		private string _StationName;
		
		private string _LetterNo;
		
		private string _PatientNo;
		
		private string _DoctorName;
		
		private System.Nullable<int> _age;
		
		private string _Gender;
		
		private string _PatientName;
		
		/// <summary>
		/// Mapped with DbType Date, unlike the DateTime columns next to it, so the database value
		/// holds no time of day.
		/// </summary>
		private System.Nullable<System.DateTime> _date_only;
		
		/// <summary>
		/// Mapped as DateTime even though the name speaks of time only, so the value also carries a
		/// date part, and formatting decides what is shown.
		/// </summary>
		private System.Nullable<System.DateTime> _time_only;
		
		/// <summary>
		/// Also a full DateTime; nothing in this class derives it from time_only or keeps the two
		/// in step.
		/// </summary>
		private System.Nullable<System.DateTime> _am_pm_only;
		
		private string _CauseOfDeath;
		
		private string _NextOfKin;
		
		private string _Relationship;
		
		private string _ApprovalRemark;
		
		private string _Address;
		
		private System.Nullable<System.DateTime> _ApprovedOn;
		
		private string _EmployerCodeNo;
		
		private string _HelperName;
		
		private string _HelperID;
		
		private string _StationAddress;
		
		/// <summary>
		/// The only field in this file whose mapping declares the column NOT NULL, yet it is still
		/// a string of at most 4 characters rather than a bool.
		/// </summary>
		private string _isHelperNeed;
		
		private string _NationalID;
		
		private string _ApprovedByAddress;
		
		private string _FromExpenseType;
		
		/// <summary>
		/// Nullable decimal so a row without a patient expense carries null instead of 0.
		/// </summary>
		private System.Nullable<decimal> _FromPatientExpense;
		
		private string _FromPatientTransport;
		
		private System.Nullable<decimal> _FromHelperExpense;
		
		private string _FromHelperTransport;
		
		public Report_KHAYA_1Result()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StationName", DbType="NVarChar(2000)")]
		public string StationName
		{
			get
			{
				return this._StationName;
			}
			set
			{
				if ((this._StationName != value))
				{
					this._StationName = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LetterNo", DbType="NVarChar(50)")]
		public string LetterNo
		{
			get
			{
				return this._LetterNo;
			}
			set
			{
				if ((this._LetterNo != value))
				{
					this._LetterNo = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PatientNo", DbType="NVarChar(200)")]
		public string PatientNo
		{
			get
			{
				return this._PatientNo;
			}
			set
			{
				if ((this._PatientNo != value))
				{
					this._PatientNo = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DoctorName", DbType="NVarChar(50)")]
		public string DoctorName
		{
			get
			{
				return this._DoctorName;
			}
			set
			{
				if ((this._DoctorName != value))
				{
					this._DoctorName = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_age", DbType="Int")]
		public System.Nullable<int> age
		{
			get
			{
				return this._age;
			}
			set
			{
				if ((this._age != value))
				{
					this._age = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Gender", DbType="NVarChar(50)")]
		public string Gender
		{
			get
			{
				return this._Gender;
			}
			set
			{
				if ((this._Gender != value))
				{
					this._Gender = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PatientName", DbType="NVarChar(50)")]
		public string PatientName
		{
			get
			{
				return this._PatientName;
			}
			set
			{
				if ((this._PatientName != value))
				{
					this._PatientName = value;
				}
			}
		}
		
		/// <summary>
		/// A Date column read into DateTime? comes back with midnight as its time component, e.g. a
		/// stored date of the 5th reads as the 5th at 00:00:00.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_date_only", DbType="Date")]
		public System.Nullable<System.DateTime> date_only
		{
			get
			{
				return this._date_only;
			}
			set
			{
				if ((this._date_only != value))
				{
					this._date_only = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_time_only", DbType="DateTime")]
		public System.Nullable<System.DateTime> time_only
		{
			get
			{
				return this._time_only;
			}
			set
			{
				if ((this._time_only != value))
				{
					this._time_only = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_am_pm_only", DbType="DateTime")]
		public System.Nullable<System.DateTime> am_pm_only
		{
			get
			{
				return this._am_pm_only;
			}
			set
			{
				if ((this._am_pm_only != value))
				{
					this._am_pm_only = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CauseOfDeath", DbType="NVarChar(MAX)")]
		public string CauseOfDeath
		{
			get
			{
				return this._CauseOfDeath;
			}
			set
			{
				if ((this._CauseOfDeath != value))
				{
					this._CauseOfDeath = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NextOfKin", DbType="NVarChar(50)")]
		public string NextOfKin
		{
			get
			{
				return this._NextOfKin;
			}
			set
			{
				if ((this._NextOfKin != value))
				{
					this._NextOfKin = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Relationship", DbType="NVarChar(50)")]
		public string Relationship
		{
			get
			{
				return this._Relationship;
			}
			set
			{
				if ((this._Relationship != value))
				{
					this._Relationship = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ApprovalRemark", DbType="NVarChar(1000)")]
		public string ApprovalRemark
		{
			get
			{
				return this._ApprovalRemark;
			}
			set
			{
				if ((this._ApprovalRemark != value))
				{
					this._ApprovalRemark = value;
				}
			}
		}
		
		/// <summary>
		/// A single combined address column of NVarChar(656), unlike the split AddressNo, Lane,
		/// Road and Area columns of the other row types.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Address", DbType="NVarChar(656)")]
		public string Address
		{
			get
			{
				return this._Address;
			}
			set
			{
				if ((this._Address != value))
				{
					this._Address = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ApprovedOn", DbType="DateTime")]
		public System.Nullable<System.DateTime> ApprovedOn
		{
			get
			{
				return this._ApprovedOn;
			}
			set
			{
				if ((this._ApprovedOn != value))
				{
					this._ApprovedOn = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmployerCodeNo", DbType="NVarChar(100)")]
		public string EmployerCodeNo
		{
			get
			{
				return this._EmployerCodeNo;
			}
			set
			{
				if ((this._EmployerCodeNo != value))
				{
					this._EmployerCodeNo = value;
				}
			}
		}
		
		/// <summary>
		/// HelperName is unbounded NVarChar(MAX), while HelperID is capped at 100 characters; the
		/// two are read and stored independently.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HelperName", DbType="NVarChar(MAX)")]
		public string HelperName
		{
			get
			{
				return this._HelperName;
			}
			set
			{
				if ((this._HelperName != value))
				{
					this._HelperName = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HelperID", DbType="NVarChar(100)")]
		public string HelperID
		{
			get
			{
				return this._HelperID;
			}
			set
			{
				if ((this._HelperID != value))
				{
					this._HelperID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StationAddress", DbType="NVarChar(2000)")]
		public string StationAddress
		{
			get
			{
				return this._StationAddress;
			}
			set
			{
				if ((this._StationAddress != value))
				{
					this._StationAddress = value;
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false declares that the column never holds NULL. The C# setter still accepts
		/// null, so the rule only describes rows read from the database, not objects filled in
		/// code.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_isHelperNeed", DbType="NVarChar(4) NOT NULL", CanBeNull=false)]
		public string isHelperNeed
		{
			get
			{
				return this._isHelperNeed;
			}
			set
			{
				// Unlike the nullable value types, this string can compare equal to null only when
				// both are null, so setting null on a field already null is skipped.
				if ((this._isHelperNeed != value))
				{
					this._isHelperNeed = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NationalID", DbType="NVarChar(50)")]
		public string NationalID
		{
			get
			{
				return this._NationalID;
			}
			set
			{
				if ((this._NationalID != value))
				{
					this._NationalID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ApprovedByAddress", DbType="NVarChar(500)")]
		public string ApprovedByAddress
		{
			get
			{
				return this._ApprovedByAddress;
			}
			set
			{
				if ((this._ApprovedByAddress != value))
				{
					this._ApprovedByAddress = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FromExpenseType", DbType="NVarChar(100)")]
		public string FromExpenseType
		{
			get
			{
				return this._FromExpenseType;
			}
			set
			{
				if ((this._FromExpenseType != value))
				{
					this._FromExpenseType = value;
				}
			}
		}
		
		/// <summary>
		/// Decimal(18,0) has scale zero, so the column holds whole amounts of up to 18 digits. A C#
		/// decimal can carry fractions, e.g. 12.5, that this column type cannot represent.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FromPatientExpense", DbType="Decimal(18,0)")]
		public System.Nullable<decimal> FromPatientExpense
		{
			get
			{
				return this._FromPatientExpense;
			}
			set
			{
				if ((this._FromPatientExpense != value))
				{
					this._FromPatientExpense = value;
				}
			}
		}
		
		/// <summary>
		/// Transport is text of up to 100 characters, kept separate from the amount in
		/// FromPatientExpense; the two are not linked in this class.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FromPatientTransport", DbType="NVarChar(100)")]
		public string FromPatientTransport
		{
			get
			{
				return this._FromPatientTransport;
			}
			set
			{
				if ((this._FromPatientTransport != value))
				{
					this._FromPatientTransport = value;
				}
			}
		}
		
		/// <summary>
		/// Same whole-number Decimal(18,0) mapping as FromPatientExpense, nullable so a row with no
		/// helper expense reads as null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FromHelperExpense", DbType="Decimal(18,0)")]
		public System.Nullable<decimal> FromHelperExpense
		{
			get
			{
				return this._FromHelperExpense;
			}
			set
			{
				if ((this._FromHelperExpense != value))
				{
					this._FromHelperExpense = value;
				}
			}
		}
		
		/// <summary>
		/// Last helper column, mirroring FromPatientTransport; a null here is kept as null, and the
		/// setter stores whatever string it is given.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FromHelperTransport", DbType="NVarChar(100)")]
		public string FromHelperTransport
		{
			get
			{
				return this._FromHelperTransport;
			}
			set
			{
				if ((this._FromHelperTransport != value))
				{
					this._FromHelperTransport = value;
				}
			}
		}
	}
}
