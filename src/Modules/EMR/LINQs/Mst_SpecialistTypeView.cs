/*
 * Read shape for dbo.Mst_SpecialistTypeView. It has the same flags as Mst_SpecialistType and
 * CreatedByCode in place of the audit columns. With no key marked, LINQ to SQL allows only queries
 * on it.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.Mst_SpecialistTypeView")]
    public partial class Mst_SpecialistTypeView
    {
        [Column] public string SpecialistTypeID { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedByCode { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string SpecialistTypeName { get; set; }
        [Column] public string SpecialistTypeNo { get; set; }
        [Column] public bool? isDoctor { get; set; }
        [Column] public bool? isNurse { get; set; }
    }
}
