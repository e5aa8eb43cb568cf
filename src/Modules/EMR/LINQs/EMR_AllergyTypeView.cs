/*
 * Read-only mapping of dbo.EMR_AllergyTypeView: type fields with their group id plus
 * CreatedByCode. With no primary key member, it can only be queried.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_AllergyTypeView")]
    public partial class EMR_AllergyTypeView
    {
        [Column] public bool? Active { get; set; }
        [Column] public string AllergyTypeGroupID { get; set; }
        [Column] public string AllergyTypeID { get; set; }
        [Column] public string AllergyTypeName { get; set; }
        [Column] public string CreatedByCode { get; set; }
        [Column] public string Description { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
    }
}
