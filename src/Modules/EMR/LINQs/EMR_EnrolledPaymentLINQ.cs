/*
 * Maps one row of dbo.EMR_EnrolledPayment to an object that LINQ to SQL can query, track and save,
 * and suppresses warning CS1591 (missing XML comments) until the matching restore at the end. Each
 * ColumnAttribute ties a public property to its private field through Storage, so LINQ to SQL
 * fills the fields directly when it reads rows and no change events fire then. A setter acts only
 * when the new value differs from the stored one: it raises PropertyChanging, assigns the field,
 * then raises PropertyChanged with the property name. The change tracker relies on that order to
 * record the original values and mark the row as modified.
 */
#pragma warning disable 1591

namespace BRARETRO.Modules.EMR.LINQs
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// Only EnrolledPaymentID is marked as primary key, so it alone is the identity LINQ to SQL
	/// uses to match this object to its row when tracking, updating or deleting; queries that
	/// return the same ID within one DataContext yield the same tracked object.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.EMR_EnrolledPayment")]
	public class EMR_EnrolledPayment : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One args object with an empty property name is shared by every instance and every
		/// setter, so PropertyChanging listeners learn that something is about to change but not
		/// which property; only PropertyChanged carries the name.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Backing field of the primary key; it stays null on a new instance until set, and the key
		/// column refuses null.
		/// </summary>
		private string _EnrolledPaymentID;
		
		private string _EnrolledPaymentNo;
		
		private string _ClinicID;
		
		/// <summary>
		/// Held as decimal although its column has scale 0, so the database keeps no fraction
		/// digits for it.
		/// </summary>
		private System.Nullable<decimal> _EnrolledPerson;
		
		/// <summary>
		/// Typed DateTime but mapped to SQL Date, so only the calendar day is stored and any time
		/// of day is lost on a round trip.
		/// </summary>
		private System.Nullable<System.DateTime> _BudgetYear;
		
		private System.Nullable<decimal> _BudgetPerPerson;
		
		private System.Nullable<decimal> _SFPercentBudget;
		
		private System.Nullable<decimal> _TFPercentBudget;
		
		private System.Nullable<decimal> _TotalBudget;
		
		private System.Nullable<decimal> _FinalPayment;
		
		private System.Nullable<decimal> _TotalMonthlyBalance;
		
		private string _Remark;
		
		/// <summary>
		/// Non-nullable, so a new instance starts with Active false unless the caller sets it.
		/// </summary>
		private bool _Active;
		
		private string _CreatedBy;
		
		/// <summary>
		/// Starts at DateTime.MinValue, which is below the lowest value SQL datetime accepts, so
		/// CreatedOn, and likewise ModifiedOn, must be assigned before the row is inserted.
		/// </summary>
		private System.DateTime _CreatedOn;
		
		private string _ModifiedBy;
		
		private System.DateTime _ModifiedOn;
		
		private string _LastAction;
		
		/// <summary>
		/// The fields from here to the end form five groups named First, Second, Third, Fourth and
		/// Last, each with a from date, a to date, a status and a code; all are nullable, and this
		/// class enforces no relation between them, such as a from date lying before its to date or
		/// the groups being filled in order.
		/// </summary>
		private System.Nullable<System.DateTime> _FromDate_First;
		
		private System.Nullable<System.DateTime> _ToDate_First;
		
		private string _Status_First;
		
		private string _Code_First;
		
		private System.Nullable<System.DateTime> _FromDate_Second;
		
		private System.Nullable<System.DateTime> _ToDate_Second;
		
		private string _Status_Second;
		
		private string _Code_Second;
		
		private System.Nullable<System.DateTime> _FromDate_Third;
		
		private System.Nullable<System.DateTime> _ToDate_Third;
		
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
    /// The constructor sets nothing, so every field keeps its language default: null for strings
    /// and nullables, false for Active and DateTime.MinValue for the two timestamps.
    /// </summary>
    public EMR_EnrolledPayment()
    {
    }

		/// <summary>
		/// Maps the primary key; CanBeNull=false and NOT NULL mean a null key is refused, and this
		/// value is the identity under which a DataContext tracks the object.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EnrolledPaymentID", DbType="NVarChar(50) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string EnrolledPaymentID
		{
			get
			{
				return this._EnrolledPaymentID;
			}
			set
			{
				// String != compares contents, not references, so assigning an equal string raises
				// no events and leaves the object unmodified for the change tracker.
				if ((this._EnrolledPaymentID != value))
				{
					// Raised before the field changes so that a listening DataContext can record
					// the original values; moving it after the assignment would let the tracker
					// see only the new value.
					this.SendPropertyChanging();
					this._EnrolledPaymentID = value;
					// Raised after the assignment with the literal property name, which must match
					// the property for bound listeners to refresh the right member; renaming the
					// property means editing this string too.
					this.SendPropertyChanged("EnrolledPaymentID");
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
					this.SendPropertyChanging();
					this._EnrolledPaymentNo = value;
					this.SendPropertyChanged("EnrolledPaymentNo");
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
					this.SendPropertyChanging();
					this._ClinicID = value;
					this.SendPropertyChanged("ClinicID");
				}
			}
		}
		
		/// <summary>
		/// Decimal(18,0) holds whole numbers only.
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
				// Lifted comparison on Nullable<decimal>: null to null counts as equal and raises
				// nothing, null to a value counts as a change, and decimal equality ignores
				// trailing zeros, so setting 5.00 when 5.0 is stored raises no events and keeps
				// 5.0.
				if ((this._EnrolledPerson != value))
				{
					this.SendPropertyChanging();
					this._EnrolledPerson = value;
					this.SendPropertyChanged("EnrolledPerson");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._BudgetYear = value;
					this.SendPropertyChanged("BudgetYear");
				}
			}
		}
		
		/// <summary>
		/// Decimal(18,2) allows up to 16 digits before the point and 2 after.
		/// </summary>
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
					this.SendPropertyChanging();
					this._BudgetPerPerson = value;
					this.SendPropertyChanged("BudgetPerPerson");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._SFPercentBudget = value;
					this.SendPropertyChanged("SFPercentBudget");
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
					this.SendPropertyChanging();
					this._TFPercentBudget = value;
					this.SendPropertyChanged("TFPercentBudget");
				}
			}
		}
		
		/// <summary>
		/// Stored as its own column; nothing in this class derives it from BudgetPerPerson,
		/// EnrolledPerson or the percentage fields, so callers must keep these values consistent
		/// themselves.
		/// </summary>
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
					this.SendPropertyChanging();
					this._TotalBudget = value;
					this.SendPropertyChanged("TotalBudget");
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
					this.SendPropertyChanging();
					this._FinalPayment = value;
					this.SendPropertyChanged("FinalPayment");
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
					this.SendPropertyChanging();
					this._TotalMonthlyBalance = value;
					this.SendPropertyChanged("TotalMonthlyBalance");
				}
			}
		}
		
		/// <summary>
		/// NVarChar(MAX), so Remark has no length cap here, unlike the NVarChar(50) columns.
		/// </summary>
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
					this.SendPropertyChanging();
					this._Remark = value;
					this.SendPropertyChanged("Remark");
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL matches the non-nullable bool, so Active has no null state.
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
				if ((this._Active != value))
				{
					this.SendPropertyChanging();
					this._Active = value;
					this.SendPropertyChanged("Active");
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false with NOT NULL: CreatedBy, ModifiedBy and LastAction must each hold a
		/// string before insert or update, because their columns refuse null.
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
					this.SendPropertyChanging();
					this._CreatedBy = value;
					this.SendPropertyChanged("CreatedBy");
				}
			}
		}
		
		/// <summary>
		/// DateTime NOT NULL keeps the time of day and has no null state, unlike the nullable
		/// period dates.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreatedOn", DbType="DateTime NOT NULL")]
		public System.DateTime CreatedOn
		{
			get
			{
				return this._CreatedOn;
			}
			set
			{
				if ((this._CreatedOn != value))
				{
					this.SendPropertyChanging();
					this._CreatedOn = value;
					this.SendPropertyChanged("CreatedOn");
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
					this.SendPropertyChanging();
					this._ModifiedBy = value;
					this.SendPropertyChanged("ModifiedBy");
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
					this.SendPropertyChanging();
					this._ModifiedOn = value;
					this.SendPropertyChanged("ModifiedOn");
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
					this.SendPropertyChanging();
					this._LastAction = value;
					this.SendPropertyChanged("LastAction");
				}
			}
		}
		
		/// <summary>
		/// Mapped to DateTime rather than Date, so unlike BudgetYear every period date keeps its
		/// time of day.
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
					this.SendPropertyChanging();
					this._FromDate_First = value;
					this.SendPropertyChanged("FromDate_First");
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
					this.SendPropertyChanging();
					this._ToDate_First = value;
					this.SendPropertyChanged("ToDate_First");
				}
			}
		}
		
		/// <summary>
		/// Status and code strings for each period are capped at NVarChar(50).
		/// </summary>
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
					this.SendPropertyChanging();
					this._Status_First = value;
					this.SendPropertyChanged("Status_First");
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
					this.SendPropertyChanging();
					this._Code_First = value;
					this.SendPropertyChanged("Code_First");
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
					this.SendPropertyChanging();
					this._FromDate_Second = value;
					this.SendPropertyChanged("FromDate_Second");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._ToDate_Second = value;
					this.SendPropertyChanged("ToDate_Second");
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
					this.SendPropertyChanging();
					this._Status_Second = value;
					this.SendPropertyChanged("Status_Second");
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
					this.SendPropertyChanging();
					this._Code_Second = value;
					this.SendPropertyChanged("Code_Second");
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
					this.SendPropertyChanging();
					this._FromDate_Third = value;
					this.SendPropertyChanged("FromDate_Third");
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
					this.SendPropertyChanging();
					this._ToDate_Third = value;
					this.SendPropertyChanged("ToDate_Third");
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
					this.SendPropertyChanging();
					this._Status_Third = value;
					this.SendPropertyChanged("Status_Third");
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
					this.SendPropertyChanging();
					this._Code_Third = value;
					this.SendPropertyChanged("Code_Third");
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
					this.SendPropertyChanging();
					this._FromDate_Fourth = value;
					this.SendPropertyChanged("FromDate_Fourth");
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
					this.SendPropertyChanging();
					this._ToDate_Fourth = value;
					this.SendPropertyChanged("ToDate_Fourth");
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
					this.SendPropertyChanging();
					this._Status_Fourth = value;
					this.SendPropertyChanged("Status_Fourth");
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
					this.SendPropertyChanging();
					this._Code_Fourth = value;
					this.SendPropertyChanged("Code_Fourth");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._FromDate_Last = value;
					this.SendPropertyChanged("FromDate_Last");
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
					this.SendPropertyChanging();
					this._ToDate_Last = value;
					this.SendPropertyChanged("ToDate_Last");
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
					this.SendPropertyChanging();
					this._Status_Last = value;
					this.SendPropertyChanged("Status_Last");
				}
			}
		}
		
		/// <summary>
		/// Code_Last closes the Last group, which has the same four members as the numbered groups.
		/// </summary>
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
					this.SendPropertyChanging();
					this._Code_Last = value;
					this.SendPropertyChanged("Code_Last");
				}
			}
		}
		
		/// <summary>
		/// Both events are raised only from the setters and only when a value actually changes;
		/// handlers come from a DataContext or from data bindings.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Virtual so a subclass can replace the notification; it passes the shared empty-name
		/// args, and when no handler is attached it does nothing.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Builds a new PropertyChangedEventArgs carrying the given name for each call; when no
		/// handler is attached it does nothing.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
