#pragma warning disable 1591

namespace BRARETRO.Modules.EMR.LINQs
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.employeeRegistration")]
	public partial class employeeRegistration : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared by every SendPropertyChanging call, so raising PropertyChanging allocates nothing
		/// per change. Because its property name is empty, a PropertyChanging listener learns only
		/// that this object is about to change, not which property; the name arrives later with
		/// PropertyChanged.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _id;
		
		/// <summary>
		/// A nullable bool keeps three states for the Bit column, so null, true and false each
		/// compare unequal in the setter, and moving between any two of them raises the change
		/// events.
		/// </summary>
		private System.Nullable<bool> _hasEESSN;
		
		private string _employeeSSN;
		
		private string _tempSSN;
		
		private string _tempTownshipCode;
		
		private string _tempOfficeCode;
		
		private string _tempDate;
		
		private string _tempFormStatusCode;
		
		private string _tempSerialNo;
		
		private string _townshipCode;
		
		private string _officeCode;
		
		private string _yearCode;
		
		private string _formStatusCode;
		
		private string _serialNo;
		
		private string _name;
		
		private string _nameMyanmar;
		
		private string _fatherName;
		
		private string _motherName;
		
		private System.Nullable<int> _dobDay;
		
		private System.Nullable<int> _dobMonth;
		
		private System.Nullable<int> _dobYear;
		
		private System.Nullable<System.DateTime> _dateOfBirth;
		
		private string _accountNo;
		
		private string _bankName;
		
		private string _gender;
		
		private string _marritalStatus;
		
		private System.Nullable<System.DateTime> _registerDate;
		
		private string _status;
		
		private string _dupStatus;
		
		private string _eventStatus;
		
		private string _regGrpCode;
		
		private string _ssbTownshipCode;
		
		private string _ssbOfficeCode;
		
		private System.Nullable<System.DateTime> _SSNStartDate;
		
		private string _typeOfRegistration;
		
		private string _typeOfIdentityCard;
		
		private string _nrcStateCode;
		
		private string _nrcTspCode;
		
		private string _citizenship;
		
		private string _nrcNumber;
		
		private string _othernrc;
		
		private string _passportNo;
		
		private string _phone;
		
		private string _otherPhone;
		
		private string _email;
		
		private string _postalCode;
		
		private string _addHouseNo;
		
		private string _addWard;
		
		private string _addVillage;
		
		private string _addStreet;
		
		private string _addTownship;
		
		private string _addDistrict;
		
		private string _addState;
		
		private string _permanentAddHouseNo;
		
		private string _permanentAddWard;
		
		private string _permanentAddVillage;
		
		private string _permanentAddStreet;
		
		private string _permanentAddTownship;
		
		private string _permanentAddDistrict;
		
		private string _permanentAddState;
		
		private string _beneficiaryName;
		
		private string _relationshipType;
		
		private string _folderName;
		
		/// <summary>
		/// A plain bool has no null state: a new instance holds false until something sets it, and
		/// that false is what an insert writes to the Bit NOT NULL column.
		/// </summary>
		private bool _active;
		
		private string _remark;
		
		/// <summary>
		/// Holds the rowversion value that the server assigns on insert and update; client code
		/// reads it but is not the source of it.
		/// </summary>
		private System.Data.Linq.Binary _timestampCode;
		
		/// <summary>
		/// Non-nullable, so a new instance starts at DateTime.MinValue, which is below the earliest
		/// value a SQL Server DateTime column accepts; a caller sets it before the row is inserted.
		/// </summary>
		private System.DateTime _createdOn;
		
		private string _createdBy;
		
		private System.Nullable<System.DateTime> _modifiedOn;
		
		private string _modifiedBy;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// When no part of the partial class gives a body for a partial method, the compiler removes
    /// the declaration and every call to it, so these hooks cost nothing unless implemented
    /// elsewhere.
    /// </summary>
    partial void OnCreated();
    /// <summary>
    /// Each Changing hook receives the proposed value while the field still holds the old one; a
    /// body that throws stops the setter before any event is raised or the field is written.
    /// </summary>
    partial void OnidChanging(string value);
    /// <summary>
    /// Each Changed hook runs after the field is written and both events have been raised, so it
    /// sees the new value.
    /// </summary>
    partial void OnidChanged();
    partial void OnhasEESSNChanging(System.Nullable<bool> value);
    partial void OnhasEESSNChanged();
    partial void OnemployeeSSNChanging(string value);
    partial void OnemployeeSSNChanged();
    partial void OntempSSNChanging(string value);
    partial void OntempSSNChanged();
    partial void OntempTownshipCodeChanging(string value);
    partial void OntempTownshipCodeChanged();
    partial void OntempOfficeCodeChanging(string value);
    partial void OntempOfficeCodeChanged();
    partial void OntempDateChanging(string value);
    partial void OntempDateChanged();
    partial void OntempFormStatusCodeChanging(string value);
    partial void OntempFormStatusCodeChanged();
    partial void OntempSerialNoChanging(string value);
    partial void OntempSerialNoChanged();
    partial void OntownshipCodeChanging(string value);
    partial void OntownshipCodeChanged();
    partial void OnofficeCodeChanging(string value);
    partial void OnofficeCodeChanged();
    partial void OnyearCodeChanging(string value);
    partial void OnyearCodeChanged();
    partial void OnformStatusCodeChanging(string value);
    partial void OnformStatusCodeChanged();
    partial void OnserialNoChanging(string value);
    partial void OnserialNoChanged();
    partial void OnnameChanging(string value);
    partial void OnnameChanged();
    partial void OnnameMyanmarChanging(string value);
    partial void OnnameMyanmarChanged();
    partial void OnfatherNameChanging(string value);
    partial void OnfatherNameChanged();
    partial void OnmotherNameChanging(string value);
    partial void OnmotherNameChanged();
    partial void OndobDayChanging(System.Nullable<int> value);
    partial void OndobDayChanged();
    partial void OndobMonthChanging(System.Nullable<int> value);
    partial void OndobMonthChanged();
    partial void OndobYearChanging(System.Nullable<int> value);
    partial void OndobYearChanged();
    partial void OndateOfBirthChanging(System.Nullable<System.DateTime> value);
    partial void OndateOfBirthChanged();
    partial void OnaccountNoChanging(string value);
    partial void OnaccountNoChanged();
    partial void OnbankNameChanging(string value);
    partial void OnbankNameChanged();
    partial void OngenderChanging(string value);
    partial void OngenderChanged();
    partial void OnmarritalStatusChanging(string value);
    partial void OnmarritalStatusChanged();
    partial void OnregisterDateChanging(System.Nullable<System.DateTime> value);
    partial void OnregisterDateChanged();
    partial void OnstatusChanging(string value);
    partial void OnstatusChanged();
    partial void OndupStatusChanging(string value);
    partial void OndupStatusChanged();
    partial void OneventStatusChanging(string value);
    partial void OneventStatusChanged();
    partial void OnregGrpCodeChanging(string value);
    partial void OnregGrpCodeChanged();
    partial void OnssbTownshipCodeChanging(string value);
    partial void OnssbTownshipCodeChanged();
    partial void OnssbOfficeCodeChanging(string value);
    partial void OnssbOfficeCodeChanged();
    partial void OnSSNStartDateChanging(System.Nullable<System.DateTime> value);
    partial void OnSSNStartDateChanged();
    partial void OntypeOfRegistrationChanging(string value);
    partial void OntypeOfRegistrationChanged();
    partial void OntypeOfIdentityCardChanging(string value);
    partial void OntypeOfIdentityCardChanged();
    partial void OnnrcStateCodeChanging(string value);
    partial void OnnrcStateCodeChanged();
    partial void OnnrcTspCodeChanging(string value);
    partial void OnnrcTspCodeChanged();
    partial void OncitizenshipChanging(string value);
    partial void OncitizenshipChanged();
    partial void OnnrcNumberChanging(string value);
    partial void OnnrcNumberChanged();
    partial void OnothernrcChanging(string value);
    partial void OnothernrcChanged();
    partial void OnpassportNoChanging(string value);
    partial void OnpassportNoChanged();
    partial void OnphoneChanging(string value);
    partial void OnphoneChanged();
    partial void OnotherPhoneChanging(string value);
    partial void OnotherPhoneChanged();
    partial void OnemailChanging(string value);
    partial void OnemailChanged();
    partial void OnpostalCodeChanging(string value);
    partial void OnpostalCodeChanged();
    partial void OnaddHouseNoChanging(string value);
    partial void OnaddHouseNoChanged();
    partial void OnaddWardChanging(string value);
    partial void OnaddWardChanged();
    partial void OnaddVillageChanging(string value);
    partial void OnaddVillageChanged();
    partial void OnaddStreetChanging(string value);
    partial void OnaddStreetChanged();
    partial void OnaddTownshipChanging(string value);
    partial void OnaddTownshipChanged();
    partial void OnaddDistrictChanging(string value);
    partial void OnaddDistrictChanged();
    partial void OnaddStateChanging(string value);
    partial void OnaddStateChanged();
    partial void OnpermanentAddHouseNoChanging(string value);
    partial void OnpermanentAddHouseNoChanged();
    partial void OnpermanentAddWardChanging(string value);
    partial void OnpermanentAddWardChanged();
    partial void OnpermanentAddVillageChanging(string value);
    partial void OnpermanentAddVillageChanged();
    partial void OnpermanentAddStreetChanging(string value);
    partial void OnpermanentAddStreetChanged();
    partial void OnpermanentAddTownshipChanging(string value);
    partial void OnpermanentAddTownshipChanged();
    partial void OnpermanentAddDistrictChanging(string value);
    partial void OnpermanentAddDistrictChanged();
    partial void OnpermanentAddStateChanging(string value);
    partial void OnpermanentAddStateChanged();
    partial void OnbeneficiaryNameChanging(string value);
    partial void OnbeneficiaryNameChanged();
    partial void OnrelationshipTypeChanging(string value);
    partial void OnrelationshipTypeChanged();
    partial void OnfolderNameChanging(string value);
    partial void OnfolderNameChanged();
    partial void OnactiveChanging(bool value);
    partial void OnactiveChanged();
    partial void OnremarkChanging(string value);
    partial void OnremarkChanged();
    partial void OntimestampCodeChanging(System.Data.Linq.Binary value);
    partial void OntimestampCodeChanged();
    partial void OncreatedOnChanging(System.DateTime value);
    partial void OncreatedOnChanged();
    partial void OncreatedByChanging(string value);
    partial void OncreatedByChanged();
    partial void OnmodifiedOnChanging(System.Nullable<System.DateTime> value);
    partial void OnmodifiedOnChanged();
    partial void OnmodifiedByChanging(string value);
    partial void OnmodifiedByChanged();
    #endregion
		
		/// <summary>
		/// Fields keep their language defaults here: null for strings and nullables, false for
		/// active, DateTime.MinValue for createdOn. LINQ to SQL also uses this parameterless
		/// constructor when it materializes rows, so OnCreated runs for loaded rows before their
		/// column values are filled in.
		/// </summary>
		public employeeRegistration()
		{
			OnCreated();
		}
		
		/// <summary>
		/// The primary key is not database-generated, so the application assigns a unique string of
		/// up to 50 characters before insert. LINQ to SQL keys its identity cache and the WHERE
		/// clause of generated UPDATE and DELETE statements on this member.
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
				// String inequality compares characters, not references: assigning a freshly built
				// "A1" over a stored "A1" skips every step below, so no event fires and the entity
				// is not marked as changed.
				if ((this._id != value))
				{
					this.OnidChanging(value);
					// PropertyChanging has to come before the write: the data context's change
					// tracker uses this event to keep a copy of the original values, and raising
					// it after the assignment would record the new value as the original, so the
					// change would not be detected.
					this.SendPropertyChanging();
					this._id = value;
					// The name is a string literal that the compiler does not check against the
					// property, so renaming the property without changing this literal sends
					// listeners a name that matches no property.
					this.SendPropertyChanged("id");
					this.OnidChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_hasEESSN", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> hasEESSN
		{
			get
			{
				return this._hasEESSN;
			}
			set
			{
				// Nullable comparison is lifted: null against null counts as equal and does
				// nothing, while null against false counts as different, so clearing a false flag
				// to null still raises both events.
				if ((this._hasEESSN != value))
				{
					this.OnhasEESSNChanging(value);
					this.SendPropertyChanging();
					this._hasEESSN = value;
					this.SendPropertyChanged("hasEESSN");
					this.OnhasEESSNChanged();
				}
			}
		}
		
		/// <summary>
		/// Mapped NOT NULL with CanBeNull=false, yet the setter accepts null and raises its events
		/// as usual; a null left here fails only when the row is written to the NOT NULL column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_employeeSSN", DbType="VarChar(50) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string employeeSSN
		{
			get
			{
				return this._employeeSSN;
			}
			set
			{
				if ((this._employeeSSN != value))
				{
					this.OnemployeeSSNChanging(value);
					this.SendPropertyChanging();
					this._employeeSSN = value;
					this.SendPropertyChanged("employeeSSN");
					this.OnemployeeSSNChanged();
				}
			}
		}
		
		/// <summary>
		/// The temp columns, tempSSN through tempSerialNo, are stored apart from employeeSSN,
		/// townshipCode, officeCode, formStatusCode and serialNo; nothing in this class copies
		/// values between the two sets.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tempSSN", DbType="VarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string tempSSN
		{
			get
			{
				return this._tempSSN;
			}
			set
			{
				if ((this._tempSSN != value))
				{
					this.OntempSSNChanging(value);
					this.SendPropertyChanging();
					this._tempSSN = value;
					this.SendPropertyChanged("tempSSN");
					this.OntempSSNChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tempTownshipCode", DbType="VarChar(10)", UpdateCheck=UpdateCheck.Never)]
		public string tempTownshipCode
		{
			get
			{
				return this._tempTownshipCode;
			}
			set
			{
				if ((this._tempTownshipCode != value))
				{
					this.OntempTownshipCodeChanging(value);
					this.SendPropertyChanging();
					this._tempTownshipCode = value;
					this.SendPropertyChanged("tempTownshipCode");
					this.OntempTownshipCodeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tempOfficeCode", DbType="VarChar(10)", UpdateCheck=UpdateCheck.Never)]
		public string tempOfficeCode
		{
			get
			{
				return this._tempOfficeCode;
			}
			set
			{
				if ((this._tempOfficeCode != value))
				{
					this.OntempOfficeCodeChanging(value);
					this.SendPropertyChanging();
					this._tempOfficeCode = value;
					this.SendPropertyChanged("tempOfficeCode");
					this.OntempOfficeCodeChanged();
				}
			}
		}
		
		/// <summary>
		/// Held as text in a VarChar(10) column rather than as a date type; nothing here parses or
		/// checks it, so any string of up to ten characters passes through the setter unchanged.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tempDate", DbType="VarChar(10)", UpdateCheck=UpdateCheck.Never)]
		public string tempDate
		{
			get
			{
				return this._tempDate;
			}
			set
			{
				if ((this._tempDate != value))
				{
					this.OntempDateChanging(value);
					this.SendPropertyChanging();
					this._tempDate = value;
					this.SendPropertyChanged("tempDate");
					this.OntempDateChanged();
				}
			}
		}
		
		/// <summary>
		/// VarChar(1) holds a single non-Unicode character; the setter does not enforce that width,
		/// so a longer string is only met by the column limit when the row is submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tempFormStatusCode", DbType="VarChar(1)", UpdateCheck=UpdateCheck.Never)]
		public string tempFormStatusCode
		{
			get
			{
				return this._tempFormStatusCode;
			}
			set
			{
				if ((this._tempFormStatusCode != value))
				{
					this.OntempFormStatusCodeChanging(value);
					this.SendPropertyChanging();
					this._tempFormStatusCode = value;
					this.SendPropertyChanged("tempFormStatusCode");
					this.OntempFormStatusCodeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tempSerialNo", DbType="VarChar(10)", UpdateCheck=UpdateCheck.Never)]
		public string tempSerialNo
		{
			get
			{
				return this._tempSerialNo;
			}
			set
			{
				if ((this._tempSerialNo != value))
				{
					this.OntempSerialNoChanging(value);
					this.SendPropertyChanging();
					this._tempSerialNo = value;
					this.SendPropertyChanged("tempSerialNo");
					this.OntempSerialNoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_townshipCode", DbType="VarChar(10)", UpdateCheck=UpdateCheck.Never)]
		public string townshipCode
		{
			get
			{
				return this._townshipCode;
			}
			set
			{
				if ((this._townshipCode != value))
				{
					this.OntownshipCodeChanging(value);
					this.SendPropertyChanging();
					this._townshipCode = value;
					this.SendPropertyChanged("townshipCode");
					this.OntownshipCodeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_officeCode", DbType="VarChar(10)", UpdateCheck=UpdateCheck.Never)]
		public string officeCode
		{
			get
			{
				return this._officeCode;
			}
			set
			{
				if ((this._officeCode != value))
				{
					this.OnofficeCodeChanging(value);
					this.SendPropertyChanging();
					this._officeCode = value;
					this.SendPropertyChanged("officeCode");
					this.OnofficeCodeChanged();
				}
			}
		}
		
		/// <summary>
		/// Stored as a string of up to 10 characters, separate from registerDate; setting one never
		/// changes the other.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_yearCode", DbType="VarChar(10)", UpdateCheck=UpdateCheck.Never)]
		public string yearCode
		{
			get
			{
				return this._yearCode;
			}
			set
			{
				if ((this._yearCode != value))
				{
					this.OnyearCodeChanging(value);
					this.SendPropertyChanging();
					this._yearCode = value;
					this.SendPropertyChanged("yearCode");
					this.OnyearCodeChanged();
				}
			}
		}
		
		/// <summary>
		/// Same one-character width as tempFormStatusCode, and like it not checked by the setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_formStatusCode", DbType="VarChar(1)", UpdateCheck=UpdateCheck.Never)]
		public string formStatusCode
		{
			get
			{
				return this._formStatusCode;
			}
			set
			{
				if ((this._formStatusCode != value))
				{
					this.OnformStatusCodeChanging(value);
					this.SendPropertyChanging();
					this._formStatusCode = value;
					this.SendPropertyChanged("formStatusCode");
					this.OnformStatusCodeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_serialNo", DbType="VarChar(10)", UpdateCheck=UpdateCheck.Never)]
		public string serialNo
		{
			get
			{
				return this._serialNo;
			}
			set
			{
				if ((this._serialNo != value))
				{
					this.OnserialNoChanging(value);
					this.SendPropertyChanging();
					this._serialNo = value;
					this.SendPropertyChanged("serialNo");
					this.OnserialNoChanged();
				}
			}
		}
		
		/// <summary>
		/// name is VarChar, so non-Unicode, while nameMyanmar, fatherName and motherName use
		/// NVarChar; text outside the database code page keeps its characters only in the NVarChar
		/// columns.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_name", DbType="VarChar(150)", UpdateCheck=UpdateCheck.Never)]
		public string name
		{
			get
			{
				return this._name;
			}
			set
			{
				if ((this._name != value))
				{
					this.OnnameChanging(value);
					this.SendPropertyChanging();
					this._name = value;
					this.SendPropertyChanged("name");
					this.OnnameChanged();
				}
			}
		}
		
		/// <summary>
		/// NVarChar(250) counts UTF-16 code units, so 250 is the character limit for text without
		/// surrogate pairs.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_nameMyanmar", DbType="NVarChar(250)", UpdateCheck=UpdateCheck.Never)]
		public string nameMyanmar
		{
			get
			{
				return this._nameMyanmar;
			}
			set
			{
				if ((this._nameMyanmar != value))
				{
					this.OnnameMyanmarChanging(value);
					this.SendPropertyChanging();
					this._nameMyanmar = value;
					this.SendPropertyChanged("nameMyanmar");
					this.OnnameMyanmarChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fatherName", DbType="NVarChar(250)", UpdateCheck=UpdateCheck.Never)]
		public string fatherName
		{
			get
			{
				return this._fatherName;
			}
			set
			{
				if ((this._fatherName != value))
				{
					this.OnfatherNameChanging(value);
					this.SendPropertyChanging();
					this._fatherName = value;
					this.SendPropertyChanged("fatherName");
					this.OnfatherNameChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_motherName", DbType="NVarChar(250)", UpdateCheck=UpdateCheck.Never)]
		public string motherName
		{
			get
			{
				return this._motherName;
			}
			set
			{
				if ((this._motherName != value))
				{
					this.OnmotherNameChanging(value);
					this.SendPropertyChanging();
					this._motherName = value;
					this.SendPropertyChanged("motherName");
					this.OnmotherNameChanged();
				}
			}
		}
		
		/// <summary>
		/// dobDay, dobMonth and dobYear are three independent nullable ints beside dateOfBirth;
		/// nothing here checks their ranges or keeps them in step, so day 31 with month 2 is stored
		/// as given and dateOfBirth stays at whatever it was last set to.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dobDay", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> dobDay
		{
			get
			{
				return this._dobDay;
			}
			set
			{
				if ((this._dobDay != value))
				{
					this.OndobDayChanging(value);
					this.SendPropertyChanging();
					this._dobDay = value;
					this.SendPropertyChanged("dobDay");
					this.OndobDayChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dobMonth", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> dobMonth
		{
			get
			{
				return this._dobMonth;
			}
			set
			{
				if ((this._dobMonth != value))
				{
					this.OndobMonthChanging(value);
					this.SendPropertyChanging();
					this._dobMonth = value;
					this.SendPropertyChanged("dobMonth");
					this.OndobMonthChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dobYear", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> dobYear
		{
			get
			{
				return this._dobYear;
			}
			set
			{
				if ((this._dobYear != value))
				{
					this.OndobYearChanging(value);
					this.SendPropertyChanging();
					this._dobYear = value;
					this.SendPropertyChanged("dobYear");
					this.OndobYearChanged();
				}
			}
		}
		
		/// <summary>
		/// DateTime equality compares ticks and ignores Kind, so assigning a value with the same
		/// ticks but a different Kind counts as no change and raises no events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dateOfBirth", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> dateOfBirth
		{
			get
			{
				return this._dateOfBirth;
			}
			set
			{
				if ((this._dateOfBirth != value))
				{
					this.OndateOfBirthChanging(value);
					this.SendPropertyChanging();
					this._dateOfBirth = value;
					this.SendPropertyChanged("dateOfBirth");
					this.OndateOfBirthChanged();
				}
			}
		}
		
		/// <summary>
		/// Account number and bank name are plain VarChar(50) strings with no format check in this
		/// class.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_accountNo", DbType="VarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string accountNo
		{
			get
			{
				return this._accountNo;
			}
			set
			{
				if ((this._accountNo != value))
				{
					this.OnaccountNoChanging(value);
					this.SendPropertyChanging();
					this._accountNo = value;
					this.SendPropertyChanged("accountNo");
					this.OnaccountNoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bankName", DbType="VarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string bankName
		{
			get
			{
				return this._bankName;
			}
			set
			{
				if ((this._bankName != value))
				{
					this.OnbankNameChanging(value);
					this.SendPropertyChanging();
					this._bankName = value;
					this.SendPropertyChanged("bankName");
					this.OnbankNameChanged();
				}
			}
		}
		
		/// <summary>
		/// Free text of up to 10 characters; the setter accepts any string.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gender", DbType="VarChar(10)", UpdateCheck=UpdateCheck.Never)]
		public string gender
		{
			get
			{
				return this._gender;
			}
			set
			{
				if ((this._gender != value))
				{
					this.OngenderChanging(value);
					this.SendPropertyChanging();
					this._gender = value;
					this.SendPropertyChanged("gender");
					this.OngenderChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_marritalStatus", DbType="VarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string marritalStatus
		{
			get
			{
				return this._marritalStatus;
			}
			set
			{
				if ((this._marritalStatus != value))
				{
					this.OnmarritalStatusChanging(value);
					this.SendPropertyChanging();
					this._marritalStatus = value;
					this.SendPropertyChanged("marritalStatus");
					this.OnmarritalStatusChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_registerDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> registerDate
		{
			get
			{
				return this._registerDate;
			}
			set
			{
				if ((this._registerDate != value))
				{
					this.OnregisterDateChanging(value);
					this.SendPropertyChanging();
					this._registerDate = value;
					this.SendPropertyChanged("registerDate");
					this.OnregisterDateChanged();
				}
			}
		}
		
		/// <summary>
		/// Like id, employeeSSN and createdBy, status is NOT NULL with CanBeNull=false; a new
		/// instance starts with status null, so it needs a value before insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_status", DbType="VarChar(50) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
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
					this.OnstatusChanging(value);
					this.SendPropertyChanging();
					this._status = value;
					this.SendPropertyChanged("status");
					this.OnstatusChanged();
				}
			}
		}
		
		/// <summary>
		/// dupStatus and eventStatus are separate VarChar(20) columns, narrower than status at 50;
		/// setting status changes neither of them.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dupStatus", DbType="VarChar(20)", UpdateCheck=UpdateCheck.Never)]
		public string dupStatus
		{
			get
			{
				return this._dupStatus;
			}
			set
			{
				if ((this._dupStatus != value))
				{
					this.OndupStatusChanging(value);
					this.SendPropertyChanging();
					this._dupStatus = value;
					this.SendPropertyChanged("dupStatus");
					this.OndupStatusChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_eventStatus", DbType="VarChar(20)", UpdateCheck=UpdateCheck.Never)]
		public string eventStatus
		{
			get
			{
				return this._eventStatus;
			}
			set
			{
				if ((this._eventStatus != value))
				{
					this.OneventStatusChanging(value);
					this.SendPropertyChanging();
					this._eventStatus = value;
					this.SendPropertyChanged("eventStatus");
					this.OneventStatusChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_regGrpCode", DbType="VarChar(10)", UpdateCheck=UpdateCheck.Never)]
		public string regGrpCode
		{
			get
			{
				return this._regGrpCode;
			}
			set
			{
				if ((this._regGrpCode != value))
				{
					this.OnregGrpCodeChanging(value);
					this.SendPropertyChanging();
					this._regGrpCode = value;
					this.SendPropertyChanged("regGrpCode");
					this.OnregGrpCodeChanged();
				}
			}
		}
		
		/// <summary>
		/// ssbTownshipCode and ssbOfficeCode have the same VarChar(10) width as townshipCode and
		/// officeCode, but they are distinct columns with no copying between them.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ssbTownshipCode", DbType="VarChar(10)", UpdateCheck=UpdateCheck.Never)]
		public string ssbTownshipCode
		{
			get
			{
				return this._ssbTownshipCode;
			}
			set
			{
				if ((this._ssbTownshipCode != value))
				{
					this.OnssbTownshipCodeChanging(value);
					this.SendPropertyChanging();
					this._ssbTownshipCode = value;
					this.SendPropertyChanged("ssbTownshipCode");
					this.OnssbTownshipCodeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ssbOfficeCode", DbType="VarChar(10)", UpdateCheck=UpdateCheck.Never)]
		public string ssbOfficeCode
		{
			get
			{
				return this._ssbOfficeCode;
			}
			set
			{
				if ((this._ssbOfficeCode != value))
				{
					this.OnssbOfficeCodeChanging(value);
					this.SendPropertyChanging();
					this._ssbOfficeCode = value;
					this.SendPropertyChanged("ssbOfficeCode");
					this.OnssbOfficeCodeChanged();
				}
			}
		}
		
		/// <summary>
		/// This member starts with capitals unlike the others, and its field and hooks follow the
		/// same casing (_SSNStartDate, OnSSNStartDateChanging), so any code or literal that refers
		/// to it must match exactly.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SSNStartDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> SSNStartDate
		{
			get
			{
				return this._SSNStartDate;
			}
			set
			{
				if ((this._SSNStartDate != value))
				{
					this.OnSSNStartDateChanging(value);
					this.SendPropertyChanging();
					this._SSNStartDate = value;
					this.SendPropertyChanged("SSNStartDate");
					this.OnSSNStartDateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_typeOfRegistration", DbType="VarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string typeOfRegistration
		{
			get
			{
				return this._typeOfRegistration;
			}
			set
			{
				if ((this._typeOfRegistration != value))
				{
					this.OntypeOfRegistrationChanging(value);
					this.SendPropertyChanging();
					this._typeOfRegistration = value;
					this.SendPropertyChanged("typeOfRegistration");
					this.OntypeOfRegistrationChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_typeOfIdentityCard", DbType="VarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string typeOfIdentityCard
		{
			get
			{
				return this._typeOfIdentityCard;
			}
			set
			{
				if ((this._typeOfIdentityCard != value))
				{
					this.OntypeOfIdentityCardChanging(value);
					this.SendPropertyChanging();
					this._typeOfIdentityCard = value;
					this.SendPropertyChanged("typeOfIdentityCard");
					this.OntypeOfIdentityCardChanged();
				}
			}
		}
		
		/// <summary>
		/// The NRC parts (state code, township code, number) plus citizenship and othernrc are
		/// NVarChar(50), so they can hold Unicode text, whereas passportNo is VarChar(50).
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_nrcStateCode", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string nrcStateCode
		{
			get
			{
				return this._nrcStateCode;
			}
			set
			{
				if ((this._nrcStateCode != value))
				{
					this.OnnrcStateCodeChanging(value);
					this.SendPropertyChanging();
					this._nrcStateCode = value;
					this.SendPropertyChanged("nrcStateCode");
					this.OnnrcStateCodeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_nrcTspCode", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string nrcTspCode
		{
			get
			{
				return this._nrcTspCode;
			}
			set
			{
				if ((this._nrcTspCode != value))
				{
					this.OnnrcTspCodeChanging(value);
					this.SendPropertyChanging();
					this._nrcTspCode = value;
					this.SendPropertyChanged("nrcTspCode");
					this.OnnrcTspCodeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_citizenship", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string citizenship
		{
			get
			{
				return this._citizenship;
			}
			set
			{
				if ((this._citizenship != value))
				{
					this.OncitizenshipChanging(value);
					this.SendPropertyChanging();
					this._citizenship = value;
					this.SendPropertyChanged("citizenship");
					this.OncitizenshipChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_nrcNumber", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string nrcNumber
		{
			get
			{
				return this._nrcNumber;
			}
			set
			{
				if ((this._nrcNumber != value))
				{
					this.OnnrcNumberChanging(value);
					this.SendPropertyChanging();
					this._nrcNumber = value;
					this.SendPropertyChanged("nrcNumber");
					this.OnnrcNumberChanged();
				}
			}
		}
		
		/// <summary>
		/// othernrc is stored apart from nrcNumber and the NRC code columns; nothing here combines
		/// them or requires one when the other is empty.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_othernrc", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string othernrc
		{
			get
			{
				return this._othernrc;
			}
			set
			{
				if ((this._othernrc != value))
				{
					this.OnothernrcChanging(value);
					this.SendPropertyChanging();
					this._othernrc = value;
					this.SendPropertyChanged("othernrc");
					this.OnothernrcChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_passportNo", DbType="VarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string passportNo
		{
			get
			{
				return this._passportNo;
			}
			set
			{
				if ((this._passportNo != value))
				{
					this.OnpassportNoChanging(value);
					this.SendPropertyChanging();
					this._passportNo = value;
					this.SendPropertyChanged("passportNo");
					this.OnpassportNoChanged();
				}
			}
		}
		
		/// <summary>
		/// phone and otherPhone are VarChar(50) strings, so any formatting is kept exactly as given
		/// and not normalized.
		/// </summary>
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
					this.OnphoneChanging(value);
					this.SendPropertyChanging();
					this._phone = value;
					this.SendPropertyChanged("phone");
					this.OnphoneChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_otherPhone", DbType="VarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string otherPhone
		{
			get
			{
				return this._otherPhone;
			}
			set
			{
				if ((this._otherPhone != value))
				{
					this.OnotherPhoneChanging(value);
					this.SendPropertyChanging();
					this._otherPhone = value;
					this.SendPropertyChanged("otherPhone");
					this.OnotherPhoneChanged();
				}
			}
		}
		
		/// <summary>
		/// The email address is not validated here; any string of up to 50 characters reaches the
		/// column.
		/// </summary>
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
					this.OnemailChanging(value);
					this.SendPropertyChanging();
					this._email = value;
					this.SendPropertyChanged("email");
					this.OnemailChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_postalCode", DbType="VarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string postalCode
		{
			get
			{
				return this._postalCode;
			}
			set
			{
				if ((this._postalCode != value))
				{
					this.OnpostalCodeChanging(value);
					this.SendPropertyChanging();
					this._postalCode = value;
					this.SendPropertyChanged("postalCode");
					this.OnpostalCodeChanged();
				}
			}
		}
		
		/// <summary>
		/// The current address splits by width: house number, ward, village and street are
		/// NVarChar(150), while township, district and state are VarChar(50).
		/// </summary>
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
					this.OnaddHouseNoChanging(value);
					this.SendPropertyChanging();
					this._addHouseNo = value;
					this.SendPropertyChanged("addHouseNo");
					this.OnaddHouseNoChanged();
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
					this.OnaddWardChanging(value);
					this.SendPropertyChanging();
					this._addWard = value;
					this.SendPropertyChanged("addWard");
					this.OnaddWardChanged();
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
					this.OnaddVillageChanging(value);
					this.SendPropertyChanging();
					this._addVillage = value;
					this.SendPropertyChanged("addVillage");
					this.OnaddVillageChanged();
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
					this.OnaddStreetChanging(value);
					this.SendPropertyChanging();
					this._addStreet = value;
					this.SendPropertyChanged("addStreet");
					this.OnaddStreetChanged();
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
					this.OnaddTownshipChanging(value);
					this.SendPropertyChanging();
					this._addTownship = value;
					this.SendPropertyChanged("addTownship");
					this.OnaddTownshipChanged();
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
					this.OnaddDistrictChanging(value);
					this.SendPropertyChanging();
					this._addDistrict = value;
					this.SendPropertyChanged("addDistrict");
					this.OnaddDistrictChanged();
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
					this.OnaddStateChanging(value);
					this.SendPropertyChanging();
					this._addState = value;
					this.SendPropertyChanged("addState");
					this.OnaddStateChanged();
				}
			}
		}
		
		/// <summary>
		/// Permanent address widths differ from the current address: house number 500, ward 50,
		/// village and street 150. A 120-character addWard fits its column but would not fit
		/// permanentAddWard if copied across.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_permanentAddHouseNo", DbType="NVarChar(500)", UpdateCheck=UpdateCheck.Never)]
		public string permanentAddHouseNo
		{
			get
			{
				return this._permanentAddHouseNo;
			}
			set
			{
				if ((this._permanentAddHouseNo != value))
				{
					this.OnpermanentAddHouseNoChanging(value);
					this.SendPropertyChanging();
					this._permanentAddHouseNo = value;
					this.SendPropertyChanged("permanentAddHouseNo");
					this.OnpermanentAddHouseNoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_permanentAddWard", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string permanentAddWard
		{
			get
			{
				return this._permanentAddWard;
			}
			set
			{
				if ((this._permanentAddWard != value))
				{
					this.OnpermanentAddWardChanging(value);
					this.SendPropertyChanging();
					this._permanentAddWard = value;
					this.SendPropertyChanged("permanentAddWard");
					this.OnpermanentAddWardChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_permanentAddVillage", DbType="NVarChar(150)", UpdateCheck=UpdateCheck.Never)]
		public string permanentAddVillage
		{
			get
			{
				return this._permanentAddVillage;
			}
			set
			{
				if ((this._permanentAddVillage != value))
				{
					this.OnpermanentAddVillageChanging(value);
					this.SendPropertyChanging();
					this._permanentAddVillage = value;
					this.SendPropertyChanged("permanentAddVillage");
					this.OnpermanentAddVillageChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_permanentAddStreet", DbType="NVarChar(150)", UpdateCheck=UpdateCheck.Never)]
		public string permanentAddStreet
		{
			get
			{
				return this._permanentAddStreet;
			}
			set
			{
				if ((this._permanentAddStreet != value))
				{
					this.OnpermanentAddStreetChanging(value);
					this.SendPropertyChanging();
					this._permanentAddStreet = value;
					this.SendPropertyChanged("permanentAddStreet");
					this.OnpermanentAddStreetChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_permanentAddTownship", DbType="VarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string permanentAddTownship
		{
			get
			{
				return this._permanentAddTownship;
			}
			set
			{
				if ((this._permanentAddTownship != value))
				{
					this.OnpermanentAddTownshipChanging(value);
					this.SendPropertyChanging();
					this._permanentAddTownship = value;
					this.SendPropertyChanged("permanentAddTownship");
					this.OnpermanentAddTownshipChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_permanentAddDistrict", DbType="VarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string permanentAddDistrict
		{
			get
			{
				return this._permanentAddDistrict;
			}
			set
			{
				if ((this._permanentAddDistrict != value))
				{
					this.OnpermanentAddDistrictChanging(value);
					this.SendPropertyChanging();
					this._permanentAddDistrict = value;
					this.SendPropertyChanged("permanentAddDistrict");
					this.OnpermanentAddDistrictChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_permanentAddState", DbType="VarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string permanentAddState
		{
			get
			{
				return this._permanentAddState;
			}
			set
			{
				if ((this._permanentAddState != value))
				{
					this.OnpermanentAddStateChanging(value);
					this.SendPropertyChanging();
					this._permanentAddState = value;
					this.SendPropertyChanged("permanentAddState");
					this.OnpermanentAddStateChanged();
				}
			}
		}
		
		/// <summary>
		/// NVarChar(250), like the name fields above, so it can hold Unicode text.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_beneficiaryName", DbType="NVarChar(250)", UpdateCheck=UpdateCheck.Never)]
		public string beneficiaryName
		{
			get
			{
				return this._beneficiaryName;
			}
			set
			{
				if ((this._beneficiaryName != value))
				{
					this.OnbeneficiaryNameChanging(value);
					this.SendPropertyChanging();
					this._beneficiaryName = value;
					this.SendPropertyChanged("beneficiaryName");
					this.OnbeneficiaryNameChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_relationshipType", DbType="VarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string relationshipType
		{
			get
			{
				return this._relationshipType;
			}
			set
			{
				if ((this._relationshipType != value))
				{
					this.OnrelationshipTypeChanging(value);
					this.SendPropertyChanging();
					this._relationshipType = value;
					this.SendPropertyChanged("relationshipType");
					this.OnrelationshipTypeChanged();
				}
			}
		}
		
		/// <summary>
		/// A VarChar(50) string; nothing in this class reads or builds a path from it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_folderName", DbType="VarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string folderName
		{
			get
			{
				return this._folderName;
			}
			set
			{
				if ((this._folderName != value))
				{
					this.OnfolderNameChanging(value);
					this.SendPropertyChanging();
					this._folderName = value;
					this.SendPropertyChanged("folderName");
					this.OnfolderNameChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL needs no CanBeNull setting because a bool can never be null; an unset flag
		/// is inserted as false.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_active", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool active
		{
			get
			{
				return this._active;
			}
			set
			{
				// A plain bool comparison: setting true over true or false over false is a no-op
				// with no events.
				if ((this._active != value))
				{
					this.OnactiveChanging(value);
					this.SendPropertyChanging();
					this._active = value;
					this.SendPropertyChanged("active");
					this.OnactiveChanged();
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
					this.OnremarkChanging(value);
					this.SendPropertyChanging();
					this._remark = value;
					this.SendPropertyChanged("remark");
					this.OnremarkChanged();
				}
			}
		}

		/// <summary>
		/// IsVersion marks this as the concurrency token: updates and deletes match on id and this
		/// value, and if no row matches because another writer changed it, LINQ to SQL reports a
		/// change conflict. IsDbGenerated keeps it out of INSERT, and AutoSync.Always reads the new
		/// server value back after each insert and update.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_timestampCode", AutoSync=AutoSync.Always, DbType="rowversion NOT NULL", CanBeNull=false, IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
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
					this.OntimestampCodeChanging(value);
					this.SendPropertyChanging();
					this._timestampCode = value;
					this.SendPropertyChanged("timestampCode");
					this.OntimestampCodeChanged();
				}
			}
		}
		
		/// <summary>
		/// Non-nullable DateTime NOT NULL; the row always carries some value, and a new instance
		/// carries DateTime.MinValue unless the caller sets it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_createdOn", DbType="DateTime NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public System.DateTime createdOn
		{
			get
			{
				return this._createdOn;
			}
			set
			{
				// DateTime equality compares ticks only, so re-assigning the same instant with a
				// different Kind is treated as no change.
				if ((this._createdOn != value))
				{
					this.OncreatedOnChanging(value);
					this.SendPropertyChanging();
					this._createdOn = value;
					this.SendPropertyChanged("createdOn");
					this.OncreatedOnChanged();
				}
			}
		}
		
		/// <summary>
		/// NOT NULL with CanBeNull=false while modifiedBy is nullable, so a new row needs a value
		/// here but none for modifiedBy.
		/// </summary>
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
					this.OncreatedByChanging(value);
					this.SendPropertyChanging();
					this._createdBy = value;
					this.SendPropertyChanged("createdBy");
					this.OncreatedByChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable unlike createdOn, so it stays null until set; going from null to a date raises
		/// both events, and null to null raises none.
		/// </summary>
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
					this.OnmodifiedOnChanging(value);
					this.SendPropertyChanging();
					this._modifiedOn = value;
					this.SendPropertyChanged("modifiedOn");
					this.OnmodifiedOnChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable VarChar(50); the class does not set it when other properties change, so keeping
		/// it current is left to callers.
		/// </summary>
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
					this.OnmodifiedByChanging(value);
					this.SendPropertyChanging();
					this._modifiedBy = value;
					this.SendPropertyChanged("modifiedBy");
					this.OnmodifiedByChanged();
				}
			}
		}
		
		/// <summary>
		/// The data context subscribes here to learn, before any field is written, that this entity
		/// is about to change; the event carries no property name.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// Raised after each field write with the property name, for listeners that need to know
		/// which value changed.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Protected and virtual, so a derived class can replace how the changing notice is raised;
		/// every setter routes through this one method.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			// With no subscriber, as for an instance not attached to a data context, the event is
			// null and nothing is raised.
			if ((this.PropertyChanging != null))
			{
				// Passes the shared static arguments, so every call sends the same object with the
				// same empty name.
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Every setter calls this after writing its field, passing the same literal name it was
		/// declared with.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			// The null check skips the call when no one subscribed, so detached instances still
			// set values without error.
			if ((this.PropertyChanged != null))
			{
				// Builds new arguments on every call, so each notice carries the name of the
				// property that was just written.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
