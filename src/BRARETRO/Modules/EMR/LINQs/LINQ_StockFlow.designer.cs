#pragma warning disable 1591

namespace BRARETRO.Modules.EMR.LINQs
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;

	public partial class INV_Stock_Flow_SummaryForFFSResult
	{
		
		private string _ItemID;
		
		private string _ItemName;
		
		private string _ItemGroupID;
		
		private string _ItemGroupName;
		
		private string _ShortCode;
		
		private string _Remark;
		
		private string _GenericName;
		
		private System.Nullable<int> _WarningLevelQuantity;
		
		private decimal _Opening;
		
		private decimal _Opening_Label;
		
		private decimal _inqty;
		
		private decimal _In_Label;
		
		private decimal _outQty;
		
		private decimal _Out_Label;
		
		private decimal _Closing;
		
		private decimal _Closing_label;
		
		public INV_Stock_Flow_SummaryForFFSResult()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ItemID", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string ItemID
		{
			get
			{
				return this._ItemID;
			}
			set
			{
				if ((this._ItemID != value))
				{
					this._ItemID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ItemName", DbType="NVarChar(500) NOT NULL", CanBeNull=false)]
		public string ItemName
		{
			get
			{
				return this._ItemName;
			}
			set
			{
				if ((this._ItemName != value))
				{
					this._ItemName = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ItemGroupID", DbType="NVarChar(50)")]
		public string ItemGroupID
		{
			get
			{
				return this._ItemGroupID;
			}
			set
			{
				if ((this._ItemGroupID != value))
				{
					this._ItemGroupID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ItemGroupName", DbType="NVarChar(500)")]
		public string ItemGroupName
		{
			get
			{
				return this._ItemGroupName;
			}
			set
			{
				if ((this._ItemGroupName != value))
				{
					this._ItemGroupName = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ShortCode", DbType="NVarChar(20)")]
		public string ShortCode
		{
			get
			{
				return this._ShortCode;
			}
			set
			{
				if ((this._ShortCode != value))
				{
					this._ShortCode = value;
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GenericName", DbType="NVarChar(MAX)")]
		public string GenericName
		{
			get
			{
				return this._GenericName;
			}
			set
			{
				if ((this._GenericName != value))
				{
					this._GenericName = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WarningLevelQuantity", DbType="Int")]
		public System.Nullable<int> WarningLevelQuantity
		{
			get
			{
				return this._WarningLevelQuantity;
			}
			set
			{
				if ((this._WarningLevelQuantity != value))
				{
					this._WarningLevelQuantity = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Opening", DbType="Decimal(19,2) NOT NULL")]
		public decimal Opening
		{
			get
			{
				return this._Opening;
			}
			set
			{
				if ((this._Opening != value))
				{
					this._Opening = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Opening_Label", DbType="Decimal(19,2) NOT NULL")]
		public decimal Opening_Label
		{
			get
			{
				return this._Opening_Label;
			}
			set
			{
				if ((this._Opening_Label != value))
				{
					this._Opening_Label = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_inqty", DbType="Decimal(18,0) NOT NULL")]
		public decimal inqty
		{
			get
			{
				return this._inqty;
			}
			set
			{
				if ((this._inqty != value))
				{
					this._inqty = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_In_Label", DbType="Decimal(18,0) NOT NULL")]
		public decimal In_Label
		{
			get
			{
				return this._In_Label;
			}
			set
			{
				if ((this._In_Label != value))
				{
					this._In_Label = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_outQty", DbType="Decimal(18,0) NOT NULL")]
		public decimal outQty
		{
			get
			{
				return this._outQty;
			}
			set
			{
				if ((this._outQty != value))
				{
					this._outQty = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Out_Label", DbType="Decimal(18,0) NOT NULL")]
		public decimal Out_Label
		{
			get
			{
				return this._Out_Label;
			}
			set
			{
				if ((this._Out_Label != value))
				{
					this._Out_Label = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Closing", DbType="Decimal(22,2) NOT NULL")]
		public decimal Closing
		{
			get
			{
				return this._Closing;
			}
			set
			{
				if ((this._Closing != value))
				{
					this._Closing = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Closing_label", DbType="Decimal(22,2) NOT NULL")]
		public decimal Closing_label
		{
			get
			{
				return this._Closing_label;
			}
			set
			{
				if ((this._Closing_label != value))
				{
					this._Closing_label = value;
				}
			}
		}
	}

	public partial class INV_Stock_Flow_Detail_By_Item_ForFFSResult
	{
		
		private System.DateTime _RefDate;
		
		private string _RefID;
		
		private string _RefType;
		
		private string _RefNo;
		
		private string _SubRefType;
		
		private string _SubRefID;
		
		private string _FlowType;
		
		private string _itemid;
		
		private string _FlowTitle;
		
		private decimal _InQty;
		
		private System.Nullable<decimal> _In_Label;
		
		private decimal _OutQty;
		
		private System.Nullable<decimal> _Out_Label;
		
		private string _ItemID1;
		
		private string _ItemName;
		
		private string _ItemGroupID;
		
		private string _ItemGroupName;
		
		private string _Remark;
		
		private string _GenericName;
		
		private string _ShortCode;
		
		private int _balance;
		
		private string _LocationID;
		
		private string _LocationCode;
		
		private string _LocationName;
		
		public INV_Stock_Flow_Detail_By_Item_ForFFSResult()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RefDate", DbType="Date NOT NULL")]
		public System.DateTime RefDate
		{
			get
			{
				return this._RefDate;
			}
			set
			{
				if ((this._RefDate != value))
				{
					this._RefDate = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RefID", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string RefID
		{
			get
			{
				return this._RefID;
			}
			set
			{
				if ((this._RefID != value))
				{
					this._RefID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RefType", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string RefType
		{
			get
			{
				return this._RefType;
			}
			set
			{
				if ((this._RefType != value))
				{
					this._RefType = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RefNo", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string RefNo
		{
			get
			{
				return this._RefNo;
			}
			set
			{
				if ((this._RefNo != value))
				{
					this._RefNo = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SubRefType", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string SubRefType
		{
			get
			{
				return this._SubRefType;
			}
			set
			{
				if ((this._SubRefType != value))
				{
					this._SubRefType = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SubRefID", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string SubRefID
		{
			get
			{
				return this._SubRefID;
			}
			set
			{
				if ((this._SubRefID != value))
				{
					this._SubRefID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FlowType", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string FlowType
		{
			get
			{
				return this._FlowType;
			}
			set
			{
				if ((this._FlowType != value))
				{
					this._FlowType = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_itemid", DbType="NVarChar(50)")]
		public string itemid
		{
			get
			{
				return this._itemid;
			}
			set
			{
				if ((this._itemid != value))
				{
					this._itemid = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FlowTitle", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string FlowTitle
		{
			get
			{
				return this._FlowTitle;
			}
			set
			{
				if ((this._FlowTitle != value))
				{
					this._FlowTitle = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InQty", DbType="Decimal(18,2) NOT NULL")]
		public decimal InQty
		{
			get
			{
				return this._InQty;
			}
			set
			{
				if ((this._InQty != value))
				{
					this._InQty = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_In_Label", DbType="Decimal(18,2)")]
		public System.Nullable<decimal> In_Label
		{
			get
			{
				return this._In_Label;
			}
			set
			{
				if ((this._In_Label != value))
				{
					this._In_Label = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OutQty", DbType="Decimal(18,2) NOT NULL")]
		public decimal OutQty
		{
			get
			{
				return this._OutQty;
			}
			set
			{
				if ((this._OutQty != value))
				{
					this._OutQty = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Out_Label", DbType="Decimal(18,2)")]
		public System.Nullable<decimal> Out_Label
		{
			get
			{
				return this._Out_Label;
			}
			set
			{
				if ((this._Out_Label != value))
				{
					this._Out_Label = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ItemID1", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string ItemID1
		{
			get
			{
				return this._ItemID1;
			}
			set
			{
				if ((this._ItemID1 != value))
				{
					this._ItemID1 = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ItemName", DbType="NVarChar(500) NOT NULL", CanBeNull=false)]
		public string ItemName
		{
			get
			{
				return this._ItemName;
			}
			set
			{
				if ((this._ItemName != value))
				{
					this._ItemName = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ItemGroupID", DbType="NVarChar(50)")]
		public string ItemGroupID
		{
			get
			{
				return this._ItemGroupID;
			}
			set
			{
				if ((this._ItemGroupID != value))
				{
					this._ItemGroupID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ItemGroupName", DbType="NVarChar(500)")]
		public string ItemGroupName
		{
			get
			{
				return this._ItemGroupName;
			}
			set
			{
				if ((this._ItemGroupName != value))
				{
					this._ItemGroupName = value;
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GenericName", DbType="NVarChar(MAX)")]
		public string GenericName
		{
			get
			{
				return this._GenericName;
			}
			set
			{
				if ((this._GenericName != value))
				{
					this._GenericName = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ShortCode", DbType="NVarChar(20)")]
		public string ShortCode
		{
			get
			{
				return this._ShortCode;
			}
			set
			{
				if ((this._ShortCode != value))
				{
					this._ShortCode = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_balance", DbType="Int NOT NULL")]
		public int balance
		{
			get
			{
				return this._balance;
			}
			set
			{
				if ((this._balance != value))
				{
					this._balance = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LocationID", DbType="NVarChar(50)")]
		public string LocationID
		{
			get
			{
				return this._LocationID;
			}
			set
			{
				if ((this._LocationID != value))
				{
					this._LocationID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LocationCode", DbType="NVarChar(100)")]
		public string LocationCode
		{
			get
			{
				return this._LocationCode;
			}
			set
			{
				if ((this._LocationCode != value))
				{
					this._LocationCode = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LocationName", DbType="NVarChar(500)")]
		public string LocationName
		{
			get
			{
				return this._LocationName;
			}
			set
			{
				if ((this._LocationName != value))
				{
					this._LocationName = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
