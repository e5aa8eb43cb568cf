/*
 * Query-only mapping of dbo.EMR_FeeForServiceDrugClaimItemView with no primary key member. Rows
 * expose FeeForServiceID next to patient and invoice columns, so the items sharing one claim ID
 * are read by filtering on it.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_FeeForServiceDrugClaimItemView")]
    public partial class EMR_FeeForServiceDrugClaimItemView
    {
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedByCode { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string FeeForServiceID { get; set; }
        [Column] public string FeeForServiceItemID { get; set; }
        [Column] public DateTime? InvoiceDate { get; set; }
        [Column] public string InvoiceNo { get; set; }
        [Column] public string PatientName { get; set; }
        [Column] public string PatientNo { get; set; }
        [Column] public string PerSSINo { get; set; }
        [Column] public decimal? TotalCost { get; set; }
    }
}
