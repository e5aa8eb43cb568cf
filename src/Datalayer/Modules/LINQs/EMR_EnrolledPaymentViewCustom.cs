/*
 * Maps rows of the database view dbo.EMR_EnrolledPaymentView onto plain objects for LINQ to SQL
 * queries. Each public property is bound by a ColumnAttribute whose Storage names the private
 * field, so loaded rows are written straight into the fields, and the setters run only when other
 * code assigns values. The type raises no change notifications and no column is marked
 * IsPrimaryKey, so a DataContext can read these rows but cannot insert, update or delete them
 * through SubmitChanges. Besides the audit and budget columns, the view carries five parallel
 * groups of columns, suffixed _First, _Second, _Third, _Fourth and _Last, each with a from date, a
 * to date, a status and a code.
 */
using System;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;

namespace BRARETRO.Modules.EMR.LINQs
{
	/// <summary>
	/// No ColumnAttribute here sets Name, so LINQ to SQL takes each column name from its property
	/// name; renaming a property changes which view column it reads, and the view must expose a
	/// column for every mapped name or the generated query fails when it runs.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.EMR_EnrolledPaymentView")]
	public class EMR_EnrolledPaymentView
	{
		
		/// <summary>
		/// These backing fields are filled by LINQ to SQL through the Storage setting, not through
		/// the setters; their declaration order has no effect on the mapping, which matches columns
		/// by name.
		/// </summary>
		private bool _Active;
		
		private string _CreatedBy;
		
		private System.DateTime _CreatedOn;
		
		private string _ModifiedBy;
		
		private System.DateTime _ModifiedOn;
		
		private string _LastAction;
		
		private string _CreatedByCode;
		
		private string _ModifiedByCode;
		
		private string _EnrolledPaymentID;
		
		private string _EnrolledPaymentNo;
		
		private string _ClinicID;
		
		/// <summary>
		/// Nullable value fields match view columns declared without NOT NULL, so a NULL from the
		/// view arrives here as null rather than as zero or DateTime.MinValue.
		/// </summary>
		private System.Nullable<decimal> _EnrolledPerson;
		
		private System.Nullable<System.DateTime> _BudgetYear;
		
		private System.Nullable<decimal> _SFPercentBudget;
		
		private System.Nullable<decimal> _TFPercentBudget;
		
		private System.Nullable<decimal> _TotalBudget;
		
		private System.Nullable<decimal> _FinalPayment;
		
		private string _StationName;
		
		private string _StationCode;
		
		private string _ClinicType;
		
		private string _Status;
		
		private System.Nullable<decimal> _BudgetPerPerson;
		
		private string _Remark;
		
		private System.Nullable<decimal> _TotalMonthlyBalance;
		
		private System.Nullable<System.DateTime> _FromDate_First;
		
		private System.Nullable<System.DateTime> _ToDate_First;
		
		private string _Status_First;
		
		private string _Code_First;
		
		private System.Nullable<System.DateTime> _FromDate_Second;
		
		private string _Status_Second;
		
		private string _Code_Second;
		
		private System.Nullable<System.DateTime> _FromDate_Third;
		
		private System.Nullable<System.DateTime> _ToDate_Third;
		
		private System.Nullable<System.DateTime> _ToDate_Second;
		
		private string _Status_Third;
		
		private string _Code_Third;
		
		private System.Nullable<System.DateTime> _FromDate_Fourth;
		
		private System.Nullable<System.DateTime> _ToDate_Fourth;
		
		private string _Status_Fourth;
		
		private string _Code_Fourth;
		
		private System.Nullable<System.DateTime> _FromDate_Last;
		
		private System.Nullable<System.DateTime> _ToDate_Last;
		
		private string _Status_Last;
		
		private string _Code_Last;
		
		/// <summary>
		/// LINQ to SQL needs a public parameterless constructor to create one instance per row
		/// before filling its fields; until then every field holds its default, so strings are
		/// null, Active is false and CreatedOn and ModifiedOn are DateTime.MinValue.
		/// </summary>
		public EMR_EnrolledPaymentView()
		{
		}
		
