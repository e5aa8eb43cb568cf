namespace BRARETRO.Modules.EMR.LINQs
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Reflection;
	using System.Linq.Expressions;
	using System;

	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="EMR_SS_Single")]
	public partial class LINQ_FinanceDataContext : System.Data.Linq.DataContext
	{
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    #endregion
		
		public LINQ_FinanceDataContext() : 
				base(global::System.Configuration.ConfigurationManager.ConnectionStrings["EMR_SS_SingleConnectionString"].ConnectionString, mappingSource)
		{
			OnCreated();
		}
		
		public LINQ_FinanceDataContext(string connection) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public LINQ_FinanceDataContext(System.Data.IDbConnection connection) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public LINQ_FinanceDataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public LINQ_FinanceDataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public System.Data.Linq.Table<Fin_ExpenseSession> Fin_ExpenseSessions
		{
			get
			{
				return this.GetTable<Fin_ExpenseSession>();
			}
		}
		
		public System.Data.Linq.Table<Fin_ExpenseSessionView> Fin_ExpenseSessionViews
		{
			get
			{
				return this.GetTable<Fin_ExpenseSessionView>();
			}
		}
		
		public System.Data.Linq.Table<Fin_IncomeSession> Fin_IncomeSessions
		{
			get
			{
				return this.GetTable<Fin_IncomeSession>();
			}
		}
		
		public System.Data.Linq.Table<Fin_IncomeSessionView> Fin_IncomeSessionViews
		{
			get
			{
				return this.GetTable<Fin_IncomeSessionView>();
			}
		}
		
		public System.Data.Linq.Table<Fin_Income> Fin_Incomes
		{
			get
			{
				return this.GetTable<Fin_Income>();
			}
		}
		
		public System.Data.Linq.Table<Fin_IncomeView> Fin_IncomeViews
		{
			get
			{
				return this.GetTable<Fin_IncomeView>();
			}
		}
		
		public System.Data.Linq.Table<Fin_PO> Fin_POs
		{
			get
			{
				return this.GetTable<Fin_PO>();
			}
		}
		
		public System.Data.Linq.Table<Fin_POItem> Fin_POItems
		{
			get
			{
				return this.GetTable<Fin_POItem>();
			}
		}
		
		public System.Data.Linq.Table<Fin_POView> Fin_POViews
		{
			get
			{
				return this.GetTable<Fin_POView>();
			}
		}
		
		public System.Data.Linq.Table<Fin_POItemView> Fin_POItemViews
		{
			get
			{
				return this.GetTable<Fin_POItemView>();
			}
		}
		
		public System.Data.Linq.Table<Fin_Expense> Fin_Expenses
		{
			get
			{
				return this.GetTable<Fin_Expense>();
			}
		}
		
		public System.Data.Linq.Table<Fin_ExpenseView> Fin_ExpenseViews
		{
			get
			{
				return this.GetTable<Fin_ExpenseView>();
			}
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.Monthly_Cash_Flow")]
		public ISingleResult<Monthly_Cash_FlowResult> Monthly_Cash_Flow([global::System.Data.Linq.Mapping.ParameterAttribute(Name="StartDate", DbType="Date")] System.Nullable<System.DateTime> startDate, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="EndDate", DbType="Date")] System.Nullable<System.DateTime> endDate)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodBase.GetCurrentMethod())), startDate, endDate);
			return ((ISingleResult<Monthly_Cash_FlowResult>)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.Monthly_Cash_Flow_detail")]
		public ISingleResult<Monthly_Cash_Flow_detailResult> Monthly_Cash_Flow_detail([global::System.Data.Linq.Mapping.ParameterAttribute(Name="StartDate", DbType="Date")] System.Nullable<System.DateTime> startDate, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="EndDate", DbType="Date")] System.Nullable<System.DateTime> endDate, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Type", DbType="NVarChar(50)")] string type)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodBase.GetCurrentMethod())), startDate, endDate, type);
			return ((ISingleResult<Monthly_Cash_Flow_detailResult>)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.Monthly_session_income")]
		public ISingleResult<Monthly_session_incomeResult> Monthly_session_income([global::System.Data.Linq.Mapping.ParameterAttribute(Name="StartDate", DbType="Date")] System.Nullable<System.DateTime> startDate, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="EndDate", DbType="Date")] System.Nullable<System.DateTime> endDate)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodBase.GetCurrentMethod())), startDate, endDate);
			return ((ISingleResult<Monthly_session_incomeResult>)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.Monthly_session_expense")]
		public ISingleResult<Monthly_session_expenseResult> Monthly_session_expense([global::System.Data.Linq.Mapping.ParameterAttribute(Name="StartDate", DbType="Date")] System.Nullable<System.DateTime> startDate, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="EndDate", DbType="Date")] System.Nullable<System.DateTime> endDate)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodBase.GetCurrentMethod())), startDate, endDate);
			return ((ISingleResult<Monthly_session_expenseResult>)(result.ReturnValue));
		}
	}
}
