/*
 * Read-only LINQ to SQL mapping of dbo.Mst_ClinicTypeView, carrying the Mst_ClinicType columns
 * with CreatedByCode and CreatedOn in place of the audit set. It declares no primary key, so rows
 * can be queried but not submitted as changes.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.Mst_ClinicTypeView")]
    public partial class Mst_ClinicTypeView
    {
        [Column] public string ClinicTypeID { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string ClinicTypeName { get; set; }
        [Column] public string ClinicTypeNo { get; set; }
        [Column] public decimal? ConsultationFee { get; set; }
        [Column] public string CreatedByCode { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public bool? IsSSBclinic { get; set; }
        [Column] public decimal? OGOPDFee { get; set; }
        [Column] public int? SeqNo { get; set; }
    }
}
