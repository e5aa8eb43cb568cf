/*
 * Read-only mapping of dbo.EMR_AllergyTypeGroupView: group fields plus CreatedByCode. With no
 * primary key member, the context cannot insert, update or delete through it.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_AllergyTypeGroupView")]
    public partial class EMR_AllergyTypeGroupView
    {
        [Column] public bool? Active { get; set; }
        [Column] public string AllergyTypeGroupID { get; set; }
        [Column] public string AllergyTypeGroupName { get; set; }
        [Column] public string CreatedByCode { get; set; }
        [Column] public string Description { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
    }
}
