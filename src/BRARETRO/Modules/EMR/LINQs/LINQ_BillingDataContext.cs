/*
 * A LINQ to SQL data context for the database mapped as "EMR_SS_SSB". It exposes typed tables for
 * payments, orders, order items, capitation items, invoices, invoice items and their view types,
 * plus one stored-procedure call. A caller builds it either from the configured connection string
 * or from a connection it supplies, queries the table properties, and calls SubmitChanges to write
 * tracked edits. Report_Invoice_Item_Detail sends its five arguments to
 * dbo.Report_Invoice_Item_Detail, and the framework reads the Function and Parameter attributes on
 * that method to build the call.
 */
using System.Configuration;
using System.Data.Linq;
using System.Reflection;
using Linq = System.Data.Linq;

namespace BRARETRO.Modules.EMR.LINQs
{
    [global::System.Data.Linq.Mapping.DatabaseAttribute(Name = "EMR_SS_SSB")]
    public class LINQ_BillingDataContext : Linq.DataContext
    {
        /// <summary>
        /// Shared by every instance built with the first two constructors. AttributeMappingSource
        /// builds the table and column mapping from attributes on the entity classes, so the
        /// mapping is built once rather than once per context.
        /// </summary>
        private static Linq.Mapping.MappingSource mappingSource = new Linq.Mapping.AttributeMappingSource();

        /// <summary>
        /// Reads the "EMR_SS_SingleConnectionString" entry from the config file. If that entry is
        /// absent, the indexer returns null and reading ConnectionString throws a
        /// NullReferenceException before the base constructor runs.
        /// </summary>
        public LINQ_BillingDataContext() : base(ConfigurationManager.ConnectionStrings["EMR_SS_SingleConnectionString"].ConnectionString, mappingSource)
        {
        }

        /// <summary>
        /// Runs on a connection the caller already holds while still using the shared attribute
        /// mapping.
        /// </summary>
        public LINQ_BillingDataContext(System.Data.IDbConnection connection) : base(connection, mappingSource)
        {
        }

        /// <summary>
        /// The mappingSource parameter hides the static field, so a caller can supply a different
        /// mapping, such as an XmlMappingSource, for this instance alone.
        /// </summary>
        public LINQ_BillingDataContext(string connection, Linq.Mapping.MappingSource mappingSource) : base(connection, mappingSource)
        {
        }

        public LINQ_BillingDataContext(System.Data.IDbConnection connection, Linq.Mapping.MappingSource mappingSource) : base(connection, mappingSource)
        {
        }

        /// <summary>
        /// GetTable returns a Table&lt;T&gt; bound to this context. Queries built on it become SQL
        /// and run only when they are enumerated, so no database call happens when the property is
        /// read.
        /// </summary>
        public Linq.Table<EMR_PaymentView> EMR_PaymentViews
        {
            get
            {
                return this.GetTable<EMR_PaymentView>();
            }
        }
        public Linq.Table<EMR_Payment> EMR_Payments
        {
            get
            {
                return this.GetTable<EMR_Payment>();
            }
        }
        public Linq.Table<EMR_Order> EMR_Orders
        {
            get
            {
                return this.GetTable<EMR_Order>();
            }
        }
        public Linq.Table<EMR_OrderForAllDataView> EMR_OrderForAllDataViews
        {
            get
            {
                return this.GetTable<EMR_OrderForAllDataView>();
            }
        }
        public Linq.Table<EMR_OrderItem> EMR_OrderItems
        {
            get
            {
                return this.GetTable<EMR_OrderItem>();
            }
        }

        public Linq.Table<EMR_OrderView> EMR_OrderViews
        {
            get
            {
                return this.GetTable<EMR_OrderView>();
            }
        }

        public Linq.Table<EMR_OrderCapitationItem> EMR_OrderCapitationItems
        {
            get
            {
                return this.GetTable<EMR_OrderCapitationItem>();
            }
        }

        public Linq.Table<EMR_OrderCapitationItemView> EMR_OrderCapitationItemViews
        {
            get
            {
                return this.GetTable<EMR_OrderCapitationItemView>();
            }
        }

        public Linq.Table<EMR_Invoice> EMR_Invoices
        {
            get
            {
                return this.GetTable<EMR_Invoice>();
            }
        }

        public Linq.Table<EMR_InvoiceView> EMR_InvoiceViews
        {
            get
            {
                return this.GetTable<EMR_InvoiceView>();
            }
        }

        public Linq.Table<EMR_OrderItemView> EMR_OrderItemViews
        {
            get
            {
                return this.GetTable<EMR_OrderItemView>();
            }
        }
        public Linq.Table<EMR_InvoiceItem> EMR_InvoiceItems
        {
            get
            {
                return this.GetTable<EMR_InvoiceItem>();
            }
        }

        public Linq.Table<EMR_InvoiceItemView> EMR_InvoiceItemViews
        {
            get
            {
                return this.GetTable<EMR_InvoiceItemView>();
            }
        }

        /// <summary>
        /// The Function attribute ties this method to the stored procedure. A DbType of "Date" is
        /// the SQL date type, which holds no time of day, so the time part of fromDate and toDate
        /// is not sent.
        /// </summary>
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name = "dbo.Report_Invoice_Item_Detail")]
        public ISingleResult<Report_Invoice_Item_DetailResult> Report_Invoice_Item_Detail([global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Date")] System.Nullable<System.DateTime> fromDate, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Date")] System.Nullable<System.DateTime> toDate, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "NVarChar(50)")] string search_period, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "NVarChar(50)")] string station_id, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "NVarChar(50)")] string userId)
        {
            // GetCurrentMethod hands this method's own MethodInfo to ExecuteMethodCall, which
            // matches the argument values to the declared parameters by position. The values must
            // stay in the declared order, and a null fromDate or toDate is sent as SQL NULL.
            IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), fromDate, toDate, search_period, station_id, userId);
            // The procedure's rows come back as an ISingleResult, which can be enumerated only
            // once. A caller that needs the rows twice must copy them first, for example with
            // ToList.
            return ((ISingleResult<Report_Invoice_Item_DetailResult>)(result.ReturnValue));
        }
    }
}
