/*
 * Maps dbo.Mst_ItemGroup, keyed on ItemGroupID, and the key-less dbo.Mst_ItemGroupView for
 * queries. The EMR namespace has its own Mst_ItemGroup and Mst_ItemGroupView over the same table
 * and view names with different members, such as Seq there against ItemGroupSeq here. The two sets
 * of types are therefore not interchangeable.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.Master.LINQS
{
    [Table(Name = "dbo.Mst_ItemGroup")]
    public partial class Mst_ItemGroup
    {
        [Column(IsPrimaryKey = true)] public string ItemGroupID { get; set; }
        [Column] public string ItemGroupCode { get; set; }
        [Column] public string ItemGroupName { get; set; }
        /// <summary>
        /// Nullable ordering value, so a null sorts before any number in an in-memory OrderBy.
        /// </summary>
        [Column] public int? ItemGroupSeq { get; set; }
        [Column] public string Note { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string LastAction { get; set; }
    }

    [Table(Name = "dbo.Mst_ItemGroupView")]
    public partial class Mst_ItemGroupView
    {
        [Column] public string ItemGroupID { get; set; }
        [Column] public string ItemGroupCode { get; set; }
        [Column] public string ItemGroupName { get; set; }
        [Column] public int? ItemGroupSeq { get; set; }
        [Column] public string Note { get; set; }
        [Column] public bool? Active { get; set; }
    }
}
