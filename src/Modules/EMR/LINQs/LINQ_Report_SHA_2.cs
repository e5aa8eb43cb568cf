/*
 * Holds one row returned by a report query, mapped for LINQ to SQL. Each Column attribute names a
 * private field in Storage and gives the SQL type of the matching result column. When rows are
 * read, LINQ to SQL writes each column straight into that field, so the property setters run only
 * when other code assigns them. The properties are strings, nullable DateTime values and nullable
 * ints, and every setter stores the new value only when it differs from the current one. No state
 * is shared outside each instance, and no order of calls is required.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
	/// <summary>
	/// A plain result type with no key, no base class and no change notification, so instances only
	/// carry values read from the query; nothing in this type writes them back.
	/// </summary>
	public class Report_SHA_2Result
	{
		/// <summary>
		/// Backing fields start as null, so a property reads as null when its column is NULL in the
		/// result or was never filled, not as an empty string or a default date.
		/// </summary>
		private string _StationName;

		private string _PatientName;

		private string _HSA1Type;

		private string _PerSSINo;

		private string _EmployerCodeNo;

		private string _LetterNo;

		private string _SpecialityCodeNo;

		private DateTime? _fromdate;

		private DateTime? _todate;

		private string _FatherName;

		private string _DoctorName;

		private string _HSA1Type1;

		private string _StationName2;

		private DateTime? _ApprovedOn;

		private string _Gender;

		private string _Establishment;

		private DateTime? _CheckDate;

		private DateTime? _ReturnToWorkDate;

		private string _Column1;

		private DateTime? _ExpectedBirthDate;

		private DateTime? _BeforeBirthFromDate;

		private DateTime? _BeforeBirthToDate;

		private DateTime? _ActualBirthDate;

		private int? _NoOfBaby;

		private DateTime? _AfterBirthFromDate;

		private DateTime? _AfterBirthToDate;

		private string _duration;

		private int? _ChildAgeDay;

		private int? _ChildAgeMonth;

		private DateTime? _AdoptedDate;

		private DateTime? _AdoptedFromDate;

		private DateTime? _AdoptedToDate;

		private string _duration2;

		private DateTime? _PaternityFromDate;

		private DateTime? _PaternityToDate;

		private DateTime? _WifeBirthDate;

		private string _HSA2Type;

		private string _HSA2BirthType;

		private string _StationName1;

		/// <summary>
		/// The declared length is not enforced here: the setter accepts a string of any length, so
		/// a longer value assigned in code stays in the object unchanged.
		/// </summary>
		[Column(Storage = "_StationName", DbType = "NVarChar(2000)")]
		public string StationName
		{
			get => _StationName;
			set
			{
				// String != compares content ordinally, so a change in letter case alone is
				// stored, while assigning an equal string keeps the existing instance; null and an
				// empty string count as different.
				if (_StationName != value)
				{
					_StationName = value;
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

		[Column(Storage = "_HSA1Type", DbType = "NVarChar(50)")]
		public string HSA1Type
		{
			get => _HSA1Type;
			set
			{
				if (_HSA1Type != value)
				{
					_HSA1Type = value;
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

		[Column(Storage = "_EmployerCodeNo", DbType = "NVarChar(100)")]
		public string EmployerCodeNo
		{
			get => _EmployerCodeNo;
			set
			{
				if (_EmployerCodeNo != value)
				{
					_EmployerCodeNo = value;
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

		[Column(Storage = "_SpecialityCodeNo", DbType = "NVarChar(500)")]
		public string SpecialityCodeNo
		{
			get => _SpecialityCodeNo;
			set
			{
				if (_SpecialityCodeNo != value)
				{
					_SpecialityCodeNo = value;
				}
			}
		}

		/// <summary>
		/// A NULL date from the database arrives as a null property, not as DateTime.MinValue, so
		/// callers must check HasValue before using it.
		/// </summary>
		[Column(Storage = "_fromdate", DbType = "DateTime")]
		public DateTime? fromdate
		{
			get => _fromdate;
			set
			{
				DateTime? dateTime = _fromdate;
				DateTime? dateTime2 = value;
				// Skips the store only when both sides agree on having a value and, if they do,
				// hold equal dates. Example: a null field and a null value have equal HasValue and
				// no value, so nothing is written. A field holding a date and a null value differ
				// in HasValue, so null is stored. Two dates with the same ticks but a different
				// Kind compare equal, so the old one is kept.
				if (!(dateTime.HasValue == dateTime2.HasValue && (!dateTime.HasValue || dateTime.GetValueOrDefault() == dateTime2.GetValueOrDefault())))
				{
					_fromdate = value;
				}
			}
		}

		[Column(Storage = "_todate", DbType = "DateTime")]
		public DateTime? todate
		{
			get => _todate;
			set
			{
				DateTime? dateTime = _todate;
				DateTime? dateTime2 = value;
				if (!(dateTime.HasValue == dateTime2.HasValue && (!dateTime.HasValue || dateTime.GetValueOrDefault() == dateTime2.GetValueOrDefault())))
				{
					_todate = value;
				}
			}
		}

		/// <summary>
		/// NChar is a fixed-length type, so SQL Server pads shorter names with trailing spaces up
		/// to 100 characters, and they arrive in this string with that padding; trim before
		/// comparing or displaying.
		/// </summary>
		[Column(Storage = "_FatherName", DbType = "NChar(100)")]
		public string FatherName
		{
			get => _FatherName;
			set
			{
				if (_FatherName != value)
				{
					_FatherName = value;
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

		[Column(Storage = "_HSA1Type1", DbType = "NVarChar(50)")]
		public string HSA1Type1
		{
			get => _HSA1Type1;
			set
			{
				if (_HSA1Type1 != value)
				{
					_HSA1Type1 = value;
				}
			}
		}

		[Column(Storage = "_StationName2", DbType = "NVarChar(500)")]
		public string StationName2
		{
			get => _StationName2;
			set
			{
				if (_StationName2 != value)
				{
					_StationName2 = value;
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

		[Column(Storage = "_Establishment", DbType = "NVarChar(200)")]
		public string Establishment
		{
			get => _Establishment;
			set
			{
				if (_Establishment != value)
				{
					_Establishment = value;
				}
			}
		}

		[Column(Storage = "_CheckDate", DbType = "DateTime")]
		public DateTime? CheckDate
		{
			get => _CheckDate;
			set
			{
				DateTime? dateTime = _CheckDate;
				DateTime? dateTime2 = value;
				if (!(dateTime.HasValue == dateTime2.HasValue && (!dateTime.HasValue || dateTime.GetValueOrDefault() == dateTime2.GetValueOrDefault())))
				{
					_CheckDate = value;
				}
			}
		}

		[Column(Storage = "_ReturnToWorkDate", DbType = "DateTime")]
		public DateTime? ReturnToWorkDate
		{
			get => _ReturnToWorkDate;
			set
			{
				DateTime? dateTime = _ReturnToWorkDate;
				DateTime? dateTime2 = value;
				if (!(dateTime.HasValue == dateTime2.HasValue && (!dateTime.HasValue || dateTime.GetValueOrDefault() == dateTime2.GetValueOrDefault())))
				{
					_ReturnToWorkDate = value;
				}
			}
		}

		/// <summary>
		/// Like the other string properties, Column1 keeps whatever the query returns for its
		/// column; the setter applies no trimming or conversion.
		/// </summary>
		[Column(Name = "", Storage = "_Column1", DbType = "NVarChar(100)")]
		public string Column1
		{
			get => _Column1;
			set
			{
				if (_Column1 != value)
				{
					_Column1 = value;
				}
			}
		}

		[Column(Storage = "_ExpectedBirthDate", DbType = "DateTime")]
		public DateTime? ExpectedBirthDate
		{
			get => _ExpectedBirthDate;
			set
			{
				DateTime? dateTime = _ExpectedBirthDate;
				DateTime? dateTime2 = value;
				if (!(dateTime.HasValue == dateTime2.HasValue && (!dateTime.HasValue || dateTime.GetValueOrDefault() == dateTime2.GetValueOrDefault())))
				{
					_ExpectedBirthDate = value;
				}
			}
		}

		[Column(Storage = "_BeforeBirthFromDate", DbType = "DateTime")]
		public DateTime? BeforeBirthFromDate
		{
			get => _BeforeBirthFromDate;
			set
			{
				DateTime? dateTime = _BeforeBirthFromDate;
				DateTime? dateTime2 = value;
				if (!(dateTime.HasValue == dateTime2.HasValue && (!dateTime.HasValue || dateTime.GetValueOrDefault() == dateTime2.GetValueOrDefault())))
				{
					_BeforeBirthFromDate = value;
				}
			}
		}

		[Column(Storage = "_BeforeBirthToDate", DbType = "DateTime")]
		public DateTime? BeforeBirthToDate
		{
			get => _BeforeBirthToDate;
			set
			{
				DateTime? dateTime = _BeforeBirthToDate;
				DateTime? dateTime2 = value;
				if (!(dateTime.HasValue == dateTime2.HasValue && (!dateTime.HasValue || dateTime.GetValueOrDefault() == dateTime2.GetValueOrDefault())))
				{
					_BeforeBirthToDate = value;
				}
			}
		}

		[Column(Storage = "_ActualBirthDate", DbType = "DateTime")]
		public DateTime? ActualBirthDate
		{
			get => _ActualBirthDate;
			set
			{
				DateTime? dateTime = _ActualBirthDate;
				DateTime? dateTime2 = value;
				if (!(dateTime.HasValue == dateTime2.HasValue && (!dateTime.HasValue || dateTime.GetValueOrDefault() == dateTime2.GetValueOrDefault())))
				{
					_ActualBirthDate = value;
				}
			}
		}

		/// <summary>
		/// Int columns map to int?, so a NULL count arrives as null and stays distinct from a
		/// stored zero.
		/// </summary>
		[Column(Storage = "_NoOfBaby", DbType = "Int")]
		public int? NoOfBaby
		{
			get => _NoOfBaby;
			set
			{
				int? noOfBaby = _NoOfBaby;
				int? num = value;
				// Compares the values with nulls read as zero first, then the HasValue flags, so
				// both must match to skip the store. Example: a null field and a value of 0 give 0
				// == 0 but differ in HasValue (false against true), so 0 is stored. A field of 2
				// and a value of 2 match on both checks, and nothing is written.
				if (!(noOfBaby.GetValueOrDefault() == num.GetValueOrDefault() && noOfBaby.HasValue == num.HasValue))
				{
					_NoOfBaby = value;
				}
			}
		}

		[Column(Storage = "_AfterBirthFromDate", DbType = "DateTime")]
		public DateTime? AfterBirthFromDate
		{
			get => _AfterBirthFromDate;
			set
			{
				DateTime? dateTime = _AfterBirthFromDate;
				DateTime? dateTime2 = value;
				if (!(dateTime.HasValue == dateTime2.HasValue && (!dateTime.HasValue || dateTime.GetValueOrDefault() == dateTime2.GetValueOrDefault())))
				{
					_AfterBirthFromDate = value;
				}
			}
		}

		[Column(Storage = "_AfterBirthToDate", DbType = "DateTime")]
		public DateTime? AfterBirthToDate
		{
			get => _AfterBirthToDate;
			set
			{
				DateTime? dateTime = _AfterBirthToDate;
				DateTime? dateTime2 = value;
				if (!(dateTime.HasValue == dateTime2.HasValue && (!dateTime.HasValue || dateTime.GetValueOrDefault() == dateTime2.GetValueOrDefault())))
				{
					_AfterBirthToDate = value;
				}
			}
		}

		/// <summary>
		/// NVarChar(MAX) sets no length limit on the column, so this string may be large; the
		/// assignment copies only the reference, not the text.
		/// </summary>
		[Column(Storage = "_duration", DbType = "NVarChar(MAX)")]
		public string duration
		{
			get => _duration;
			set
			{
				if (_duration != value)
				{
					_duration = value;
				}
			}
		}

		/// <summary>
		/// The setter applies no range check, so any int, negative included, is stored as given.
		/// </summary>
		[Column(Storage = "_ChildAgeDay", DbType = "Int")]
		public int? ChildAgeDay
		{
			get => _ChildAgeDay;
			set
			{
				int? childAgeDay = _ChildAgeDay;
				int? num = value;
				if (!(childAgeDay.GetValueOrDefault() == num.GetValueOrDefault() && childAgeDay.HasValue == num.HasValue))
				{
					_ChildAgeDay = value;
				}
			}
		}

		[Column(Storage = "_ChildAgeMonth", DbType = "Int")]
		public int? ChildAgeMonth
		{
			get => _ChildAgeMonth;
			set
			{
				int? childAgeMonth = _ChildAgeMonth;
				int? num = value;
				if (!(childAgeMonth.GetValueOrDefault() == num.GetValueOrDefault() && childAgeMonth.HasValue == num.HasValue))
				{
					_ChildAgeMonth = value;
				}
			}
		}

		[Column(Storage = "_AdoptedDate", DbType = "DateTime")]
		public DateTime? AdoptedDate
		{
			get => _AdoptedDate;
			set
			{
				DateTime? dateTime = _AdoptedDate;
				DateTime? dateTime2 = value;
				if (!(dateTime.HasValue == dateTime2.HasValue && (!dateTime.HasValue || dateTime.GetValueOrDefault() == dateTime2.GetValueOrDefault())))
				{
					_AdoptedDate = value;
				}
			}
		}

		[Column(Storage = "_AdoptedFromDate", DbType = "DateTime")]
		public DateTime? AdoptedFromDate
		{
			get => _AdoptedFromDate;
			set
			{
				DateTime? dateTime = _AdoptedFromDate;
				DateTime? dateTime2 = value;
				if (!(dateTime.HasValue == dateTime2.HasValue && (!dateTime.HasValue || dateTime.GetValueOrDefault() == dateTime2.GetValueOrDefault())))
				{
					_AdoptedFromDate = value;
				}
			}
		}

		[Column(Storage = "_AdoptedToDate", DbType = "DateTime")]
		public DateTime? AdoptedToDate
		{
			get => _AdoptedToDate;
			set
			{
				DateTime? dateTime = _AdoptedToDate;
				DateTime? dateTime2 = value;
				if (!(dateTime.HasValue == dateTime2.HasValue && (!dateTime.HasValue || dateTime.GetValueOrDefault() == dateTime2.GetValueOrDefault())))
				{
					_AdoptedToDate = value;
				}
			}
		}

		[Column(Storage = "_duration2", DbType = "NVarChar(MAX)")]
		public string duration2
		{
			get => _duration2;
			set
			{
				if (_duration2 != value)
				{
					_duration2 = value;
				}
			}
		}

		[Column(Storage = "_PaternityFromDate", DbType = "DateTime")]
		public DateTime? PaternityFromDate
		{
			get => _PaternityFromDate;
			set
			{
				DateTime? dateTime = _PaternityFromDate;
				DateTime? dateTime2 = value;
				if (!(dateTime.HasValue == dateTime2.HasValue && (!dateTime.HasValue || dateTime.GetValueOrDefault() == dateTime2.GetValueOrDefault())))
				{
					_PaternityFromDate = value;
				}
			}
		}

		[Column(Storage = "_PaternityToDate", DbType = "DateTime")]
		public DateTime? PaternityToDate
		{
			get => _PaternityToDate;
			set
			{
				DateTime? dateTime = _PaternityToDate;
				DateTime? dateTime2 = value;
				if (!(dateTime.HasValue == dateTime2.HasValue && (!dateTime.HasValue || dateTime.GetValueOrDefault() == dateTime2.GetValueOrDefault())))
				{
					_PaternityToDate = value;
				}
			}
		}

		[Column(Storage = "_WifeBirthDate", DbType = "DateTime")]
		public DateTime? WifeBirthDate
		{
			get => _WifeBirthDate;
			set
			{
				DateTime? dateTime = _WifeBirthDate;
				DateTime? dateTime2 = value;
				if (!(dateTime.HasValue == dateTime2.HasValue && (!dateTime.HasValue || dateTime.GetValueOrDefault() == dateTime2.GetValueOrDefault())))
				{
					_WifeBirthDate = value;
				}
			}
		}

		[Column(Storage = "_HSA2Type", DbType = "NVarChar(50)")]
		public string HSA2Type
		{
			get => _HSA2Type;
			set
			{
				if (_HSA2Type != value)
				{
					_HSA2Type = value;
				}
			}
		}

		[Column(Storage = "_HSA2BirthType", DbType = "NVarChar(50)")]
		public string HSA2BirthType
		{
			get => _HSA2BirthType;
			set
			{
				if (_HSA2BirthType != value)
				{
					_HSA2BirthType = value;
				}
			}
		}

		/// <summary>
		/// StationName, StationName1 and StationName2 come from separate columns into separate
		/// fields; setting one never touches the others.
		/// </summary>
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
