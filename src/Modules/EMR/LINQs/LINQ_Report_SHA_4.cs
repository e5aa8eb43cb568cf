/*
 * Holds one row of a second report query for LINQ to SQL, built the same way. Column attributes
 * point each result column at a private field through Storage, the mapper fills those fields
 * directly, and the public properties read them back. The setters for strings, nullable dates and
 * the single nullable int store a value only when it differs from the current one. The three
 * date-typed fields come from distinct columns and are not kept in step with one another.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
	/// <summary>
	/// Independent of the other report result type: sharing property names such as PerSSINo does
	/// not link them, and nothing converts one into the other.
	/// </summary>
	public class Report_SHA_4Result
	{
		private string _StationName;

		private string _LetterNo;

		private string _PatientNo;

		private string _DoctorName;

		private string _PerSSINo;

		private int? _age;

		private string _Gender;

		private string _PatientName;

		private DateTime? _date_only;

		private DateTime? _time_only;

		private DateTime? _am_pm_only;

		private string _CauseOfDeath;

		private string _NextOfKin;

		private string _Relationship;

		private string _ApprovalRemark;

		private string _Address;

		private DateTime? _ApprovedOn;

		private string _StationName1;

		[Column(Storage = "_StationName", DbType = "NVarChar(2000)")]
		public string StationName
		{
			get => _StationName;
			set
			{
				if (_StationName != value)
				{
					_StationName = value;
				}
			}
		}

		[Column(Storage = "_LetterNo", DbType = "NVarChar(50)")]
		public string LetterNo
		{
			get => _LetterNo;
			set
			{
				if (_LetterNo != value)
				{
					_LetterNo = value;
				}
			}
		}

		[Column(Storage = "_PatientNo", DbType = "NVarChar(200)")]
		public string PatientNo
		{
			get => _PatientNo;
			set
			{
				if (_PatientNo != value)
				{
					_PatientNo = value;
				}
			}
		}

		[Column(Storage = "_DoctorName", DbType = "NVarChar(50)")]
		public string DoctorName
		{
			get => _DoctorName;
			set
			{
				if (_DoctorName != value)
				{
					_DoctorName = value;
				}
			}
		}

		[Column(Storage = "_PerSSINo", DbType = "NVarChar(50)")]
		public string PerSSINo
		{
			get => _PerSSINo;
			set
			{
				if (_PerSSINo != value)
				{
					_PerSSINo = value;
				}
			}
		}

		/// <summary>
		/// A NULL in this Int column gives a null age, distinct from zero.
		/// </summary>
		[Column(Storage = "_age", DbType = "Int")]
		public int? age
		{
			get => _age;
			set
			{
				int? age = _age;
				int? num = value;
				// Uses the same two-part check as the other nullable ints. Null against 0 differs
				// in HasValue and is stored, while 30 against 30 skips the write.
				if (!(age.GetValueOrDefault() == num.GetValueOrDefault() && age.HasValue == num.HasValue))
				{
					_age = value;
				}
			}
		}

		[Column(Storage = "_Gender", DbType = "NVarChar(50)")]
		public string Gender
		{
			get => _Gender;
			set
			{
				if (_Gender != value)
				{
					_Gender = value;
				}
			}
		}

		[Column(Storage = "_PatientName", DbType = "NVarChar(50)")]
		public string PatientName
		{
			get => _PatientName;
			set
			{
				if (_PatientName != value)
				{
					_PatientName = value;
				}
			}
		}

		/// <summary>
		/// The SQL Date type carries no time of day, so values read here arrive as DateTime at
		/// midnight.
		/// </summary>
		[Column(Storage = "_date_only", DbType = "Date")]
		public DateTime? date_only
		{
			get => _date_only;
			set
			{
				DateTime? dateTime = _date_only;
				DateTime? dateTime2 = value;
				// Equality uses DateTime ticks and ignores Kind, so assigning the same date again
				// with a different Kind keeps the old value and its Kind.
				if (!(dateTime.HasValue == dateTime2.HasValue && (!dateTime.HasValue || dateTime.GetValueOrDefault() == dateTime2.GetValueOrDefault())))
				{
					_date_only = value;
				}
			}
		}

		/// <summary>
		/// This column is declared DateTime, unlike date_only, so the value carries both a date
		/// part and a time part.
		/// </summary>
		[Column(Storage = "_time_only", DbType = "DateTime")]
		public DateTime? time_only
		{
			get => _time_only;
			set
			{
				DateTime? dateTime = _time_only;
				DateTime? dateTime2 = value;
				if (!(dateTime.HasValue == dateTime2.HasValue && (!dateTime.HasValue || dateTime.GetValueOrDefault() == dateTime2.GetValueOrDefault())))
				{
					_time_only = value;
				}
			}
		}

		[Column(Storage = "_am_pm_only", DbType = "DateTime")]
		public DateTime? am_pm_only
		{
			get => _am_pm_only;
			set
			{
				DateTime? dateTime = _am_pm_only;
				DateTime? dateTime2 = value;
				if (!(dateTime.HasValue == dateTime2.HasValue && (!dateTime.HasValue || dateTime.GetValueOrDefault() == dateTime2.GetValueOrDefault())))
				{
					_am_pm_only = value;
				}
			}
		}

		[Column(Storage = "_CauseOfDeath", DbType = "NVarChar(MAX)")]
		public string CauseOfDeath
		{
			get => _CauseOfDeath;
			set
			{
				if (_CauseOfDeath != value)
				{
					_CauseOfDeath = value;
				}
			}
		}

		[Column(Storage = "_NextOfKin", DbType = "NVarChar(50)")]
		public string NextOfKin
		{
			get => _NextOfKin;
			set
			{
				if (_NextOfKin != value)
				{
					_NextOfKin = value;
				}
			}
		}

		[Column(Storage = "_Relationship", DbType = "NVarChar(50)")]
		public string Relationship
		{
			get => _Relationship;
			set
			{
				if (_Relationship != value)
				{
					_Relationship = value;
				}
			}
		}

		[Column(Storage = "_ApprovalRemark", DbType = "NVarChar(1000)")]
		public string ApprovalRemark
		{
			get => _ApprovalRemark;
			set
			{
				if (_ApprovalRemark != value)
				{
					_ApprovalRemark = value;
				}
			}
		}

		/// <summary>
		/// The setter does not enforce the declared 656-character length; any string is kept as
		/// given.
		/// </summary>
		[Column(Storage = "_Address", DbType = "NVarChar(656)")]
		public string Address
		{
			get => _Address;
			set
			{
				if (_Address != value)
				{
					_Address = value;
				}
			}
		}

		[Column(Storage = "_ApprovedOn", DbType = "DateTime")]
		public DateTime? ApprovedOn
		{
			get => _ApprovedOn;
			set
			{
				DateTime? dateTime = _ApprovedOn;
				DateTime? dateTime2 = value;
				if (!(dateTime.HasValue == dateTime2.HasValue && (!dateTime.HasValue || dateTime.GetValueOrDefault() == dateTime2.GetValueOrDefault())))
				{
					_ApprovedOn = value;
				}
			}
		}

		[Column(Storage = "_StationName1", DbType = "NVarChar(500)")]
		public string StationName1
		{
			get => _StationName1;
			set
			{
				if (_StationName1 != value)
				{
					_StationName1 = value;
				}
			}
		}
	}
}
