#pragma warning disable 1591

namespace BRARETRO.Modules.EMR.LINQs
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Reflection;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="EMR_SS_SSB")]
	public partial class LINQ_INVDataContext : System.Data.Linq.DataContext
	{
		
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();
		
		public LINQ_INVDataContext() : 
				base(global::System.Configuration.ConfigurationManager.ConnectionStrings["EMR_SS_SingleConnectionString"].ConnectionString, mappingSource)
		{
		}
		
		public LINQ_INVDataContext(string connection) : 
				base(connection, mappingSource)
		{
		}
		
		public LINQ_INVDataContext(System.Data.IDbConnection connection) : 
				base(connection, mappingSource)
		{
		}
		
		public LINQ_INVDataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
		}
		
		public LINQ_INVDataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
		}
		
		public System.Data.Linq.Table<INV_StoreReceipt> INV_StoreReceipts
		{
			get
			{
				return this.GetTable<INV_StoreReceipt>();
			}
		}
		
		public System.Data.Linq.Table<INV_StoreReceiptView> INV_StoreReceiptViews
		{
			get
			{
				return this.GetTable<INV_StoreReceiptView>();
			}
		}
		
		public System.Data.Linq.Table<INV_LocationMove> INV_LocationMoves
		{
			get
			{
				return this.GetTable<INV_LocationMove>();
			}
		}
		
		public System.Data.Linq.Table<INV_LocationMoveView> INV_LocationMoveViews
		{
			get
			{
				return this.GetTable<INV_LocationMoveView>();
			}
		}
		
		public System.Data.Linq.Table<INV_AdjustmentItem> INV_AdjustmentItems
		{
			get
			{
				return this.GetTable<INV_AdjustmentItem>();
			}
		}
		
		public System.Data.Linq.Table<INV_AdjustmentItemView> INV_AdjustmentItemViews
		{
			get
			{
				return this.GetTable<INV_AdjustmentItemView>();
			}
		}
		
		public System.Data.Linq.Table<INV_LocationMoveItem> INV_LocationMoveItems
		{
			get
			{
				return this.GetTable<INV_LocationMoveItem>();
			}
		}
		
		public System.Data.Linq.Table<INV_MR> INV_MRs
		{
			get
			{
				return this.GetTable<INV_MR>();
			}
		}
		
		public System.Data.Linq.Table<INV_StockException> INV_StockExceptions
		{
			get
			{
				return this.GetTable<INV_StockException>();
			}
		}
		
		public System.Data.Linq.Table<INV_StockExceptionView> INV_StockExceptionViews
		{
			get
			{
				return this.GetTable<INV_StockExceptionView>();
			}
		}
		
		public System.Data.Linq.Table<INV_StockExceptionItem> INV_StockExceptionItems
		{
			get
			{
				return this.GetTable<INV_StockExceptionItem>();
			}
		}
		
		public System.Data.Linq.Table<INV_StoreReceiptItem> INV_StoreReceiptItems
		{
			get
			{
				return this.GetTable<INV_StoreReceiptItem>();
			}
		}
		
		public System.Data.Linq.Table<INV_StockFlow> INV_StockFlows
		{
			get
			{
				return this.GetTable<INV_StockFlow>();
			}
		}
		
		public System.Data.Linq.Table<INV_StoreIssue> INV_StoreIssues
		{
			get
			{
				return this.GetTable<INV_StoreIssue>();
			}
		}
		
		public System.Data.Linq.Table<INV_Adjustment> INV_Adjustments
		{
			get
			{
				return this.GetTable<INV_Adjustment>();
			}
		}
		
		public System.Data.Linq.Table<INV_AdjustmentView> INV_AdjustmentViews
		{
			get
			{
				return this.GetTable<INV_AdjustmentView>();
			}
		}
		
		public System.Data.Linq.Table<INV_LocationMoveItemView> INV_LocationMoveItemViews
		{
			get
			{
				return this.GetTable<INV_LocationMoveItemView>();
			}
		}
		
		public System.Data.Linq.Table<INV_StockRequest> INV_StockRequests
		{
			get
			{
				return this.GetTable<INV_StockRequest>();
			}
		}
		
		public System.Data.Linq.Table<INV_StockExceptionItemView> INV_StockExceptionItemViews
		{
			get
			{
				return this.GetTable<INV_StockExceptionItemView>();
			}
		}
		
		public System.Data.Linq.Table<INV_StoreReceiptItemView> INV_StoreReceiptItemViews
		{
			get
			{
				return this.GetTable<INV_StoreReceiptItemView>();
			}
		}
		
		public System.Data.Linq.Table<INV_ExpireIn> INV_ExpireIns
		{
			get
			{
				return this.GetTable<INV_ExpireIn>();
			}
		}
		
		public System.Data.Linq.Table<INV_ExpireInView> INV_ExpireInViews
		{
			get
			{
				return this.GetTable<INV_ExpireInView>();
			}
		}
		
		public System.Data.Linq.Table<INV_StoreIssueView> INV_StoreIssueViews
		{
			get
			{
				return this.GetTable<INV_StoreIssueView>();
			}
		}
		
		public System.Data.Linq.Table<INV_MRItem> INV_MRItems
		{
			get
			{
				return this.GetTable<INV_MRItem>();
			}
		}
		
		public System.Data.Linq.Table<INV_MRItemView> INV_MRItemViews
		{
			get
			{
				return this.GetTable<INV_MRItemView>();
			}
		}
		
		public System.Data.Linq.Table<INV_StockInView> INV_StockInViews
		{
			get
			{
				return this.GetTable<INV_StockInView>();
			}
		}
		
		public System.Data.Linq.Table<INV_ExpireUniqRecordView> INV_ExpireUniqRecordViews
		{
			get
			{
				return this.GetTable<INV_ExpireUniqRecordView>();
			}
		}
		
		public System.Data.Linq.Table<INV_StoreIssueItem> INV_StoreIssueItems
		{
			get
			{
				return this.GetTable<INV_StoreIssueItem>();
			}
		}
		
		public System.Data.Linq.Table<INV_StockIn> INV_StockIns
		{
			get
			{
				return this.GetTable<INV_StockIn>();
			}
		}
		
		public System.Data.Linq.Table<INV_StockInItem> INV_StockInItems
		{
			get
			{
				return this.GetTable<INV_StockInItem>();
			}
		}
		
		public System.Data.Linq.Table<INV_StoreIssueItemView> INV_StoreIssueItemViews
		{
			get
			{
				return this.GetTable<INV_StoreIssueItemView>();
			}
		}
		
		public System.Data.Linq.Table<INV_StockInItemView> INV_StockInItemViews
		{
			get
			{
				return this.GetTable<INV_StockInItemView>();
			}
		}
		
		public System.Data.Linq.Table<INV_MRVIew> INV_MRVIews
		{
			get
			{
				return this.GetTable<INV_MRVIew>();
			}
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.INV_Stock_Request_Summary_By_Item")]
		public ISingleResult<INV_Stock_Request_Summary_By_ItemResult> INV_Stock_Request_Summary_By_Item([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Date")] System.Nullable<System.DateTime> fromdate, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Date")] System.Nullable<System.DateTime> toDate, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(50)")] string itemid, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(50)")] string stationId, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(50)")] string locationid, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(50)")] string locationgroup)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), fromdate, toDate, itemid, stationId, locationid, locationgroup);
			return ((ISingleResult<INV_Stock_Request_Summary_By_ItemResult>)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.INV_Stock_Request_Detail_By_Item")]
		public ISingleResult<INV_Stock_Request_Detail_By_ItemResult> INV_Stock_Request_Detail_By_Item([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Date")] System.Nullable<System.DateTime> fromdate, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Date")] System.Nullable<System.DateTime> toDate, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(50)")] string itemid, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(50)")] string locationid, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(50)")] string stationid, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(50)")] string locationgroup)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), fromdate, toDate, itemid, locationid, stationid, locationgroup);
			return ((ISingleResult<INV_Stock_Request_Detail_By_ItemResult>)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.INV_Stock_Flow_Summary")]
		public ISingleResult<INV_Stock_Flow_SummaryResult> INV_Stock_Flow_Summary([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Date")] System.Nullable<System.DateTime> fromdate, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Date")] System.Nullable<System.DateTime> toDate, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(50)")] string itemid, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(50)")] string locationid, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(50)")] string locationgroup, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(50)")] string regionid, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(50)")] string stationid, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(50)")] string townshipid)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), fromdate, toDate, itemid, locationid, locationgroup, regionid, stationid, townshipid);
			return ((ISingleResult<INV_Stock_Flow_SummaryResult>)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.INV_Stock_Flow_Detail_By_Item")]
		public ISingleResult<INV_Stock_Flow_Detail_By_ItemResult> INV_Stock_Flow_Detail_By_Item([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Date")] System.Nullable<System.DateTime> fromdate, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Date")] System.Nullable<System.DateTime> toDate, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(50)")] string itemid, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(50)")] string locationid, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(50)")] string locationgroup, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(50)")] string regionid, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(50)")] string stationid, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(50)")] string townshipid)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), fromdate, toDate, itemid, locationid, locationgroup, regionid, stationid, townshipid);
			return ((ISingleResult<INV_Stock_Flow_Detail_By_ItemResult>)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.INV_Stock_Flow_Summary_By_Item")]
		public ISingleResult<INV_Stock_Flow_Summary_By_ItemResult> INV_Stock_Flow_Summary_By_Item([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Date")] System.Nullable<System.DateTime> fromdate, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Date")] System.Nullable<System.DateTime> toDate, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(50)")] string itemid, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(50)")] string locationid, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(50)")] string locationgroup)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), fromdate, toDate, itemid, locationid, locationgroup);
			return ((ISingleResult<INV_Stock_Flow_Summary_By_ItemResult>)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.INV_Noti")]
		public ISingleResult<INV_NotiResult> INV_Noti()
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())));
			return ((ISingleResult<INV_NotiResult>)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.INV_Stock_BalanceCheck")]
		public ISingleResult<INV_Stock_BalanceCheckResult> INV_Stock_BalanceCheck([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Date")] System.Nullable<System.DateTime> fromdate, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(50)")] string itemid, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(50)")] string locationid)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), fromdate, itemid, locationid);
			return ((ISingleResult<INV_Stock_BalanceCheckResult>)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.INV_Stock_Flow_SummaryForFFS")]
		public ISingleResult<INV_Stock_Flow_SummaryForFFSResult> INV_Stock_Flow_SummaryForFFS([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Date")] System.Nullable<System.DateTime> fromdate, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Date")] System.Nullable<System.DateTime> toDate, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(50)")] string itemid, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(50)")] string locationid, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(50)")] string locationgroup, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(50)")] string regionid, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(50)")] string stationid, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(50)")] string townshipid)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), fromdate, toDate, itemid, locationid, locationgroup, regionid, stationid, townshipid);
			return ((ISingleResult<INV_Stock_Flow_SummaryForFFSResult>)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.INV_Stock_Flow_Detail_By_Item_ForFFS")]
		public ISingleResult<INV_Stock_Flow_Detail_By_Item_ForFFSResult> INV_Stock_Flow_Detail_By_Item_ForFFS([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Date")] System.Nullable<System.DateTime> fromdate, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Date")] System.Nullable<System.DateTime> toDate, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(50)")] string itemid, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(50)")] string locationid, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(50)")] string locationgroup, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(50)")] string regionid, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(50)")] string stationid, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(50)")] string townshipid)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), fromdate, toDate, itemid, locationid, locationgroup, regionid, stationid, townshipid);
			return ((ISingleResult<INV_Stock_Flow_Detail_By_Item_ForFFSResult>)(result.ReturnValue));
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.INV_StoreReceipt")]
	public partial class INV_StoreReceipt : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _ReceiptID;
		
		private string _ReceiptNo;
		
		private System.Nullable<System.DateTime> _ReceiptOn;
		
		private string _ReceiptStatus;
		
		private string _SRRefType;
		
		private string _SRRefID;
		
		private string _SRRefNo;
		
		private string _Reason;
		
		private string _SupplierID;
		
		private string _ReceiptByID;
		
		private string _LocationID;
		
		private string _Remark;
		
		private bool _Active;
		
		private string _CreatedBy;
		
		private System.DateTime _CreatedOn;
		
		private string _ModifiedBy;
		
		private System.DateTime _ModifiedOn;
		
		private string _LastAction;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnReceiptIDChanging(string value);
    partial void OnReceiptIDChanged();
    partial void OnReceiptNoChanging(string value);
    partial void OnReceiptNoChanged();
    partial void OnReceiptOnChanging(System.Nullable<System.DateTime> value);
    partial void OnReceiptOnChanged();
    partial void OnReceiptStatusChanging(string value);
    partial void OnReceiptStatusChanged();
    partial void OnSRRefTypeChanging(string value);
    partial void OnSRRefTypeChanged();
    partial void OnSRRefIDChanging(string value);
    partial void OnSRRefIDChanged();
    partial void OnSRRefNoChanging(string value);
    partial void OnSRRefNoChanged();
    partial void OnReasonChanging(string value);
    partial void OnReasonChanged();
    partial void OnSupplierIDChanging(string value);
    partial void OnSupplierIDChanged();
    partial void OnReceiptByIDChanging(string value);
    partial void OnReceiptByIDChanged();
    partial void OnLocationIDChanging(string value);
    partial void OnLocationIDChanged();
    partial void OnRemarkChanging(string value);
    partial void OnRemarkChanged();
    partial void OnActiveChanging(bool value);
    partial void OnActiveChanged();
    partial void OnCreatedByChanging(string value);
    partial void OnCreatedByChanged();
    partial void OnCreatedOnChanging(System.DateTime value);
    partial void OnCreatedOnChanged();
    partial void OnModifiedByChanging(string value);
    partial void OnModifiedByChanged();
    partial void OnModifiedOnChanging(System.DateTime value);
    partial void OnModifiedOnChanged();
    partial void OnLastActionChanging(string value);
    partial void OnLastActionChanged();
    #endregion
		public INV_StoreReceipt()
		{
			OnCreated();
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReceiptID", DbType="NVarChar(50) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string ReceiptID
		{
			get
			{
				return this._ReceiptID;
			}
			set
			{
				if ((this._ReceiptID != value))
				{
					this.OnReceiptIDChanging(value);
					this.SendPropertyChanging();
					this._ReceiptID = value;
					this.SendPropertyChanged("ReceiptID");
					this.OnReceiptIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReceiptNo", DbType="NVarChar(50)")]
		public string ReceiptNo
		{
			get
			{
				return this._ReceiptNo;
			}
			set
			{
				if ((this._ReceiptNo != value))
				{
					this.OnReceiptNoChanging(value);
					this.SendPropertyChanging();
					this._ReceiptNo = value;
					this.SendPropertyChanged("ReceiptNo");
					this.OnReceiptNoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReceiptOn", DbType="DateTime")]
		public System.Nullable<System.DateTime> ReceiptOn
		{
			get
			{
				return this._ReceiptOn;
			}
			set
			{
				if ((this._ReceiptOn != value))
				{
					this.OnReceiptOnChanging(value);
					this.SendPropertyChanging();
					this._ReceiptOn = value;
					this.SendPropertyChanged("ReceiptOn");
					this.OnReceiptOnChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReceiptStatus", DbType="NVarChar(50)")]
		public string ReceiptStatus
		{
			get
			{
				return this._ReceiptStatus;
			}
			set
			{
				if ((this._ReceiptStatus != value))
				{
					this.OnReceiptStatusChanging(value);
					this.SendPropertyChanging();
					this._ReceiptStatus = value;
					this.SendPropertyChanged("ReceiptStatus");
					this.OnReceiptStatusChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SRRefType", DbType="NVarChar(50)")]
		public string SRRefType
		{
			get
			{
				return this._SRRefType;
			}
			set
			{
				if ((this._SRRefType != value))
				{
					this.OnSRRefTypeChanging(value);
					this.SendPropertyChanging();
					this._SRRefType = value;
					this.SendPropertyChanged("SRRefType");
					this.OnSRRefTypeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SRRefID", DbType="NVarChar(50)")]
		public string SRRefID
		{
			get
			{
				return this._SRRefID;
			}
			set
			{
				if ((this._SRRefID != value))
				{
					this.OnSRRefIDChanging(value);
					this.SendPropertyChanging();
					this._SRRefID = value;
					this.SendPropertyChanged("SRRefID");
					this.OnSRRefIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SRRefNo", DbType="NVarChar(50)")]
		public string SRRefNo
		{
			get
			{
				return this._SRRefNo;
			}
			set
			{
				if ((this._SRRefNo != value))
				{
					this.OnSRRefNoChanging(value);
					this.SendPropertyChanging();
					this._SRRefNo = value;
					this.SendPropertyChanged("SRRefNo");
					this.OnSRRefNoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Reason", DbType="NVarChar(50)")]
		public string Reason
		{
			get
			{
				return this._Reason;
			}
			set
			{
				if ((this._Reason != value))
				{
					this.OnReasonChanging(value);
					this.SendPropertyChanging();
					this._Reason = value;
					this.SendPropertyChanged("Reason");
					this.OnReasonChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SupplierID", DbType="NVarChar(50)")]
		public string SupplierID
		{
			get
			{
				return this._SupplierID;
			}
			set
			{
				if ((this._SupplierID != value))
				{
					this.OnSupplierIDChanging(value);
					this.SendPropertyChanging();
					this._SupplierID = value;
					this.SendPropertyChanged("SupplierID");
					this.OnSupplierIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReceiptByID", DbType="NVarChar(50)")]
		public string ReceiptByID
		{
			get
			{
				return this._ReceiptByID;
			}
			set
			{
				if ((this._ReceiptByID != value))
				{
					this.OnReceiptByIDChanging(value);
					this.SendPropertyChanging();
					this._ReceiptByID = value;
					this.SendPropertyChanged("ReceiptByID");
					this.OnReceiptByIDChanged();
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
					this.OnLocationIDChanging(value);
					this.SendPropertyChanging();
					this._LocationID = value;
					this.SendPropertyChanged("LocationID");
					this.OnLocationIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Remark", DbType="NVarChar(500)")]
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
					this.OnRemarkChanging(value);
					this.SendPropertyChanging();
					this._Remark = value;
					this.SendPropertyChanged("Remark");
					this.OnRemarkChanged();
				}
			}
		}
		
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
					this.OnActiveChanging(value);
					this.SendPropertyChanging();
					this._Active = value;
					this.SendPropertyChanged("Active");
					this.OnActiveChanged();
				}
			}
		}
		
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
					this.OnCreatedByChanging(value);
					this.SendPropertyChanging();
					this._CreatedBy = value;
					this.SendPropertyChanged("CreatedBy");
					this.OnCreatedByChanged();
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
				if ((this._CreatedOn != value))
				{
					this.OnCreatedOnChanging(value);
					this.SendPropertyChanging();
					this._CreatedOn = value;
					this.SendPropertyChanged("CreatedOn");
					this.OnCreatedOnChanged();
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
					this.OnModifiedByChanging(value);
					this.SendPropertyChanging();
					this._ModifiedBy = value;
					this.SendPropertyChanged("ModifiedBy");
					this.OnModifiedByChanged();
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
					this.OnModifiedOnChanging(value);
					this.SendPropertyChanging();
					this._ModifiedOn = value;
					this.SendPropertyChanged("ModifiedOn");
					this.OnModifiedOnChanged();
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
					this.OnLastActionChanging(value);
					this.SendPropertyChanging();
					this._LastAction = value;
					this.SendPropertyChanged("LastAction");
					this.OnLastActionChanged();
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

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
