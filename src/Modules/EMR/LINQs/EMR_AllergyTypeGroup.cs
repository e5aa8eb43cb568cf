/*
 * Maps dbo.EMR_AllergyTypeGroup, keyed by AllergyTypeGroupID. It is the level above
 * EMR_AllergyType and holds a name, description, Active flag and audit stamps.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_AllergyTypeGroup")]
    public partial class EMR_AllergyTypeGroup
    {
        [Column] public bool? Active { get; set; }
        [Column(IsPrimaryKey = true)] public string AllergyTypeGroupID { get; set; }
        [Column] public string AllergyTypeGroupName { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string Description { get; set; }
        [Column] public string LastAction { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
    }
}
