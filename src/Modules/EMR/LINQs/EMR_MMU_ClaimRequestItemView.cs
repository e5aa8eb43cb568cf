/*
 * Reads dbo.EMR_MMU_ClaimRequestItemView rows: the item columns with invoice number and date,
 * patient fields and a ConsultationFee, but no InvoiceID. Keyless, so read-only.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_MMU_ClaimRequestItemView")]
    public partial class EMR_MMU_ClaimRequestItemView
    {
        [Column] public bool? Active { get; set; }
        [Column] public decimal? ConsultationFee { get; set; }
        [Column] public string CreatedByCode { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public DateTime? InvoiceDate { get; set; }
        [Column] public string InvoiceNo { get; set; }
        [Column] public string MMU_ClaimRequestID { get; set; }
        /// <summary>
        /// The only ID for the item row here. With no InvoiceID in this view, reaching the invoice
        /// takes a join through EMR_MMU_ClaimRequestItem.
        /// </summary>
        [Column] public string MMU_ClaimRequestItemID { get; set; }
        [Column] public string PatientName { get; set; }
        [Column] public string PatientNo { get; set; }
        [Column] public string PerSSINo { get; set; }
        [Column] public decimal? TotalCost { get; set; }
    }
}
