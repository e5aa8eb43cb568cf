/*
 * Reads dbo.EMR_LabClaimItemView rows: the item columns plus invoice number and date, claim
 * number, visit number and patient fields. Keyless, so read-only.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_LabClaimItemView")]
    public partial class EMR_LabClaimItemView
    {
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedByCode { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public DateTime? InvoiceDate { get; set; }
        [Column] public string InvoiceID { get; set; }
        [Column] public string InvoiceNo { get; set; }
        [Column] public string LabClaimID { get; set; }
        /// <summary>
        /// Not a key here, so each query returns new objects even for rows already read in the same
        /// context.
        /// </summary>
        [Column] public string LabClaimItemID { get; set; }
        [Column] public string LabClaimNo { get; set; }
        [Column] public string PatientName { get; set; }
        [Column] public string PatientNo { get; set; }
        [Column] public string PerSSINo { get; set; }
        [Column] public decimal? TotalCost { get; set; }
        [Column] public string VisitNo { get; set; }
    }
}
