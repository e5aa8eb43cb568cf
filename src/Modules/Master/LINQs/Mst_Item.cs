/*
 * Maps dbo.Mst_Item, keyed on ItemID, and the key-less, query-only dbo.Mst_ItemView, which adds
 * ItemGroupName and drops the audit columns. ItemGroupID has the same name as the key of
 * Mst_ItemGroup in this namespace, so the two can be joined on it.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.Master.LINQS
{
    [Table(Name = "dbo.Mst_Item")]
    public partial class Mst_Item
    {
        [Column(IsPrimaryKey = true)] public string ItemID { get; set; }
        [Column] public string ItemName { get; set; }
        [Column] public string ItemGroupID { get; set; }
        [Column] public string ItemNameSearchCode { get; set; }
        [Column] public int? Unit { get; set; }
        /// <summary>
        /// Price and Unit are nullable, so C# arithmetic on them is lifted: a Price of 2.50 times a
        /// null Unit gives null, not 0.
        /// </summary>
        [Column] public decimal? Price { get; set; }
        /// <summary>
        /// Nullable, so when ordering in memory with OrderBy, a null Seq sorts before any number.
        /// </summary>
        [Column] public int? Seq { get; set; }
        [Column] public string Note { get; set; }
        [Column] public string JointItemKey { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string LastAction { get; set; }
    }

    [Table(Name = "dbo.Mst_ItemView")]
    public partial class Mst_ItemView
    {
        [Column] public string ItemID { get; set; }
        [Column] public string ItemName { get; set; }
        [Column] public string ItemGroupID { get; set; }
        [Column] public string ItemGroupName { get; set; }
        [Column] public string ItemNameSearchCode { get; set; }
        [Column] public int? Unit { get; set; }
        [Column] public decimal? Price { get; set; }
        [Column] public int? Seq { get; set; }
        [Column] public string Note { get; set; }
        [Column] public string JointItemKey { get; set; }
        [Column] public bool? Active { get; set; }
    }
}
