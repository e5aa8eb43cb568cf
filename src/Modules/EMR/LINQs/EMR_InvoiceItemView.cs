using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_InvoiceItemView")]
    public partial class EMR_InvoiceItemView
    {
        [Column] public string InvoiceItemID { get; set; }
        [Column] public string InvoiceID { get; set; }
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
        [Column] public bool? IsOuterService { get; set; }
        [Column] public string OuterServiceClinic { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string CreatedByCode { get; set; }
        [Column] public string AddedByCode { get; set; }
        [Column] public string ItemName { get; set; }
        [Column] public string ItemNo { get; set; }
        [Column] public string ItemType { get; set; }
        [Column] public string itemGroupType { get; set; }
        [Column] public string ItemUOMID { get; set; }
        [Column] public string UomLabel { get; set; }
        [Column] public string VisitID { get; set; }
        [Column] public bool? IsStockCheck { get; set; }
    }
}
