/*
 * Maps rows of dbo.EMR_FeeForService_OPDItem, keyed by FeeForServiceItemID. Its columns match
 * those of EMR_FeeForService_OG_OPDItem and EMR_FeeForServiceItemDrugClaim, and FeeForServiceID
 * and InvoiceID are plain values with no association declared.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_FeeForService_OPDItem")]
    public partial class EMR_FeeForService_OPDItem
    {
        [Column(IsPrimaryKey = true)] public string FeeForServiceItemID { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string FeeForServiceID { get; set; }
        [Column] public string InvoiceID { get; set; }
        [Column] public string LastAction { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public decimal? TotalCost { get; set; }
    }
}
