/*
 * Maps dbo.Mst_ItemGroup for LINQ to SQL, keyed on ItemGroupID, which the DataContext uses for
 * identity tracking and to target updates and deletes. Nullable types let NULL columns come back
 * as null. The Master namespace declares another Mst_ItemGroup over the same table name with a
 * different column set.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.Mst_ItemGroup")]
    public partial class Mst_ItemGroup
    {
        [Column] public bool? Active { get; set; }
        [Column] public string ItemGroupName { get; set; }
        [Column(IsPrimaryKey = true)] public string ItemGroupID { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public bool? IsParent { get; set; }
        [Column] public string ItemGroupCode { get; set; }
        [Column] public string LastAction { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string ParentID { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public int? Seq { get; set; }
        [Column] public string StockType { get; set; }
        [Column] public string itemGroupType { get; set; }
    }
}
