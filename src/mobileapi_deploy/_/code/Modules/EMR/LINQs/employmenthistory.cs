/*
 * Maps each row of the dbo.employmentHistory table to one employmentHistory object for LINQ to
 * SQL. Each column has one private field and one public property over it. When rows are loaded,
 * the Storage names in the column attributes let LINQ to SQL fill the fields directly, so the
 * setters and their events run only when other code assigns a property. Every setter follows the
 * same sequence: skip if the value is unchanged, call the Changing hook, raise PropertyChanging,
 * store the value, raise PropertyChanged with the property name, then call the Changed hook. A
 * DataContext that tracks the object relies on the PropertyChanging step to keep the old values it
 * compares when it builds an update.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;

namespace BRARETRO.Modules.EMR.LINQs
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.employmentHistory")]
	public partial class employmentHistory : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Primary key. The attribute has no IsDbGenerated, so the database does not supply it and
		/// it must hold a value before the object is inserted.
		/// </summary>
		private string _id;
		
		private string _employerId;
		
		/// <summary>
		/// The column is NOT NULL and CanBeNull is false, so a row with a null here is rejected
		/// when it is written.
		/// </summary>
		private string _employeeId;
		
		private string _occupation;
		
		/// <summary>
		/// Maps to a DateTime column, so the time of day is kept, unlike resignDate and
		/// effectiveDate.
		/// </summary>
		private System.Nullable<System.DateTime> _joinDate;
		
		private string _employmentType;
		
		/// <summary>
		/// Decimal(18,2) keeps two digits after the point, so a value such as 1234.567 does not
		/// come back with its third digit.
		/// </summary>
		private System.Nullable<decimal> _salary;
		
		private string _curType;
		
		private string _status;
		
		/// <summary>
		/// Date column: only the calendar day is kept, so a value of 5 March 14:30 reads back as 5
		/// March at midnight. The same holds for _effectiveDate.
		/// </summary>
		private System.Nullable<System.DateTime> _resignDate;
		
		private System.Nullable<System.DateTime> _effectiveDate;
		
		/// <summary>
		/// Non-nullable both here and in the Bit NOT NULL column, so a new object starts as false
		/// until it is set.
		/// </summary>
		private bool _active;
		
		private string _remark;
		
		private System.Data.Linq.Binary _timestampCode;
		
		/// <summary>
		/// Plain DateTime for a NOT NULL column, so a new object holds DateTime.MinValue until
		/// assigned. That value lies below the SQL datetime range, which starts in 1753, so it has
		/// to be set before insert.
		/// </summary>
		private System.DateTime _createdOn;
		
		/// <summary>
		/// NOT NULL with CanBeNull false, like employeeId, so a new row needs a value here.
		/// </summary>
		private string _createdBy;
		
		/// <summary>
		/// Nullable, unlike createdOn, so a row that was never modified can keep null here.
		/// </summary>
		private System.Nullable<System.DateTime> _modifiedOn;
		
		private string _modifiedBy;
		
		/// <summary>
		/// NVarChar holds Unicode text. The VarChar columns, such as the one behind _erSSN, keep
		/// only characters of the database code page.
		/// </summary>
		private string _erName;
		
		private string _erSSN;
		
		private string _addHouseNo;
		
		private string _addStreet;
		
		private string _addVillage;
		
		private string _addWard;
		
		/// <summary>
		/// Township, district and state are VarChar(50), while the earlier address parts are
		/// NVarChar(150). These three therefore keep at most 50 non-Unicode characters.
		/// </summary>
		private string _addTownship;
		
		private string _addDistrict;
		
		private string _addState;
		
		private string _phone;
		
		private string _email;
		
		public employmentHistory()
		{
			// Runs for every construction, including objects LINQ to SQL creates while loading
			// rows. At that point every field still holds its default, because column values are
			// stored afterwards.
			OnCreated();
		}
		
		/// <summary>
		/// UpdateCheck.Never on this and every other column leaves them out of the concurrency
		/// comparison on update. Conflict detection therefore rests on the timestampCode version
		/// column alone.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_id", DbType="VarChar(50) NOT NULL", CanBeNull=false, IsPrimaryKey=true, UpdateCheck=UpdateCheck.Never)]
		public string id
		{
			get
			{
				return this._id;
			}
			set
			{
				// String != compares contents, so assigning an equal but separate string instance
				// raises no events and marks nothing as changed.
				if ((this._id != value))
				{
					// The hook runs first. It receives the incoming value while _id still holds
					// the old one, so it can compare the two or throw to stop the assignment
					// before anything changes.
					this.idChanging(value);
					// This must come before the store. A tracking DataContext copies the current
					// values when it sees this event; if the field were already overwritten, the
					// old value would be lost and the change might not be detected.
					this.SendPropertyChanging();
					this._id = value;
					// Raised after the store, so handlers that read id at this point see the new
					// value.
					this.SendPropertyChanged("id");
					// Runs last, after the new value is stored and PropertyChanged listeners have
					// been notified.
					this.idChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_employerId", DbType="VarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string employerId
		{
			get
			{
				return this._employerId;
			}
			set
			{
				if ((this._employerId != value))
				{
					this.employerIdChanging(value);
					this.SendPropertyChanging();
					this._employerId = value;
					this.SendPropertyChanged("employerId");
					this.employerIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_employeeId", DbType="VarChar(50) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string employeeId
		{
			get
			{
				return this._employeeId;
			}
			set
			{
				if ((this._employeeId != value))
				{
					this.employeeIdChanging(value);
					this.SendPropertyChanging();
					this._employeeId = value;
					this.SendPropertyChanged("employeeId");
					this.employeeIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_occupation", DbType="VarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string occupation
		{
			get
			{
				return this._occupation;
			}
			set
			{
				if ((this._occupation != value))
				{
					this.occupationChanging(value);
					this.SendPropertyChanging();
					this._occupation = value;
					this.SendPropertyChanged("occupation");
					this.occupationChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_joinDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> joinDate
		{
			get
			{
				return this._joinDate;
			}
			set
			{
				// Nullable comparison: null to a date or a date to null counts as a change, while
				// null to null does not, so clearing an already empty joinDate raises nothing.
				if ((this._joinDate != value))
				{
					this.joinDateChanging(value);
					this.SendPropertyChanging();
					this._joinDate = value;
					this.SendPropertyChanged("joinDate");
					this.joinDateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_employmentType", DbType="VarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string employmentType
		{
			get
			{
				return this._employmentType;
			}
			set
			{
				if ((this._employmentType != value))
				{
					this.employmentTypeChanging(value);
					this.SendPropertyChanging();
					this._employmentType = value;
					this.SendPropertyChanged("employmentType");
					this.employmentTypeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_salary", DbType="Decimal(18,2)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> salary
		{
			get
			{
				return this._salary;
			}
			set
			{
				// Decimal equality ignores trailing zeros, so setting 10.00 over a stored 10.0
				// compares equal and raises no events.
				if ((this._salary != value))
				{
					this.salaryChanging(value);
					this.SendPropertyChanging();
					this._salary = value;
					this.SendPropertyChanged("salary");
					this.salaryChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_curType", DbType="VarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string curType
		{
			get
			{
				return this._curType;
			}
			set
			{
				if ((this._curType != value))
				{
					this.curTypeChanging(value);
					this.SendPropertyChanging();
					this._curType = value;
					this.SendPropertyChanged("curType");
					this.curTypeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_status", DbType="VarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string status
		{
			get
			{
				return this._status;
			}
			set
			{
				if ((this._status != value))
				{
					this.statusChanging(value);
					this.SendPropertyChanging();
					this._status = value;
					this.SendPropertyChanged("status");
					this.statusChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_resignDate", DbType="Date", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> resignDate
		{
			get
			{
				return this._resignDate;
			}
			set
			{
				if ((this._resignDate != value))
				{
					this.resignDateChanging(value);
					this.SendPropertyChanging();
					this._resignDate = value;
					this.SendPropertyChanged("resignDate");
					this.resignDateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_effectiveDate", DbType="Date", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> effectiveDate
		{
			get
			{
				return this._effectiveDate;
			}
			set
			{
				if ((this._effectiveDate != value))
				{
					this.effectiveDateChanging(value);
					this.SendPropertyChanging();
					this._effectiveDate = value;
					this.SendPropertyChanged("effectiveDate");
					this.effectiveDateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_active", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool active
		{
			get
			{
				return this._active;
			}
			set
			{
				// A plain bool comparison, so only a real flip between true and false passes this
				// check.
				if ((this._active != value))
				{
					this.activeChanging(value);
					this.SendPropertyChanging();
					this._active = value;
					this.SendPropertyChanged("active");
					this.activeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_remark", DbType="NVarChar(250)", UpdateCheck=UpdateCheck.Never)]
		public string remark
		{
			get
			{
				return this._remark;
			}
			set
			{
				if ((this._remark != value))
				{
					this.remarkChanging(value);
					this.SendPropertyChanging();
					this._remark = value;
					this.SendPropertyChanged("remark");
					this.remarkChanged();
				}
			}
		}
		
		/// <summary>
		/// IsDbGenerated keeps this value out of inserts. AutoSync.Always makes LINQ to SQL read it
		/// back after each insert and update. IsVersion makes it the value compared to detect a
		/// concurrent change to the row.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_timestampCode", AutoSync=AutoSync.Always, DbType="rowversion", IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary timestampCode
		{
			get
			{
				return this._timestampCode;
			}
			set
			{
				if ((this._timestampCode != value))
				{
					this.timestampCodeChanging(value);
					this.SendPropertyChanging();
					this._timestampCode = value;
					this.SendPropertyChanged("timestampCode");
					this.timestampCodeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_createdOn", DbType="DateTime NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public System.DateTime createdOn
		{
			get
			{
				return this._createdOn;
			}
			set
			{
				// DateTime equality compares ticks only, so two values with the same ticks but
				// different Kind count as equal and raise no events.
				if ((this._createdOn != value))
				{
					this.createdOnChanging(value);
					this.SendPropertyChanging();
					this._createdOn = value;
					this.SendPropertyChanged("createdOn");
					this.createdOnChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_createdBy", DbType="VarChar(50) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string createdBy
		{
			get
			{
				return this._createdBy;
			}
			set
			{
				if ((this._createdBy != value))
				{
					this.createdByChanging(value);
					this.SendPropertyChanging();
					this._createdBy = value;
					this.SendPropertyChanged("createdBy");
					this.createdByChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_modifiedOn", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> modifiedOn
		{
			get
			{
				return this._modifiedOn;
			}
			set
			{
				if ((this._modifiedOn != value))
				{
					this.modifiedOnChanging(value);
					this.SendPropertyChanging();
					this._modifiedOn = value;
					this.SendPropertyChanged("modifiedOn");
					this.modifiedOnChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_modifiedBy", DbType="VarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string modifiedBy
		{
			get
			{
				return this._modifiedBy;
			}
			set
			{
				if ((this._modifiedBy != value))
				{
					this.modifiedByChanging(value);
					this.SendPropertyChanging();
					this._modifiedBy = value;
					this.SendPropertyChanged("modifiedBy");
					this.modifiedByChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_erName", DbType="NVarChar(250)", UpdateCheck=UpdateCheck.Never)]
		public string erName
		{
			get
			{
				return this._erName;
			}
			set
			{
				if ((this._erName != value))
				{
					this.erNameChanging(value);
					this.SendPropertyChanging();
					this._erName = value;
					this.SendPropertyChanged("erName");
					this.erNameChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_erSSN", DbType="VarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string erSSN
		{
			get
			{
				return this._erSSN;
			}
			set
			{
				if ((this._erSSN != value))
				{
					this.erSSNChanging(value);
					this.SendPropertyChanging();
					this._erSSN = value;
					this.SendPropertyChanged("erSSN");
					this.erSSNChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_addHouseNo", DbType="NVarChar(150)", UpdateCheck=UpdateCheck.Never)]
		public string addHouseNo
		{
			get
			{
				return this._addHouseNo;
			}
			set
			{
				if ((this._addHouseNo != value))
				{
					this.addHouseNoChanging(value);
					this.SendPropertyChanging();
					this._addHouseNo = value;
					this.SendPropertyChanged("addHouseNo");
					this.addHouseNoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_addStreet", DbType="NVarChar(150)", UpdateCheck=UpdateCheck.Never)]
		public string addStreet
		{
			get
			{
				return this._addStreet;
			}
			set
			{
				if ((this._addStreet != value))
				{
					this.addStreetChanging(value);
					this.SendPropertyChanging();
					this._addStreet = value;
					this.SendPropertyChanged("addStreet");
					this.addStreetChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_addVillage", DbType="NVarChar(150)", UpdateCheck=UpdateCheck.Never)]
		public string addVillage
		{
			get
			{
				return this._addVillage;
			}
			set
			{
				if ((this._addVillage != value))
				{
					this.addVillageChanging(value);
					this.SendPropertyChanging();
					this._addVillage = value;
					this.SendPropertyChanged("addVillage");
					this.addVillageChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_addWard", DbType="NVarChar(150)", UpdateCheck=UpdateCheck.Never)]
		public string addWard
		{
			get
			{
				return this._addWard;
			}
			set
			{
				if ((this._addWard != value))
				{
					this.addWardChanging(value);
					this.SendPropertyChanging();
					this._addWard = value;
					this.SendPropertyChanged("addWard");
					this.addWardChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_addTownship", DbType="VarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string addTownship
		{
			get
			{
				return this._addTownship;
			}
			set
			{
				if ((this._addTownship != value))
				{
					this.addTownshipChanging(value);
					this.SendPropertyChanging();
					this._addTownship = value;
					this.SendPropertyChanged("addTownship");
					this.addTownshipChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_addDistrict", DbType="VarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string addDistrict
		{
			get
			{
				return this._addDistrict;
			}
			set
			{
				if ((this._addDistrict != value))
				{
					this.addDistrictChanging(value);
					this.SendPropertyChanging();
					this._addDistrict = value;
					this.SendPropertyChanged("addDistrict");
					this.addDistrictChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_addState", DbType="VarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string addState
		{
			get
			{
				return this._addState;
			}
			set
			{
				if ((this._addState != value))
				{
					this.addStateChanging(value);
					this.SendPropertyChanging();
					this._addState = value;
					this.SendPropertyChanged("addState");
					this.addStateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_phone", DbType="VarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string phone
		{
			get
			{
				return this._phone;
			}
			set
			{
				if ((this._phone != value))
				{
					this.phoneChanging(value);
					this.SendPropertyChanging();
					// VarChar(50), so a phone value is limited to 50 non-Unicode characters; the
					// same limit applies to email.
					this._phone = value;
					this.SendPropertyChanged("phone");
					this.phoneChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_email", DbType="VarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string email
		{
			get
			{
				return this._email;
			}
			set
			{
				if ((this._email != value))
				{
					this.emailChanging(value);
					this.SendPropertyChanging();
					this._email = value;
					this.SendPropertyChanged("email");
					this.emailChanged();
				}
			}
		}
		
		/// <summary>
		/// A tracking DataContext subscribes here to learn about a change before the field is
		/// overwritten.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// With no subscriber, the call does nothing. Handlers receive the shared args with an
		/// empty name, so they learn which object is changing but not which property.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// A new args object is created on each call to carry the property name, for example
		/// "salary" from that setter.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		/// <summary>
		/// A single shared instance is reused for every PropertyChanging raise on every object, so
		/// setters allocate no args for that event.
		/// </summary>
		static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Declarations only. A partial method with no body is removed together with every call to
		/// it, so each hook costs nothing until a body is written for it.
		/// </summary>
		partial void OnCreated();
		/// <summary>
		/// Each Changing hook takes the incoming value and runs before the field changes. An
		/// exception thrown there stops the setter before the field or either event is touched.
		/// </summary>
		partial void idChanging(string value);
		/// <summary>
		/// Each Changed hook takes no value and runs only after the field is stored and
		/// PropertyChanged has been raised.
		/// </summary>
		partial void idChanged();
		partial void employerIdChanging(string value);
		partial void employerIdChanged();
		partial void employeeIdChanging(string value);
		partial void employeeIdChanged();
		partial void occupationChanging(string value);
		partial void occupationChanged();
		partial void joinDateChanging(System.Nullable<System.DateTime> value);
		partial void joinDateChanged();
		partial void employmentTypeChanging(string value);
		partial void employmentTypeChanged();
		partial void salaryChanging(System.Nullable<decimal> value);
		partial void salaryChanged();
		partial void curTypeChanging(string value);
		partial void curTypeChanged();
		partial void statusChanging(string value);
		partial void statusChanged();
		partial void resignDateChanging(System.Nullable<System.DateTime> value);
		partial void resignDateChanged();
		partial void effectiveDateChanging(System.Nullable<System.DateTime> value);
		partial void effectiveDateChanged();
		partial void activeChanging(bool value);
		partial void activeChanged();
		partial void remarkChanging(string value);
		partial void remarkChanged();
		/// <summary>
		/// The version column has the same hook pair as the other columns, even though its value is
		/// normally written by the database on load and after submit.
		/// </summary>
		partial void timestampCodeChanging(System.Data.Linq.Binary value);
		partial void timestampCodeChanged();
		partial void createdOnChanging(System.DateTime value);
		partial void createdOnChanged();
		partial void createdByChanging(string value);
		partial void createdByChanged();
		partial void modifiedOnChanging(System.Nullable<System.DateTime> value);
		partial void modifiedOnChanged();
		partial void modifiedByChanging(string value);
		partial void modifiedByChanged();
		partial void erNameChanging(string value);
		partial void erNameChanged();
		partial void erSSNChanging(string value);
		partial void erSSNChanged();
		partial void addHouseNoChanging(string value);
		partial void addHouseNoChanged();
		partial void addStreetChanging(string value);
		partial void addStreetChanged();
		partial void addVillageChanging(string value);
		partial void addVillageChanged();
		partial void addWardChanging(string value);
		partial void addWardChanged();
		partial void addTownshipChanging(string value);
		partial void addTownshipChanged();
		partial void addDistrictChanging(string value);
		partial void addDistrictChanged();
		partial void addStateChanging(string value);
		partial void addStateChanged();
		partial void phoneChanging(string value);
		partial void phoneChanged();
		/// <summary>
		/// Last pair of hooks. They are called only from the email setter, and only when the new
		/// value differs from the current one.
		/// </summary>
		partial void emailChanging(string value);
		partial void emailChanged();
	}
}
#pragma warning restore 1591
