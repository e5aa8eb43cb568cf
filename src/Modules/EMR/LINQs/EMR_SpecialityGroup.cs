/*
 * Maps dbo.EMR_SpecialityGroup, keyed by SpecialityGroupID, with a name, description, status and
 * ShowSeq value.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_SpecialityGroup")]
    public partial class EMR_SpecialityGroup
    {
        [Column(IsPrimaryKey = true)] public string SpecialityGroupID { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string Description { get; set; }
        [Column] public string LastAction { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        /// <summary>
        /// ShowSeq is a nullable decimal, so an ascending order by it in SQL Server puts NULL rows
        /// first.
        /// </summary>
        [Column] public decimal? ShowSeq { get; set; }
        [Column] public string SpecialityGroupName { get; set; }
        [Column] public string Status { get; set; }
    }
}
