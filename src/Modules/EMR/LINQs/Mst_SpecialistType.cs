/*
 * Maps dbo.Mst_SpecialistType for LINQ to SQL with SpecialistTypeID as the key for tracking and
 * writes.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.Mst_SpecialistType")]
    public partial class Mst_SpecialistType
    {
        [Column(IsPrimaryKey = true)] public string SpecialistTypeID { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string LastAction { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string SpecialistTypeName { get; set; }
        [Column] public string SpecialistTypeNo { get; set; }
        /// <summary>
        /// isDoctor and isNurse are separate nullable flags, and the type does not stop both being
        /// true or both being null.
        /// </summary>
        [Column] public bool? isDoctor { get; set; }
        [Column] public bool? isNurse { get; set; }
    }
}
