/*
 * Maps rows of dbo.EMR_Generic, keyed by GenericID, so a loaded row can be edited and submitted
 * through a DataContext. GenericName and Description are nullable strings with no length or
 * uniqueness stated in the mapping.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_Generic")]
    public partial class EMR_Generic
    {
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string Description { get; set; }
        [Column(IsPrimaryKey = true)] public string GenericID { get; set; }
        [Column] public string GenericName { get; set; }
        [Column] public string LastAction { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
    }
}
