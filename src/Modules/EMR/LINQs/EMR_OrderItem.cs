/*
 * Maps rows of table dbo.EMR_OrderItem for LINQ to SQL, one property per same-named column, keyed
 * by OrderItemID. Pricing, dosage and referral fields are stored side by side as plain columns.
 * The class does no arithmetic, so any relation between Price, Qty, Discount and TotalCost is kept
 * by the code that sets them before the DataContext submits.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_OrderItem")]
    public partial class EMR_OrderItem
    {
        /// <summary>
        /// Primary key with no IsDbGenerated flag, so LINQ to SQL inserts the value supplied; it
        /// must be unique and assigned before insert.
        /// </summary>
        [Column(IsPrimaryKey = true)] public string OrderItemID { get; set; }
        [Column] public string OrderID { get; set; }
        [Column] public string ItemID { get; set; }
        [Column] public string UnitID { get; set; }
        [Column] public decimal? Price { get; set; }
        [Column] public int? Qty { get; set; }
        [Column] public decimal? Cost { get; set; }
        [Column] public decimal? Discount { get; set; }
        [Column] public bool? DiscountPercentage { get; set; }
        [Column] public decimal? DiscountValue { get; set; }
        [Column] public string Remarks { get; set; }
        [Column] public decimal? TotalCost { get; set; }
        [Column] public string AddedBy { get; set; }
        [Column] public DateTime? AddedOn { get; set; }
        [Column] public string AddedType { get; set; }
        [Column] public bool? IsOuterMedicine { get; set; }
        [Column] public bool? IsFromMR { get; set; }
        [Column] public string DosageID { get; set; }
        [Column] public string DosageTime { get; set; }
        [Column] public string DosageAmount { get; set; }
        [Column] public string DosageInstruction { get; set; }
        [Column] public decimal? DosageDays { get; set; }
        /// <summary>
        /// Like the other nullable flags here, this can hold null as a third state besides true and
        /// false.
        /// </summary>
        [Column] public bool? isReferOutside { get; set; }
        [Column] public string ReFerClinicID { get; set; }
        [Column] public bool? isCreateInvoiceOnRefer { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string LastAction { get; set; }
    }
}
