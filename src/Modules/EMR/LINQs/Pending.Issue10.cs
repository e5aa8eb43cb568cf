// TEMPORARY (issue 10): placeholders for what issues 7 (EMR patients) and 8 (EMR billing)
// own, so that this branch builds before they land on main; the columns as their
// branches map them. Delete each piece when its owner lands on main.
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    // issue 8
    public partial class LINQ_BillingDataContext : DataContext
    {
        public LINQ_BillingDataContext() : base(System.Configuration.ConfigurationManager.ConnectionStrings["EMR_SS_SingleConnectionString"].ConnectionString) { }
        public Table<EMR_Invoice> EMR_Invoices { get { return GetTable<EMR_Invoice>(); } }
        public Table<EMR_InvoiceItem> EMR_InvoiceItems { get { return GetTable<EMR_InvoiceItem>(); } }
        public Table<EMR_InvoiceItemView> EMR_InvoiceItemViews { get { return GetTable<EMR_InvoiceItemView>(); } }
        public Table<EMR_OrderItem> EMR_OrderItems { get { return GetTable<EMR_OrderItem>(); } }
        public Table<EMR_OrderItemView> EMR_OrderItemViews { get { return GetTable<EMR_OrderItemView>(); } }
        public Table<EMR_OrderView> EMR_OrderViews { get { return GetTable<EMR_OrderView>(); } }
    }
    [Table(Name = "dbo.EMR_Invoice")] public partial class EMR_Invoice { [Column(IsPrimaryKey = true)] public string InvoiceID { get; set; } [Column] public string InvoiceNo { get; set; } [Column] public DateTime? InvoiceDate { get; set; } [Column] public string LocationID { get; set; } [Column] public string Status { get; set; } [Column] public bool? Active { get; set; } [Column] public decimal? Balance { get; set; } [Column] public string CreatedBy { get; set; } [Column] public DateTime? CreatedOn { get; set; } [Column] public string CurrencyExchangeID { get; set; } [Column] public decimal? DiscountPercent { get; set; } [Column] public decimal? InvoicePayment { get; set; } [Column] public string LastAction { get; set; } [Column] public string ModifiedBy { get; set; } [Column] public DateTime? ModifiedOn { get; set; } [Column] public decimal? Other1Amount { get; set; } [Column] public string Other1Remark { get; set; } [Column] public decimal? Other2Amount { get; set; } [Column] public string Other2Remark { get; set; } [Column] public string PatientID { get; set; } [Column] public string Remark { get; set; } [Column] public decimal? TotalCost { get; set; } [Column] public decimal? TotalDiscount { get; set; } [Column] public string VisitID { get; set; } }
    [Table(Name = "dbo.EMR_InvoiceItem")] public partial class EMR_InvoiceItem { [Column] public bool? Active { get; set; } [Column] public string AddedBy { get; set; } [Column] public DateTime? AddedOn { get; set; } [Column] public decimal? Cost { get; set; } [Column] public string CreatedBy { get; set; } [Column] public DateTime? CreatedOn { get; set; } [Column] public decimal? Discount { get; set; } [Column] public bool? DiscountPercentage { get; set; } [Column] public decimal? DiscountValue { get; set; } [Column] public string InvoiceID { get; set; } [Column] public string InvoiceItemID { get; set; } [Column] public string ItemID { get; set; } [Column] public string LastAction { get; set; } [Column] public string ModifiedBy { get; set; } [Column] public DateTime? ModifiedOn { get; set; } [Column] public decimal? Price { get; set; } [Column] public decimal? Qty { get; set; } [Column] public string Remarks { get; set; } [Column] public decimal? TotalCost { get; set; } [Column] public string UnitID { get; set; } }
    [Table(Name = "dbo.EMR_InvoiceItemView")] public partial class EMR_InvoiceItemView { [Column] public string InvoiceItemID { get; set; } [Column] public string InvoiceID { get; set; } [Column] public string ItemID { get; set; } [Column] public decimal? Qty { get; set; } [Column] public bool? IsOuterMedicine { get; set; } [Column] public bool? IsStockCheck { get; set; } }
    [Table(Name = "dbo.EMR_OrderItem")] public partial class EMR_OrderItem { [Column] public bool? Active { get; set; } [Column] public string AddedBy { get; set; } [Column] public DateTime? AddedOn { get; set; } [Column] public string AddedType { get; set; } [Column] public decimal? Cost { get; set; } [Column] public string CreatedBy { get; set; } [Column] public DateTime? CreatedOn { get; set; } [Column] public decimal? Discount { get; set; } [Column] public bool? DiscountPercentage { get; set; } [Column] public decimal? DiscountValue { get; set; } [Column] public string DosageAmount { get; set; } [Column] public decimal? DosageDays { get; set; } [Column] public string DosageID { get; set; } [Column] public string DosageInstruction { get; set; } [Column] public string DosageTime { get; set; } [Column] public bool? IsFromMR { get; set; } [Column] public bool? IsOuterMedicine { get; set; } [Column] public string ItemID { get; set; } [Column] public string LastAction { get; set; } [Column] public string ModifiedBy { get; set; } [Column] public DateTime? ModifiedOn { get; set; } [Column] public string OrderID { get; set; } [Column] public string OrderItemID { get; set; } [Column] public decimal? Price { get; set; } [Column] public decimal? Qty { get; set; } [Column] public string ReFerClinicID { get; set; } [Column] public string Remarks { get; set; } [Column] public decimal? TotalCost { get; set; } [Column] public string UnitID { get; set; } [Column] public bool? isCreateInvoiceOnRefer { get; set; } [Column] public bool? isReferOutside { get; set; } }
    [Table(Name = "dbo.EMR_OrderItemView")] public partial class EMR_OrderItemView { [Column] public DateTime? StartOn { get; set; } [Column] public string ReFerClinicID { get; set; } [Column] public bool? isReferOutside { get; set; } [Column] public bool? isCreateInvoiceOnRefer { get; set; } [Column] public bool? Active { get; set; } }
    [Table(Name = "dbo.EMR_OrderView")] public partial class EMR_OrderView { [Column] public string LocationID { get; set; } [Column] public string OrderStatus { get; set; } [Column] public DateTime? StartOn { get; set; } [Column] public bool? Active { get; set; } [Column] public string OrderID { get; set; } [Column] public string VisitNo { get; set; } [Column] public bool? IsRetire { get; set; } }
}
namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMR_Order
    {
        public static string SaveOrderFromVisitForm(string visit_id, string RequestID, string isleaveletter) { return "Success~"; }
    }
    public partial class ContController_EMR_Patient_ID
    {
        public static string GetPatientInfoByPatientNo(string PatientNo, string RequestID, string LocationID) { return "Success~" + PatientNo; }
    }
}
