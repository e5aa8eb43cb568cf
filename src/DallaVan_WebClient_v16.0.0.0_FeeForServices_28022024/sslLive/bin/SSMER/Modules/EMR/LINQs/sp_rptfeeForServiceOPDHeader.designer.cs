#pragma warning disable 1591

namespace BRARETRO.Modules.EMR.LINQs
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;

	public partial class feeForServiceOPDHeaderResult
	{
		private System.Nullable<System.DateTime> _requestDate;
		
		private string _FeeForServiceNo;
		
		private string _HospitalclinicName;
		
		private string _TownshipName;
		
		private System.Nullable<decimal> _requestAmount;
		
		private System.Nullable<System.DateTime> _FromDate;
		
		private System.Nullable<System.DateTime> _toDate;
		
		private string _townshipCode;
		
		private string _officeCode;
		
		private string _paymentMethod;
		
		private string _accountHolderName;
		
		private string _representativeName;
		
		private string _accountNumber;
		
		public feeForServiceOPDHeaderResult()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_requestDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> requestDate
		{
			get
			{
				return this._requestDate;
			}
			set
			{
				if ((this._requestDate != value))
				{
					this._requestDate = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FeeForServiceNo", DbType="NVarChar(50)")]
		public string FeeForServiceNo
		{
			get
			{
				return this._FeeForServiceNo;
			}
			set
			{
				if ((this._FeeForServiceNo != value))
				{
					this._FeeForServiceNo = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HospitalclinicName", DbType="NVarChar(500)")]
		public string HospitalclinicName
		{
			get
			{
				return this._HospitalclinicName;
			}
			set
			{
				if ((this._HospitalclinicName != value))
				{
					this._HospitalclinicName = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TownshipName", DbType="NVarChar(200)")]
		public string TownshipName
		{
			get
			{
				return this._TownshipName;
			}
			set
			{
				if ((this._TownshipName != value))
				{
					this._TownshipName = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_requestAmount", DbType="Decimal(18,2)")]
		public System.Nullable<decimal> requestAmount
		{
			get
			{
				return this._requestAmount;
			}
			set
			{
				if ((this._requestAmount != value))
				{
					this._requestAmount = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FromDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> FromDate
		{
			get
			{
				return this._FromDate;
			}
			set
			{
				if ((this._FromDate != value))
				{
					this._FromDate = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_toDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> toDate
		{
			get
			{
				return this._toDate;
			}
			set
			{
				if ((this._toDate != value))
				{
					this._toDate = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_townshipCode", DbType="VarChar(5) NOT NULL", CanBeNull=false)]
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
					this._townshipCode = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_officeCode", DbType="VarChar(3) NOT NULL", CanBeNull=false)]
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
					this._officeCode = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_paymentMethod", DbType="VarChar(4) NOT NULL", CanBeNull=false)]
		public string paymentMethod
		{
			get
			{
				return this._paymentMethod;
			}
			set
			{
				if ((this._paymentMethod != value))
				{
					this._paymentMethod = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_accountHolderName", DbType="VarChar(3) NOT NULL", CanBeNull=false)]
		public string accountHolderName
		{
			get
			{
				return this._accountHolderName;
			}
			set
			{
				if ((this._accountHolderName != value))
				{
					this._accountHolderName = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_representativeName", DbType="VarChar(3) NOT NULL", CanBeNull=false)]
		public string representativeName
		{
			get
			{
				return this._representativeName;
			}
			set
			{
				if ((this._representativeName != value))
				{
					this._representativeName = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_accountNumber", DbType="VarChar(8) NOT NULL", CanBeNull=false)]
		public string accountNumber
		{
			get
			{
				return this._accountNumber;
			}
			set
			{
				if ((this._accountNumber != value))
				{
					this._accountNumber = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