		/// <summary>
		/// Bit NOT NULL maps to a plain bool, so a NULL in this column of the view cannot be loaded
		/// into it and reading that row fails.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Active", DbType="Bit NOT NULL")]
		public bool Active
		{
			get
			{
				return this._Active;
			}
			set
			{
				// The setter only skips a redundant write; it raises no event either way, because
				// this type implements no change notification.
				if ((this._Active != value))
				{
					this._Active = value;
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false tells LINQ to SQL that this NVarChar(50) NOT NULL column never holds
		/// null; the setter itself still accepts null, as nothing in this class checks it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreatedBy", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string CreatedBy
		{
			get
			{
				return this._CreatedBy;
			}
			set
			{
				if ((this._CreatedBy != value))
				{
					this._CreatedBy = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreatedOn", DbType="DateTime NOT NULL")]
		public System.DateTime CreatedOn
		{
			get
			{
				return this._CreatedOn;
			}
			set
			{
				// DateTime equality compares ticks only, so assigning a value with the same ticks
				// but a different Kind, such as a Utc value over a Local one, leaves the old value
				// and its Kind in place.
				if ((this._CreatedOn != value))
				{
					this._CreatedOn = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModifiedBy", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string ModifiedBy
		{
			get
			{
				return this._ModifiedBy;
			}
			set
			{
				if ((this._ModifiedBy != value))
				{
					this._ModifiedBy = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModifiedOn", DbType="DateTime NOT NULL")]
		public System.DateTime ModifiedOn
		{
			get
			{
				return this._ModifiedOn;
			}
			set
			{
				if ((this._ModifiedOn != value))
				{
					this._ModifiedOn = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastAction", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string LastAction
		{
			get
			{
				return this._LastAction;
			}
			set
			{
				if ((this._LastAction != value))
				{
					this._LastAction = value;
				}
			}
		}
		
		/// <summary>
		/// CreatedByCode and ModifiedByCode are NVarChar(20) and nullable, unlike CreatedBy and
		/// ModifiedBy, which are NOT NULL; a row can therefore carry a CreatedBy value with no
		/// CreatedByCode.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreatedByCode", DbType="NVarChar(20)")]
		public string CreatedByCode
		{
			get
			{
				return this._CreatedByCode;
			}
			set
			{
				if ((this._CreatedByCode != value))
				{
					this._CreatedByCode = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModifiedByCode", DbType="NVarChar(20)")]
		public string ModifiedByCode
		{
			get
			{
				return this._ModifiedByCode;
			}
			set
			{
				if ((this._ModifiedByCode != value))
				{
					this._ModifiedByCode = value;
				}
			}
		}
		
		/// <summary>
		/// EnrolledPaymentID is NOT NULL but not marked IsPrimaryKey, so it gives LINQ to SQL no
		/// identity for these rows and they are not tracked for changes.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EnrolledPaymentID", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string EnrolledPaymentID
		{
			get
			{
				return this._EnrolledPaymentID;
			}
			set
			{
				if ((this._EnrolledPaymentID != value))
				{
					this._EnrolledPaymentID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EnrolledPaymentNo", DbType="NVarChar(50)")]
		public string EnrolledPaymentNo
		{
			get
			{
				return this._EnrolledPaymentNo;
			}
			set
			{
				if ((this._EnrolledPaymentNo != value))
				{
					this._EnrolledPaymentNo = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ClinicID", DbType="NVarChar(50)")]
		public string ClinicID
		{
			get
			{
				return this._ClinicID;
			}
			set
			{
				if ((this._ClinicID != value))
				{
					this._ClinicID = value;
				}
			}
		}
		
		/// <summary>
		/// Decimal(18,0) allows no fractional digits, so a value read here is a whole number of up
		/// to 18 digits.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EnrolledPerson", DbType="Decimal(18,0)")]
		public System.Nullable<decimal> EnrolledPerson
		{
			get
			{
				return this._EnrolledPerson;
			}
			set
			{
				// The lifted != on decimal? is true when exactly one side is null or both have
				// values that differ, and false for null against null. Decimal equality ignores
				// scale: with 5.0m stored, assigning 5.00m compares equal, the field keeps 5.0m,
				// and its ToString still gives "5.0".
				if ((this._EnrolledPerson != value))
				{
					this._EnrolledPerson = value;
				}
			}
		}
		
		/// <summary>
		/// SQL Date has no time part, so a value read from this column always has its time at
		/// midnight; any time of day set on the property has no place in the column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BudgetYear", DbType="Date")]
		public System.Nullable<System.DateTime> BudgetYear
		{
			get
			{
				return this._BudgetYear;
			}
			set
			{
				if ((this._BudgetYear != value))
				{
					this._BudgetYear = value;
				}
			}
		}
		
		/// <summary>
		/// Decimal(18,2), used here and by every other budget, payment and balance column, keeps
		/// two fractional digits and up to 16 integer digits.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SFPercentBudget", DbType="Decimal(18,2)")]
		public System.Nullable<decimal> SFPercentBudget
		{
			get
			{
				return this._SFPercentBudget;
			}
			set
			{
				if ((this._SFPercentBudget != value))
				{
					this._SFPercentBudget = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TFPercentBudget", DbType="Decimal(18,2)")]
		public System.Nullable<decimal> TFPercentBudget
		{
			get
			{
				return this._TFPercentBudget;
			}
			set
			{
				if ((this._TFPercentBudget != value))
				{
					this._TFPercentBudget = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotalBudget", DbType="Decimal(18,2)")]
		public System.Nullable<decimal> TotalBudget
		{
			get
			{
				return this._TotalBudget;
			}
			set
			{
				if ((this._TotalBudget != value))
				{
					this._TotalBudget = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FinalPayment", DbType="Decimal(18,2)")]
		public System.Nullable<decimal> FinalPayment
		{
			get
			{
				return this._FinalPayment;
			}
			set
			{
				if ((this._FinalPayment != value))
				{
					this._FinalPayment = value;
				}
			}
		}
		
		/// <summary>
		/// NVarChar(500) is the widest bounded string column in this view; only Remark, declared
		/// NVarChar(MAX), has no set length.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StationName", DbType="NVarChar(500)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StationCode", DbType="NVarChar(50)")]
		public string StationCode
		{
			get
			{
				return this._StationCode;
			}
			set
			{
				if ((this._StationCode != value))
				{
					this._StationCode = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ClinicType", DbType="NVarChar(50)")]
		public string ClinicType
		{
			get
			{
				return this._ClinicType;
			}
			set
			{
				if ((this._ClinicType != value))
				{
					this._ClinicType = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Status", DbType="NVarChar(50)")]
		public string Status
		{
			get
			{
				return this._Status;
			}
			set
			{
				if ((this._Status != value))
				{
					this._Status = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BudgetPerPerson", DbType="Decimal(18,2)")]
		public System.Nullable<decimal> BudgetPerPerson
		{
			get
			{
				return this._BudgetPerPerson;
			}
			set
			{
				if ((this._BudgetPerPerson != value))
				{
					this._BudgetPerPerson = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Remark", DbType="NVarChar(MAX)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotalMonthlyBalance", DbType="Decimal(18,2)")]
		public System.Nullable<decimal> TotalMonthlyBalance
		{
			get
			{
				return this._TotalMonthlyBalance;
			}
			set
			{
				if ((this._TotalMonthlyBalance != value))
				{
					this._TotalMonthlyBalance = value;
				}
			}
		}
		
		/// <summary>
		/// FromDate_First, ToDate_First, Status_First and Code_First form the first of the five
		/// column groups; all four are nullable, so a row can lack any of them independently.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FromDate_First", DbType="DateTime")]
		public System.Nullable<System.DateTime> FromDate_First
		{
			get
			{
				return this._FromDate_First;
			}
			set
			{
				if ((this._FromDate_First != value))
				{
					this._FromDate_First = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ToDate_First", DbType="DateTime")]
		public System.Nullable<System.DateTime> ToDate_First
		{
			get
			{
				return this._ToDate_First;
			}
			set
			{
				if ((this._ToDate_First != value))
				{
					this._ToDate_First = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Status_First", DbType="NVarChar(50)")]
		public string Status_First
		{
			get
			{
				return this._Status_First;
			}
			set
			{
				if ((this._Status_First != value))
				{
					this._Status_First = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code_First", DbType="NVarChar(50)")]
		public string Code_First
		{
			get
			{
				return this._Code_First;
			}
			set
			{
				if ((this._Code_First != value))
				{
					this._Code_First = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FromDate_Second", DbType="DateTime")]
		public System.Nullable<System.DateTime> FromDate_Second
		{
			get
			{
				return this._FromDate_Second;
			}
			set
			{
				if ((this._FromDate_Second != value))
				{
					this._FromDate_Second = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Status_Second", DbType="NVarChar(50)")]
		public string Status_Second
		{
			get
			{
				return this._Status_Second;
			}
			set
			{
				if ((this._Status_Second != value))
				{
					this._Status_Second = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code_Second", DbType="NVarChar(50)")]
		public string Code_Second
		{
			get
			{
				return this._Code_Second;
			}
			set
			{
				if ((this._Code_Second != value))
				{
					this._Code_Second = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FromDate_Third", DbType="DateTime")]
		public System.Nullable<System.DateTime> FromDate_Third
		{
			get
			{
				return this._FromDate_Third;
			}
			set
			{
				if ((this._FromDate_Third != value))
				{
					this._FromDate_Third = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ToDate_Third", DbType="DateTime")]
		public System.Nullable<System.DateTime> ToDate_Third
		{
			get
			{
				return this._ToDate_Third;
			}
			set
			{
				if ((this._ToDate_Third != value))
				{
					this._ToDate_Third = value;
				}
			}
		}
		
		/// <summary>
		/// ToDate_Second sits after the Third group's dates, but its position does not matter,
		/// because the column is matched by the name ToDate_Second.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ToDate_Second", DbType="DateTime")]
		public System.Nullable<System.DateTime> ToDate_Second
		{
			get
			{
				return this._ToDate_Second;
			}
			set
			{
				if ((this._ToDate_Second != value))
				{
					this._ToDate_Second = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Status_Third", DbType="NVarChar(50)")]
		public string Status_Third
		{
			get
			{
				return this._Status_Third;
			}
			set
			{
				if ((this._Status_Third != value))
				{
					this._Status_Third = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code_Third", DbType="NVarChar(50)")]
		public string Code_Third
		{
			get
			{
				return this._Code_Third;
			}
			set
			{
				if ((this._Code_Third != value))
				{
					this._Code_Third = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FromDate_Fourth", DbType="DateTime")]
		public System.Nullable<System.DateTime> FromDate_Fourth
		{
			get
			{
				return this._FromDate_Fourth;
			}
			set
			{
				if ((this._FromDate_Fourth != value))
				{
					this._FromDate_Fourth = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ToDate_Fourth", DbType="DateTime")]
		public System.Nullable<System.DateTime> ToDate_Fourth
		{
			get
			{
				return this._ToDate_Fourth;
			}
			set
			{
				if ((this._ToDate_Fourth != value))
				{
					this._ToDate_Fourth = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Status_Fourth", DbType="NVarChar(50)")]
		public string Status_Fourth
		{
			get
			{
				return this._Status_Fourth;
			}
			set
			{
				if ((this._Status_Fourth != value))
				{
					this._Status_Fourth = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code_Fourth", DbType="NVarChar(50)")]
		public string Code_Fourth
		{
			get
			{
				return this._Code_Fourth;
			}
			set
			{
				if ((this._Code_Fourth != value))
				{
					this._Code_Fourth = value;
				}
			}
		}
		
		/// <summary>
		/// The Last group is read from its own view columns; this class does not compute it from
		/// the four numbered groups.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FromDate_Last", DbType="DateTime")]
		public System.Nullable<System.DateTime> FromDate_Last
		{
			get
			{
				return this._FromDate_Last;
			}
			set
			{
				if ((this._FromDate_Last != value))
				{
					this._FromDate_Last = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ToDate_Last", DbType="DateTime")]
		public System.Nullable<System.DateTime> ToDate_Last
		{
			get
			{
				return this._ToDate_Last;
			}
			set
			{
				if ((this._ToDate_Last != value))
				{
					this._ToDate_Last = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Status_Last", DbType="NVarChar(50)")]
		public string Status_Last
		{
			get
			{
				return this._Status_Last;
			}
			set
			{
				if ((this._Status_Last != value))
				{
					this._Status_Last = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code_Last", DbType="NVarChar(50)")]
		public string Code_Last
		{
			get
			{
				return this._Code_Last;
			}
			set
			{
				if ((this._Code_Last != value))
				{
					this._Code_Last = value;
				}
			}
		}
	}
}
