#pragma warning disable 1591

namespace BRARETRO.Modules.EMR.LINQs
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;

	public partial class Report_SHA_1Result
	{
		
		private string _StationName;
		
		private string _PatientName;
		
		private string _HSA1Type;
		
		private string _PerSSINo;
		
		private string _EmployerCodeNo;
		
		private string _LetterNo;
		
		private string _SpecialityCodeNo;
		
		private System.DateTime _fromdate;
		
		private System.DateTime _todate;
		
		private string _FatherName;
		
		private string _DoctorName;
		
		private string _HSA1Type1;
		
		private string _StationName1;
		
		private System.DateTime _ApprovedOn;
		
		private string _Gender;
		
		private string _Establishment;
		
		private System.DateTime _CheckDate;
		
		private System.DateTime _ReturnToWorkDate;
		
		private string _HSAtype;
		
		private string _duration;
		
		private string _preletterno;
		
		private string _Road;
		
		private string _Area;
		
		private string _state;
		
		private string _building;
		
		private string _mobileno;
		
		private string _specialitytitle;
		
		private string _city;
		
		private string _CheckRevisit;
		
		private string _CheckRevisitNo;
		
		private System.DateTime _AccidentDate;
		
		private System.DateTime _RevisitDate;
		
		private string _ApprovalRemark;
		
		private string _ExamDescription;
		
		private System.DateTime _LetterOn;
		
		private string _FirstName;
		
		public Report_SHA_1Result()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StationName", DbType="VarChar(1) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PatientName", DbType="VarChar(1) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HSA1Type", DbType="VarChar(1) NOT NULL", CanBeNull=false)]
		public string HSA1Type
		{
			get
			{
				return this._HSA1Type;
			}
			set
			{
				if ((this._HSA1Type != value))
				{
					this._HSA1Type = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PerSSINo", DbType="VarChar(1) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmployerCodeNo", DbType="VarChar(1) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LetterNo", DbType="VarChar(1) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SpecialityCodeNo", DbType="VarChar(1) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fromdate", DbType="DateTime NOT NULL")]
		public System.DateTime fromdate
		{
			get
			{
				return this._fromdate;
			}
			set
			{
				if ((this._fromdate != value))
				{
					this._fromdate = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_todate", DbType="DateTime NOT NULL")]
		public System.DateTime todate
		{
			get
			{
				return this._todate;
			}
			set
			{
				if ((this._todate != value))
				{
					this._todate = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FatherName", DbType="VarChar(1) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DoctorName", DbType="VarChar(1) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HSA1Type1", DbType="VarChar(1) NOT NULL", CanBeNull=false)]
		public string HSA1Type1
		{
			get
			{
				return this._HSA1Type1;
			}
			set
			{
				if ((this._HSA1Type1 != value))
				{
					this._HSA1Type1 = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StationName1", DbType="VarChar(1) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ApprovedOn", DbType="DateTime NOT NULL")]
		public System.DateTime ApprovedOn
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Gender", DbType="VarChar(1) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Establishment", DbType="VarChar(1) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CheckDate", DbType="DateTime NOT NULL")]
		public System.DateTime CheckDate
		{
			get
			{
				return this._CheckDate;
			}
			set
			{
				if ((this._CheckDate != value))
				{
					this._CheckDate = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReturnToWorkDate", DbType="DateTime NOT NULL")]
		public System.DateTime ReturnToWorkDate
		{
			get
			{
				return this._ReturnToWorkDate;
			}
			set
			{
				if ((this._ReturnToWorkDate != value))
				{
					this._ReturnToWorkDate = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HSAtype", DbType="VarChar(1) NOT NULL", CanBeNull=false)]
		public string HSAtype
		{
			get
			{
				return this._HSAtype;
			}
			set
			{
				if ((this._HSAtype != value))
				{
					this._HSAtype = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_duration", DbType="VarChar(1) NOT NULL", CanBeNull=false)]
		public string duration
		{
			get
			{
				return this._duration;
			}
			set
			{
				if ((this._duration != value))
				{
					this._duration = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_preletterno", DbType="VarChar(1) NOT NULL", CanBeNull=false)]
		public string preletterno
		{
			get
			{
				return this._preletterno;
			}
			set
			{
				if ((this._preletterno != value))
				{
					this._preletterno = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Road", DbType="VarChar(1) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Area", DbType="VarChar(1) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_state", DbType="VarChar(1) NOT NULL", CanBeNull=false)]
		public string state
		{
			get
			{
				return this._state;
			}
			set
			{
				if ((this._state != value))
				{
					this._state = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_building", DbType="VarChar(1) NOT NULL", CanBeNull=false)]
		public string building
		{
			get
			{
				return this._building;
			}
			set
			{
				if ((this._building != value))
				{
					this._building = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mobileno", DbType="VarChar(1) NOT NULL", CanBeNull=false)]
		public string mobileno
		{
			get
			{
				return this._mobileno;
			}
			set
			{
				if ((this._mobileno != value))
				{
					this._mobileno = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_specialitytitle", DbType="VarChar(1) NOT NULL", CanBeNull=false)]
		public string specialitytitle
		{
			get
			{
				return this._specialitytitle;
			}
			set
			{
				if ((this._specialitytitle != value))
				{
					this._specialitytitle = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_city", DbType="VarChar(1) NOT NULL", CanBeNull=false)]
		public string city
		{
			get
			{
				return this._city;
			}
			set
			{
				if ((this._city != value))
				{
					this._city = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CheckRevisit", DbType="VarChar(1) NOT NULL", CanBeNull=false)]
		public string CheckRevisit
		{
			get
			{
				return this._CheckRevisit;
			}
			set
			{
				if ((this._CheckRevisit != value))
				{
					this._CheckRevisit = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CheckRevisitNo", DbType="VarChar(1) NOT NULL", CanBeNull=false)]
		public string CheckRevisitNo
		{
			get
			{
				return this._CheckRevisitNo;
			}
			set
			{
				if ((this._CheckRevisitNo != value))
				{
					this._CheckRevisitNo = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AccidentDate", DbType="DateTime NOT NULL")]
		public System.DateTime AccidentDate
		{
			get
			{
				return this._AccidentDate;
			}
			set
			{
				if ((this._AccidentDate != value))
				{
					this._AccidentDate = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RevisitDate", DbType="DateTime NOT NULL")]
		public System.DateTime RevisitDate
		{
			get
			{
				return this._RevisitDate;
			}
			set
			{
				if ((this._RevisitDate != value))
				{
					this._RevisitDate = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ApprovalRemark", DbType="VarChar(1) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExamDescription", DbType="VarChar(1) NOT NULL", CanBeNull=false)]
		public string ExamDescription
		{
			get
			{
				return this._ExamDescription;
			}
			set
			{
				if ((this._ExamDescription != value))
				{
					this._ExamDescription = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LetterOn", DbType="DateTime NOT NULL")]
		public System.DateTime LetterOn
		{
			get
			{
				return this._LetterOn;
			}
			set
			{
				if ((this._LetterOn != value))
				{
					this._LetterOn = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FirstName", DbType="VarChar(1) NOT NULL", CanBeNull=false)]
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
	}
}
#pragma warning restore 1591
