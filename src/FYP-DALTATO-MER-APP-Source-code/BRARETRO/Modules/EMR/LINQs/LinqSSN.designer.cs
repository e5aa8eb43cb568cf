#pragma warning disable 1591

namespace BRARETRO.Modules.EMR.LINQs
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.employerRegistration")]
	public class employerRegistration : global::System.ComponentModel.INotifyPropertyChanging, global::System.ComponentModel.INotifyPropertyChanged
	{
		
		private static global::System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new global::System.ComponentModel.PropertyChangingEventArgs(string.Empty);
		
		private string _id;
		
		private string _employerSSN;
		
		private string _tempErSSN;
		
		private string _townshipCode;
		
		private string _officeCode;
		
		private string _yearCode;
		
		private string _formStatusCode;
		
		private string _serialNo;
		
		private string _employerName;
		
		private string _typeOfBusinessId;
		
		private System.DateTime _registerDate;
		
		private System.Nullable<System.DateTime> _SSNStartDate;
		
		private System.Nullable<System.DateTime> _openingDate;
		
		private string _accountNo;
		
		private string _bankName;
		
		private string _phone;
		
		private string _fax;
		
		private string _email;
		
		private string _postalCode;
		
		private string _addHouseNo;
		
		private string _addStreet;
		
		private string _addVillage;
		
		private string _addWard;
		
		private string _addTownship;
		
		private string _addDistrict;
		
		private string _addState;
		
		private string _status;
		
		private string _ownerName;
		
		private string _ownerNameMyanmar;
		
		private string _gender;
		
		private string _typeOfIdentityCard;
		
		private string _nrcStateCode;
		
		private string _nrcTspCode;
		
		private string _citizenship;
		
		private string _nrcNumber;
		
		private string _othernrc;
		
		private string _passportNo;
		
		private string _ownerAddHouseNo;
		
		private string _ownerAddStreet;
		
		private string _ownerAddVillage;
		
		private string _ownerAddWard;
		
		private string _ownerAddTownship;
		
		private string _ownerAddDistrict;
		
		private string _ownerAddState;
		
		private string _ownerPhone;
		
		private string _ownerFax;
		
		private string _ctpName;
		
		private string _ctpTypeOfIdentityCard;
		
		private string _ctpNrcStateCode;
		
		private string _ctpNrcTspCode;
		
		private string _ctpCitizenship;
		
		private string _ctpNrcNumber;
		
		private string _ctpOthernrc;
		
		private string _ctpPassportNo;
		
		private string _ctpAddHouseNo;
		
		private string _ctpAddStreet;
		
		private string _ctpAddVillage;
		
		private string _ctpAddWard;
		
		private string _ctpAddTownship;
		
		private string _ctpAddDistrict;
		
		private string _ctpAddState;
		
		private string _ctpPhone;
		
		private string _ctpFax;
		
		private string _typeOfBusiness;
		
		private string _companyOrOther;
		
		private string _businessLicenseNo;
		
		private string _otherBusinessLicenseNo;
		
		private string _propertyType;
		
		private string _checkForDICA;
		
		private string _licenseType;
		
		private System.Nullable<bool> _hasOwnClinic;
		
		private System.Nullable<bool> _OutofMuniciple;
		
		private string _distanceMile;
		
		private string _dupStatus;
		
		private string _eventStatus;
		
		private string _regGrpCode;
		
		private string _folderName;
		
		private bool _active;
		
		private string _remark;
		
		private System.Data.Linq.Binary _timestampCode;
		
		private System.DateTime _createdOn;
		
		private string _createdBy;
		
		private System.Nullable<System.DateTime> _modifiedOn;
		
		private string _modifiedBy;
		
		private string _ownerOtherPhone;
		
		private string _ctpEmail;
		
		private string _employerProperty;
		
		private string _employerPropertyType;
		
		private string _employerPropertyDesc;
		
		private string _processCode;
		
		private System.Nullable<int> _maleCount;
		
		private System.Nullable<int> _femaleCount;
		
		private System.Nullable<System.DateTime> _temporaryCloseDate;
		
		private string _temporaryCloseReason;
		
		private System.Nullable<bool> _employeerAggrement;
		
		private string _employeerOpenStatus;
		
		private string _cancellationReason;
		
		private string _openStatus;
		
		public employerRegistration()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_id", DbType="VarChar(50) NOT NULL", CanBeNull=false, IsPrimaryKey=true, UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public string id
		{
			get
			{
				return this._id;
			}
			set
			{
				if ((this._id != value))
				{
					this.SendPropertyChanging();
					this._id = value;
					this.SendPropertyChanged("id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_employerSSN", DbType="VarChar(50)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public string employerSSN
		{
			get
			{
				return this._employerSSN;
			}
			set
			{
				if ((this._employerSSN != value))
				{
					this.SendPropertyChanging();
					this._employerSSN = value;
					this.SendPropertyChanged("employerSSN");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tempErSSN", DbType="VarChar(50)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public string tempErSSN
		{
			get
			{
				return this._tempErSSN;
			}
			set
			{
				if ((this._tempErSSN != value))
				{
					this.SendPropertyChanging();
					this._tempErSSN = value;
					this.SendPropertyChanged("tempErSSN");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_townshipCode", DbType="VarChar(10) NOT NULL", CanBeNull=false, UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._townshipCode = value;
					this.SendPropertyChanged("townshipCode");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_officeCode", DbType="VarChar(10) NOT NULL", CanBeNull=false, UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._officeCode = value;
					this.SendPropertyChanged("officeCode");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_yearCode", DbType="VarChar(10)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._yearCode = value;
					this.SendPropertyChanged("yearCode");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_formStatusCode", DbType="VarChar(1)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._formStatusCode = value;
					this.SendPropertyChanged("formStatusCode");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_serialNo", DbType="VarChar(10)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._serialNo = value;
					this.SendPropertyChanged("serialNo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_employerName", DbType="NVarChar(250) NOT NULL", CanBeNull=false, UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public string employerName
		{
			get
			{
				return this._employerName;
			}
			set
			{
				if ((this._employerName != value))
				{
					this.SendPropertyChanging();
					this._employerName = value;
					this.SendPropertyChanged("employerName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_typeOfBusinessId", DbType="VarChar(50) NOT NULL", CanBeNull=false, UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public string typeOfBusinessId
		{
			get
			{
				return this._typeOfBusinessId;
			}
			set
			{
				if ((this._typeOfBusinessId != value))
				{
					this.SendPropertyChanging();
					this._typeOfBusinessId = value;
					this.SendPropertyChanged("typeOfBusinessId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_registerDate", DbType="DateTime NOT NULL", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public System.DateTime registerDate
		{
			get
			{
				return this._registerDate;
			}
			set
			{
				if ((this._registerDate != value))
				{
					this.SendPropertyChanging();
					this._registerDate = value;
					this.SendPropertyChanged("registerDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SSNStartDate", DbType="DateTime", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._SSNStartDate = value;
					this.SendPropertyChanged("SSNStartDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_openingDate", DbType="DateTime", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public System.Nullable<System.DateTime> openingDate
		{
			get
			{
				return this._openingDate;
			}
			set
			{
				if ((this._openingDate != value))
				{
					this.SendPropertyChanging();
					this._openingDate = value;
					this.SendPropertyChanged("openingDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_accountNo", DbType="VarChar(50)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._accountNo = value;
					this.SendPropertyChanged("accountNo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bankName", DbType="VarChar(50)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._bankName = value;
					this.SendPropertyChanged("bankName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_phone", DbType="VarChar(50)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._phone = value;
					this.SendPropertyChanged("phone");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fax", DbType="VarChar(50)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public string fax
		{
			get
			{
				return this._fax;
			}
			set
			{
				if ((this._fax != value))
				{
					this.SendPropertyChanging();
					this._fax = value;
					this.SendPropertyChanged("fax");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_email", DbType="VarChar(50)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._email = value;
					this.SendPropertyChanged("email");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_postalCode", DbType="VarChar(50)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._postalCode = value;
					this.SendPropertyChanged("postalCode");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_addHouseNo", DbType="NVarChar(150)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._addHouseNo = value;
					this.SendPropertyChanged("addHouseNo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_addStreet", DbType="NVarChar(150)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._addStreet = value;
					this.SendPropertyChanged("addStreet");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_addVillage", DbType="NVarChar(150)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._addVillage = value;
					this.SendPropertyChanged("addVillage");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_addWard", DbType="NVarChar(150)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._addWard = value;
					this.SendPropertyChanged("addWard");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_addTownship", DbType="VarChar(50)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._addTownship = value;
					this.SendPropertyChanged("addTownship");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_addDistrict", DbType="VarChar(50)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._addDistrict = value;
					this.SendPropertyChanged("addDistrict");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_addState", DbType="VarChar(50)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._addState = value;
					this.SendPropertyChanged("addState");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_status", DbType="VarChar(50) NOT NULL", CanBeNull=false, UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._status = value;
					this.SendPropertyChanged("status");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ownerName", DbType="NVarChar(250)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public string ownerName
		{
			get
			{
				return this._ownerName;
			}
			set
			{
				if ((this._ownerName != value))
				{
					this.SendPropertyChanging();
					this._ownerName = value;
					this.SendPropertyChanged("ownerName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ownerNameMyanmar", DbType="NVarChar(250)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public string ownerNameMyanmar
		{
			get
			{
				return this._ownerNameMyanmar;
			}
			set
			{
				if ((this._ownerNameMyanmar != value))
				{
					this.SendPropertyChanging();
					this._ownerNameMyanmar = value;
					this.SendPropertyChanged("ownerNameMyanmar");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gender", DbType="VarChar(10)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._gender = value;
					this.SendPropertyChanged("gender");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_typeOfIdentityCard", DbType="VarChar(50)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._typeOfIdentityCard = value;
					this.SendPropertyChanged("typeOfIdentityCard");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_nrcStateCode", DbType="VarChar(50)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._nrcStateCode = value;
					this.SendPropertyChanged("nrcStateCode");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_nrcTspCode", DbType="VarChar(50)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._nrcTspCode = value;
					this.SendPropertyChanged("nrcTspCode");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_citizenship", DbType="NVarChar(50)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._citizenship = value;
					this.SendPropertyChanged("citizenship");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_nrcNumber", DbType="VarChar(50)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._nrcNumber = value;
					this.SendPropertyChanged("nrcNumber");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_othernrc", DbType="VarChar(50)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._othernrc = value;
					this.SendPropertyChanged("othernrc");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_passportNo", DbType="VarChar(50)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._passportNo = value;
					this.SendPropertyChanged("passportNo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ownerAddHouseNo", DbType="NVarChar(150)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public string ownerAddHouseNo
		{
			get
			{
				return this._ownerAddHouseNo;
			}
			set
			{
				if ((this._ownerAddHouseNo != value))
				{
					this.SendPropertyChanging();
					this._ownerAddHouseNo = value;
					this.SendPropertyChanged("ownerAddHouseNo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ownerAddStreet", DbType="NVarChar(150)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public string ownerAddStreet
		{
			get
			{
				return this._ownerAddStreet;
			}
			set
			{
				if ((this._ownerAddStreet != value))
				{
					this.SendPropertyChanging();
					this._ownerAddStreet = value;
					this.SendPropertyChanged("ownerAddStreet");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ownerAddVillage", DbType="NVarChar(150)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public string ownerAddVillage
		{
			get
			{
				return this._ownerAddVillage;
			}
			set
			{
				if ((this._ownerAddVillage != value))
				{
					this.SendPropertyChanging();
					this._ownerAddVillage = value;
					this.SendPropertyChanged("ownerAddVillage");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ownerAddWard", DbType="NVarChar(150)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public string ownerAddWard
		{
			get
			{
				return this._ownerAddWard;
			}
			set
			{
				if ((this._ownerAddWard != value))
				{
					this.SendPropertyChanging();
					this._ownerAddWard = value;
					this.SendPropertyChanged("ownerAddWard");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ownerAddTownship", DbType="VarChar(50)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public string ownerAddTownship
		{
			get
			{
				return this._ownerAddTownship;
			}
			set
			{
				if ((this._ownerAddTownship != value))
				{
					this.SendPropertyChanging();
					this._ownerAddTownship = value;
					this.SendPropertyChanged("ownerAddTownship");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ownerAddDistrict", DbType="VarChar(50)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public string ownerAddDistrict
		{
			get
			{
				return this._ownerAddDistrict;
			}
			set
			{
				if ((this._ownerAddDistrict != value))
				{
					this.SendPropertyChanging();
					this._ownerAddDistrict = value;
					this.SendPropertyChanged("ownerAddDistrict");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ownerAddState", DbType="VarChar(50)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public string ownerAddState
		{
			get
			{
				return this._ownerAddState;
			}
			set
			{
				if ((this._ownerAddState != value))
				{
					this.SendPropertyChanging();
					this._ownerAddState = value;
					this.SendPropertyChanged("ownerAddState");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ownerPhone", DbType="NVarChar(50)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public string ownerPhone
		{
			get
			{
				return this._ownerPhone;
			}
			set
			{
				if ((this._ownerPhone != value))
				{
					this.SendPropertyChanging();
					this._ownerPhone = value;
					this.SendPropertyChanged("ownerPhone");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ownerFax", DbType="NVarChar(50)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public string ownerFax
		{
			get
			{
				return this._ownerFax;
			}
			set
			{
				if ((this._ownerFax != value))
				{
					this.SendPropertyChanging();
					this._ownerFax = value;
					this.SendPropertyChanged("ownerFax");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ctpName", DbType="NVarChar(250)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public string ctpName
		{
			get
			{
				return this._ctpName;
			}
			set
			{
				if ((this._ctpName != value))
				{
					this.SendPropertyChanging();
					this._ctpName = value;
					this.SendPropertyChanged("ctpName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ctpTypeOfIdentityCard", DbType="VarChar(50)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public string ctpTypeOfIdentityCard
		{
			get
			{
				return this._ctpTypeOfIdentityCard;
			}
			set
			{
				if ((this._ctpTypeOfIdentityCard != value))
				{
					this.SendPropertyChanging();
					this._ctpTypeOfIdentityCard = value;
					this.SendPropertyChanged("ctpTypeOfIdentityCard");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ctpNrcStateCode", DbType="VarChar(50)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public string ctpNrcStateCode
		{
			get
			{
				return this._ctpNrcStateCode;
			}
			set
			{
				if ((this._ctpNrcStateCode != value))
				{
					this.SendPropertyChanging();
					this._ctpNrcStateCode = value;
					this.SendPropertyChanged("ctpNrcStateCode");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ctpNrcTspCode", DbType="VarChar(50)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public string ctpNrcTspCode
		{
			get
			{
				return this._ctpNrcTspCode;
			}
			set
			{
				if ((this._ctpNrcTspCode != value))
				{
					this.SendPropertyChanging();
					this._ctpNrcTspCode = value;
					this.SendPropertyChanged("ctpNrcTspCode");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ctpCitizenship", DbType="NVarChar(50)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public string ctpCitizenship
		{
			get
			{
				return this._ctpCitizenship;
			}
			set
			{
				if ((this._ctpCitizenship != value))
				{
					this.SendPropertyChanging();
					this._ctpCitizenship = value;
					this.SendPropertyChanged("ctpCitizenship");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ctpNrcNumber", DbType="VarChar(50)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public string ctpNrcNumber
		{
			get
			{
				return this._ctpNrcNumber;
			}
			set
			{
				if ((this._ctpNrcNumber != value))
				{
					this.SendPropertyChanging();
					this._ctpNrcNumber = value;
					this.SendPropertyChanged("ctpNrcNumber");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ctpOthernrc", DbType="VarChar(50)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public string ctpOthernrc
		{
			get
			{
				return this._ctpOthernrc;
			}
			set
			{
				if ((this._ctpOthernrc != value))
				{
					this.SendPropertyChanging();
					this._ctpOthernrc = value;
					this.SendPropertyChanged("ctpOthernrc");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ctpPassportNo", DbType="VarChar(50)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public string ctpPassportNo
		{
			get
			{
				return this._ctpPassportNo;
			}
			set
			{
				if ((this._ctpPassportNo != value))
				{
					this.SendPropertyChanging();
					this._ctpPassportNo = value;
					this.SendPropertyChanged("ctpPassportNo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ctpAddHouseNo", DbType="NVarChar(150)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public string ctpAddHouseNo
		{
			get
			{
				return this._ctpAddHouseNo;
			}
			set
			{
				if ((this._ctpAddHouseNo != value))
				{
					this.SendPropertyChanging();
					this._ctpAddHouseNo = value;
					this.SendPropertyChanged("ctpAddHouseNo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ctpAddStreet", DbType="NVarChar(150)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public string ctpAddStreet
		{
			get
			{
				return this._ctpAddStreet;
			}
			set
			{
				if ((this._ctpAddStreet != value))
				{
					this.SendPropertyChanging();
					this._ctpAddStreet = value;
					this.SendPropertyChanged("ctpAddStreet");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ctpAddVillage", DbType="NVarChar(150)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public string ctpAddVillage
		{
			get
			{
				return this._ctpAddVillage;
			}
			set
			{
				if ((this._ctpAddVillage != value))
				{
					this.SendPropertyChanging();
					this._ctpAddVillage = value;
					this.SendPropertyChanged("ctpAddVillage");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ctpAddWard", DbType="NVarChar(150)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public string ctpAddWard
		{
			get
			{
				return this._ctpAddWard;
			}
			set
			{
				if ((this._ctpAddWard != value))
				{
					this.SendPropertyChanging();
					this._ctpAddWard = value;
					this.SendPropertyChanged("ctpAddWard");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ctpAddTownship", DbType="VarChar(50)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public string ctpAddTownship
		{
			get
			{
				return this._ctpAddTownship;
			}
			set
			{
				if ((this._ctpAddTownship != value))
				{
					this.SendPropertyChanging();
					this._ctpAddTownship = value;
					this.SendPropertyChanged("ctpAddTownship");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ctpAddDistrict", DbType="VarChar(50)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public string ctpAddDistrict
		{
			get
			{
				return this._ctpAddDistrict;
			}
			set
			{
				if ((this._ctpAddDistrict != value))
				{
					this.SendPropertyChanging();
					this._ctpAddDistrict = value;
					this.SendPropertyChanged("ctpAddDistrict");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ctpAddState", DbType="VarChar(50)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public string ctpAddState
		{
			get
			{
				return this._ctpAddState;
			}
			set
			{
				if ((this._ctpAddState != value))
				{
					this.SendPropertyChanging();
					this._ctpAddState = value;
					this.SendPropertyChanged("ctpAddState");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ctpPhone", DbType="NVarChar(50)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public string ctpPhone
		{
			get
			{
				return this._ctpPhone;
			}
			set
			{
				if ((this._ctpPhone != value))
				{
					this.SendPropertyChanging();
					this._ctpPhone = value;
					this.SendPropertyChanged("ctpPhone");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ctpFax", DbType="NVarChar(50)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public string ctpFax
		{
			get
			{
				return this._ctpFax;
			}
			set
			{
				if ((this._ctpFax != value))
				{
					this.SendPropertyChanging();
					this._ctpFax = value;
					this.SendPropertyChanged("ctpFax");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_typeOfBusiness", DbType="NVarChar(250)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public string typeOfBusiness
		{
			get
			{
				return this._typeOfBusiness;
			}
			set
			{
				if ((this._typeOfBusiness != value))
				{
					this.SendPropertyChanging();
					this._typeOfBusiness = value;
					this.SendPropertyChanged("typeOfBusiness");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_companyOrOther", DbType="NVarChar(50)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public string companyOrOther
		{
			get
			{
				return this._companyOrOther;
			}
			set
			{
				if ((this._companyOrOther != value))
				{
					this.SendPropertyChanging();
					this._companyOrOther = value;
					this.SendPropertyChanged("companyOrOther");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_businessLicenseNo", DbType="NVarChar(100)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public string businessLicenseNo
		{
			get
			{
				return this._businessLicenseNo;
			}
			set
			{
				if ((this._businessLicenseNo != value))
				{
					this.SendPropertyChanging();
					this._businessLicenseNo = value;
					this.SendPropertyChanged("businessLicenseNo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_otherBusinessLicenseNo", DbType="VarChar(50)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public string otherBusinessLicenseNo
		{
			get
			{
				return this._otherBusinessLicenseNo;
			}
			set
			{
				if ((this._otherBusinessLicenseNo != value))
				{
					this.SendPropertyChanging();
					this._otherBusinessLicenseNo = value;
					this.SendPropertyChanged("otherBusinessLicenseNo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_propertyType", DbType="VarChar(50)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public string propertyType
		{
			get
			{
				return this._propertyType;
			}
			set
			{
				if ((this._propertyType != value))
				{
					this.SendPropertyChanging();
					this._propertyType = value;
					this.SendPropertyChanged("propertyType");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_checkForDICA", DbType="VarChar(50)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public string checkForDICA
		{
			get
			{
				return this._checkForDICA;
			}
			set
			{
				if ((this._checkForDICA != value))
				{
					this.SendPropertyChanging();
					this._checkForDICA = value;
					this.SendPropertyChanged("checkForDICA");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_licenseType", DbType="NVarChar(100)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public string licenseType
		{
			get
			{
				return this._licenseType;
			}
			set
			{
				if ((this._licenseType != value))
				{
					this.SendPropertyChanging();
					this._licenseType = value;
					this.SendPropertyChanged("licenseType");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_hasOwnClinic", DbType="Bit", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public System.Nullable<bool> hasOwnClinic
		{
			get
			{
				return this._hasOwnClinic;
			}
			set
			{
				if ((this._hasOwnClinic != value))
				{
					this.SendPropertyChanging();
					this._hasOwnClinic = value;
					this.SendPropertyChanged("hasOwnClinic");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OutofMuniciple", DbType="Bit", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public System.Nullable<bool> OutofMuniciple
		{
			get
			{
				return this._OutofMuniciple;
			}
			set
			{
				if ((this._OutofMuniciple != value))
				{
					this.SendPropertyChanging();
					this._OutofMuniciple = value;
					this.SendPropertyChanged("OutofMuniciple");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_distanceMile", DbType="VarChar(50)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public string distanceMile
		{
			get
			{
				return this._distanceMile;
			}
			set
			{
				if ((this._distanceMile != value))
				{
					this.SendPropertyChanging();
					this._distanceMile = value;
					this.SendPropertyChanged("distanceMile");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dupStatus", DbType="VarChar(20)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._dupStatus = value;
					this.SendPropertyChanged("dupStatus");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_eventStatus", DbType="VarChar(20)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._eventStatus = value;
					this.SendPropertyChanged("eventStatus");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_regGrpCode", DbType="VarChar(10)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._regGrpCode = value;
					this.SendPropertyChanged("regGrpCode");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_folderName", DbType="VarChar(50)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._folderName = value;
					this.SendPropertyChanged("folderName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_active", DbType="Bit NOT NULL", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public bool active
		{
			get
			{
				return this._active;
			}
			set
			{
				if ((this._active != value))
				{
					this.SendPropertyChanging();
					this._active = value;
					this.SendPropertyChanged("active");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_remark", DbType="NVarChar(250)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._remark = value;
					this.SendPropertyChanged("remark");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_timestampCode", AutoSync=global::System.Data.Linq.Mapping.AutoSync.Always, DbType="rowversion NOT NULL", CanBeNull=false, IsDbGenerated=true, IsVersion=true, UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._timestampCode = value;
					this.SendPropertyChanged("timestampCode");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_createdOn", DbType="DateTime NOT NULL", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public System.DateTime createdOn
		{
			get
			{
				return this._createdOn;
			}
			set
			{
				if ((this._createdOn != value))
				{
					this.SendPropertyChanging();
					this._createdOn = value;
					this.SendPropertyChanged("createdOn");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_createdBy", DbType="VarChar(50) NOT NULL", CanBeNull=false, UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._createdBy = value;
					this.SendPropertyChanged("createdBy");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_modifiedOn", DbType="DateTime", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._modifiedOn = value;
					this.SendPropertyChanged("modifiedOn");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_modifiedBy", DbType="VarChar(50)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._modifiedBy = value;
					this.SendPropertyChanged("modifiedBy");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ownerOtherPhone", DbType="NVarChar(50)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public string ownerOtherPhone
		{
			get
			{
				return this._ownerOtherPhone;
			}
			set
			{
				if ((this._ownerOtherPhone != value))
				{
					this.SendPropertyChanging();
					this._ownerOtherPhone = value;
					this.SendPropertyChanged("ownerOtherPhone");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ctpEmail", DbType="VarChar(50)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public string ctpEmail
		{
			get
			{
				return this._ctpEmail;
			}
			set
			{
				if ((this._ctpEmail != value))
				{
					this.SendPropertyChanging();
					this._ctpEmail = value;
					this.SendPropertyChanged("ctpEmail");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_employerProperty", DbType="NVarChar(50)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public string employerProperty
		{
			get
			{
				return this._employerProperty;
			}
			set
			{
				if ((this._employerProperty != value))
				{
					this.SendPropertyChanging();
					this._employerProperty = value;
					this.SendPropertyChanged("employerProperty");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_employerPropertyType", DbType="NVarChar(50)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public string employerPropertyType
		{
			get
			{
				return this._employerPropertyType;
			}
			set
			{
				if ((this._employerPropertyType != value))
				{
					this.SendPropertyChanging();
					this._employerPropertyType = value;
					this.SendPropertyChanged("employerPropertyType");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_employerPropertyDesc", DbType="NVarChar(150)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public string employerPropertyDesc
		{
			get
			{
				return this._employerPropertyDesc;
			}
			set
			{
				if ((this._employerPropertyDesc != value))
				{
					this.SendPropertyChanging();
					this._employerPropertyDesc = value;
					this.SendPropertyChanged("employerPropertyDesc");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_processCode", DbType="VarChar(50)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public string processCode
		{
			get
			{
				return this._processCode;
			}
			set
			{
				if ((this._processCode != value))
				{
					this.SendPropertyChanging();
					this._processCode = value;
					this.SendPropertyChanged("processCode");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_maleCount", DbType="Int", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public System.Nullable<int> maleCount
		{
			get
			{
				return this._maleCount;
			}
			set
			{
				if ((this._maleCount != value))
				{
					this.SendPropertyChanging();
					this._maleCount = value;
					this.SendPropertyChanged("maleCount");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_femaleCount", DbType="Int", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public System.Nullable<int> femaleCount
		{
			get
			{
				return this._femaleCount;
			}
			set
			{
				if ((this._femaleCount != value))
				{
					this.SendPropertyChanging();
					this._femaleCount = value;
					this.SendPropertyChanged("femaleCount");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_temporaryCloseDate", DbType="Date", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public System.Nullable<System.DateTime> temporaryCloseDate
		{
			get
			{
				return this._temporaryCloseDate;
			}
			set
			{
				if ((this._temporaryCloseDate != value))
				{
					this.SendPropertyChanging();
					this._temporaryCloseDate = value;
					this.SendPropertyChanged("temporaryCloseDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_temporaryCloseReason", DbType="NVarChar(MAX)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public string temporaryCloseReason
		{
			get
			{
				return this._temporaryCloseReason;
			}
			set
			{
				if ((this._temporaryCloseReason != value))
				{
					this.SendPropertyChanging();
					this._temporaryCloseReason = value;
					this.SendPropertyChanged("temporaryCloseReason");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_employeerAggrement", DbType="Bit", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public System.Nullable<bool> employeerAggrement
		{
			get
			{
				return this._employeerAggrement;
			}
			set
			{
				if ((this._employeerAggrement != value))
				{
					this.SendPropertyChanging();
					this._employeerAggrement = value;
					this.SendPropertyChanged("employeerAggrement");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_employeerOpenStatus", DbType="VarChar(50)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public string employeerOpenStatus
		{
			get
			{
				return this._employeerOpenStatus;
			}
			set
			{
				if ((this._employeerOpenStatus != value))
				{
					this.SendPropertyChanging();
					this._employeerOpenStatus = value;
					this.SendPropertyChanged("employeerOpenStatus");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cancellationReason", DbType="NVarChar(500)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public string cancellationReason
		{
			get
			{
				return this._cancellationReason;
			}
			set
			{
				if ((this._cancellationReason != value))
				{
					this.SendPropertyChanging();
					this._cancellationReason = value;
					this.SendPropertyChanged("cancellationReason");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_openStatus", DbType="VarChar(50)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public string openStatus
		{
			get
			{
				return this._openStatus;
			}
			set
			{
				if ((this._openStatus != value))
				{
					this.SendPropertyChanging();
					this._openStatus = value;
					this.SendPropertyChanged("openStatus");
				}
			}
		}
		
		public event global::System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		
		public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(string propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
