/*
 * Maps one row of the dbo.EMR_HSA3 table to a LINQ to SQL entity. Each mapped property wraps a
 * private field and raises change notifications when its value changes. A setter first checks
 * whether the value really differs, then raises PropertyChanging, stores the value and raises
 * PropertyChanged with its own name. This order lets a DataContext change tracker see an entity
 * before it is altered, so it can record the original values it needs for an update. Apart from
 * those events and the shared empty argument object, there is no shared state and no required call
 * order.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;
using System.Data.Linq.SqlClient;

namespace BRARETRO.Modules.EMR.LINQs
{
	/// <summary>
	/// The TableAttribute binds the class to dbo.EMR_HSA3, and each ColumnAttribute below binds one
	/// property to a column of the same name. The DbType strings record nullability and length,
	/// which the database enforces, not this class.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.EMR_HSA3")]
	public class EMR_HSA3 : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// A single instance is reused for every PropertyChanging event, so no allocation happens
		/// per change. Its property name is empty because the tracker only needs to know that some
		/// change is about to happen.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		/// <summary>
		/// Each ColumnAttribute names one of these fields as its Storage. When rows are loaded,
		/// LINQ to SQL writes those fields directly and does not call the setters, so loading a row
		/// raises no change events.
		/// </summary>
		private string _LetterID;

		private string _VisitID;

		private string _LetterTypeID;

		private string _LetterNo;

		private string _Status;

		private string _ApprovedByID;

		private System.Nullable<System.DateTime> _ApprovedOn;

		private string _ApprovalRemark;

		private bool _Active;

		private string _CreatedBy;

		private System.DateTime _CreatedOn;

		private string _ModifiedBy;

		private System.DateTime _ModifiedOn;

		private string _LastAction;

		private System.Nullable<System.DateTime> _DateofAccident;

		private string _ClaimantStatement;

		private string _NatureofInjury;

		private string _BriefClinicalFinding;

		private System.Nullable<int> _ClinicPercentage;

		private string _ClinicPercentageWord;

		private System.Nullable<System.DateTime> _ClinicConfirmDate;

		private System.Nullable<int> _HOPercentage;

		private string _HOPercentageWord;

		private System.Nullable<System.DateTime> _HOConfirmDate;

		private System.Nullable<System.DateTime> _StatementOn;

		private string _DisablementTypeClinic;

		private string _DisablementTypeHO;

		/// <summary>
		/// Leaves every field at its type default: strings null, Active false, the non-null
		/// DateTime fields DateTime.MinValue and the nullable ones null. Callers must fill the NOT
		/// NULL columns before inserting a row.
		/// </summary>
		public EMR_HSA3()
		{
		}

		/// <summary>
		/// LetterID is the sole primary key and is how LINQ to SQL identifies a tracked row.
		/// Changing it on an entity that is already attached is rejected by LINQ to SQL, so only
		/// set it on new entities.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LetterID", DbType="NVarChar(50) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string LetterID
		{
			get
			{
				return this._LetterID;
			}
			set
			{
				// Ordinal string comparison; assigning the same text again returns early and
				// raises no events, so the entity is not marked dirty.
				if ((this._LetterID != value))
				{
					// Raised before the field changes so a listener can still read the old value;
					// raising it after the assignment would hide the original value from the
					// tracker.
					this.SendPropertyChanging();
					this._LetterID = value;
					// The name passed here must match the property name exactly, or bindings
					// listening for "LetterID" will not refresh.
					this.SendPropertyChanged("LetterID");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VisitID", DbType="NVarChar(50)")]
		public string VisitID
		{
			get
			{
				return this._VisitID;
			}
			set
			{
				if ((this._VisitID != value))
				{
					this.SendPropertyChanging();
					this._VisitID = value;
					this.SendPropertyChanged("VisitID");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LetterTypeID", DbType="NVarChar(50)")]
		public string LetterTypeID
		{
			get
			{
				return this._LetterTypeID;
			}
			set
			{
				if ((this._LetterTypeID != value))
				{
					this.SendPropertyChanging();
					this._LetterTypeID = value;
					this.SendPropertyChanged("LetterTypeID");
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
					this.SendPropertyChanging();
					this._LetterNo = value;
					this.SendPropertyChanged("LetterNo");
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
					this.SendPropertyChanging();
					this._Status = value;
					this.SendPropertyChanged("Status");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ApprovedByID", DbType="NVarChar(50)")]
		public string ApprovedByID
		{
			get
			{
				return this._ApprovedByID;
			}
			set
			{
				if ((this._ApprovedByID != value))
				{
					this.SendPropertyChanging();
					this._ApprovedByID = value;
					this.SendPropertyChanged("ApprovedByID");
				}
			}
		}

		/// <summary>
		/// Nullable columns map to System.Nullable, and a database NULL arrives as a value with no
		/// HasValue.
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
				// Lifted comparison: null to null counts as equal and raises nothing, while null
				// to a date or a date to null counts as a change.
				if ((this._ApprovedOn != value))
				{
					this.SendPropertyChanging();
					this._ApprovedOn = value;
					this.SendPropertyChanged("ApprovedOn");
				}
			}
		}

		/// <summary>
		/// The widest text column here; the mapping does not trim, so text longer than 1000
		/// characters fails at the database when changes are submitted.
		/// </summary>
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
					this.SendPropertyChanging();
					this._ApprovalRemark = value;
					this.SendPropertyChanged("ApprovalRemark");
				}
			}
		}

		/// <summary>
		/// Bit NOT NULL maps to a plain bool, so a new entity starts as false (inactive) unless
		/// Active is set.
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
				// Setting false on a new entity is not treated as a change, because the field
				// already holds false.
				if ((this._Active != value))
				{
					this.SendPropertyChanging();
					this._Active = value;
					this.SendPropertyChanged("Active");
				}
			}
		}

		/// <summary>
		/// CanBeNull=false marks this as a required column; it stays null after construction until
		/// a caller assigns it.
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
		/// Not nullable, so an unset value is DateTime.MinValue. SQL datetime cannot store year 1,
		/// so inserting an entity whose CreatedOn was never set fails.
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

		/// <summary>
		/// Same rule as CreatedOn: ModifiedOn has to be set to a real timestamp before any insert.
		/// </summary>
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

		/// <summary>
		/// A required NVarChar(50) column; like CreatedBy and ModifiedBy, it is null until
		/// assigned.
		/// </summary>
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateofAccident", DbType="DateTime")]
		public System.Nullable<System.DateTime> DateofAccident
		{
			get
			{
				return this._DateofAccident;
			}
			set
			{
				if ((this._DateofAccident != value))
				{
					this.SendPropertyChanging();
					this._DateofAccident = value;
					this.SendPropertyChanged("DateofAccident");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ClaimantStatement", DbType="NVarChar(400)")]
		public string ClaimantStatement
		{
			get
			{
				return this._ClaimantStatement;
			}
			set
			{
				if ((this._ClaimantStatement != value))
				{
					this.SendPropertyChanging();
					this._ClaimantStatement = value;
					this.SendPropertyChanged("ClaimantStatement");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NatureofInjury", DbType="NVarChar(400)")]
		public string NatureofInjury
		{
			get
			{
				return this._NatureofInjury;
			}
			set
			{
				if ((this._NatureofInjury != value))
				{
					this.SendPropertyChanging();
					this._NatureofInjury = value;
					this.SendPropertyChanged("NatureofInjury");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BriefClinicalFinding", DbType="NVarChar(400)")]
		public string BriefClinicalFinding
		{
			get
			{
				return this._BriefClinicalFinding;
			}
			set
			{
				if ((this._BriefClinicalFinding != value))
				{
					this.SendPropertyChanging();
					this._BriefClinicalFinding = value;
					this.SendPropertyChanged("BriefClinicalFinding");
				}
			}
		}

		/// <summary>
		/// Stored as a nullable Int, so null means no figure was recorded. It differs from 0, which
		/// counts as a real value.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ClinicPercentage", DbType="Int")]
		public System.Nullable<int> ClinicPercentage
		{
			get
			{
				return this._ClinicPercentage;
			}
			set
			{
				if ((this._ClinicPercentage != value))
				{
					this.SendPropertyChanging();
					this._ClinicPercentage = value;
					this.SendPropertyChanged("ClinicPercentage");
				}
			}
		}

		/// <summary>
		/// Kept separately from ClinicPercentage. Nothing in this class derives one from the other,
		/// so a caller that changes one must set the other as well.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ClinicPercentageWord", DbType="NVarChar(100)")]
		public string ClinicPercentageWord
		{
			get
			{
				return this._ClinicPercentageWord;
			}
			set
			{
				if ((this._ClinicPercentageWord != value))
				{
					this.SendPropertyChanging();
					this._ClinicPercentageWord = value;
					this.SendPropertyChanged("ClinicPercentageWord");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ClinicConfirmDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> ClinicConfirmDate
		{
			get
			{
				return this._ClinicConfirmDate;
			}
			set
			{
				if ((this._ClinicConfirmDate != value))
				{
					this.SendPropertyChanging();
					this._ClinicConfirmDate = value;
					this.SendPropertyChanged("ClinicConfirmDate");
				}
			}
		}

		/// <summary>
		/// Holds its own figure, separate from ClinicPercentage, with the same rule: null means
		/// unset, not zero.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HOPercentage", DbType="Int")]
		public System.Nullable<int> HOPercentage
		{
			get
			{
				return this._HOPercentage;
			}
			set
			{
				if ((this._HOPercentage != value))
				{
					this.SendPropertyChanging();
					this._HOPercentage = value;
					this.SendPropertyChanged("HOPercentage");
				}
			}
		}

		/// <summary>
		/// Not computed from HOPercentage here; the two stay consistent only if callers set both.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HOPercentageWord", DbType="NVarChar(100)")]
		public string HOPercentageWord
		{
			get
			{
				return this._HOPercentageWord;
			}
			set
			{
				if ((this._HOPercentageWord != value))
				{
					this.SendPropertyChanging();
					this._HOPercentageWord = value;
					this.SendPropertyChanged("HOPercentageWord");
				}
			}
		}

		/// <summary>
		/// HOConfirmDate and ClinicConfirmDate are separate columns, and this class does not check
		/// how the two dates relate or in what order they fall.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HOConfirmDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> HOConfirmDate
		{
			get
			{
				return this._HOConfirmDate;
			}
			set
			{
				if ((this._HOConfirmDate != value))
				{
					this.SendPropertyChanging();
					this._HOConfirmDate = value;
					this.SendPropertyChanged("HOConfirmDate");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StatementOn", DbType="DateTime")]
		public System.Nullable<System.DateTime> StatementOn
		{
			get
			{
				return this._StatementOn;
			}
			set
			{
				if ((this._StatementOn != value))
				{
					this.SendPropertyChanging();
					this._StatementOn = value;
					this.SendPropertyChanged("StatementOn");
				}
			}
		}

		/// <summary>
		/// DisablementTypeClinic and DisablementTypeHO are independent NVarChar(100) columns; this
		/// class does not compare them or check them against each other.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DisablementTypeClinic", DbType="NVarChar(100)")]
		public string DisablementTypeClinic
		{
			get
			{
				return this._DisablementTypeClinic;
			}
			set
			{
				if ((this._DisablementTypeClinic != value))
				{
					this.SendPropertyChanging();
					this._DisablementTypeClinic = value;
					this.SendPropertyChanged("DisablementTypeClinic");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DisablementTypeHO", DbType="NVarChar(100)")]
		public string DisablementTypeHO
		{
			get
			{
				return this._DisablementTypeHO;
			}
			set
			{
				if ((this._DisablementTypeHO != value))
				{
					this.SendPropertyChanging();
					this._DisablementTypeHO = value;
					this.SendPropertyChanged("DisablementTypeHO");
				}
			}
		}

		/// <summary>
		/// PropertyChanging and PropertyChanged implement INotifyPropertyChanging and
		/// INotifyPropertyChanged. LINQ to SQL subscribes to PropertyChanging on entities it
		/// tracks, and UI bindings typically subscribe to PropertyChanged.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Virtual so a subclass can add behaviour before a change. An override that skips the base
		/// call stops the tracker from seeing the change.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			// With no subscriber, as for an entity not attached to a DataContext, the check makes
			// the call do nothing.
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Allocates new event arguments for each call because, unlike PropertyChanging, listeners
		/// here need the specific property name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// Runs only after the field holds the new value, so handlers that read the
				// property see the updated value.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
