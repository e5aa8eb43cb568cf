/*
 * Read-only mapping of dbo.EMR_Capitation_OG_OPDItemView: each item with its invoice's number and
 * date, the patient's name, number and PerSSINo, the service and procedure types and the cost. No
 * member is a primary key, so the context cannot insert, update or delete through it.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_Capitation_OG_OPDItemView")]
    public partial class EMR_Capitation_OG_OPDItemView
    {
        [Column] public bool? Active { get; set; }
        [Column] public string CapOGOPDID { get; set; }
        [Column] public string CapOGOPDItemID { get; set; }
        [Column] public string CreatedByCode { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public DateTime? InvoiceDate { get; set; }
        [Column] public string InvoiceNo { get; set; }
        [Column] public string PatientName { get; set; }
        [Column] public string PatientNo { get; set; }
        [Column] public string PerSSINo { get; set; }
        [Column] public string ProcedureType { get; set; }
        [Column] public string ServiceType { get; set; }
        [Column] public decimal? TotalCost { get; set; }
    }
}
