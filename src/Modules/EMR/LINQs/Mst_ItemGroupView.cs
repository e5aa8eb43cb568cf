/*
 * Read shape for dbo.Mst_ItemGroupView. It has no primary key, so LINQ to SQL can query it but not
 * write through it.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.Mst_ItemGroupView")]
    public partial class Mst_ItemGroupView
    {
        [Column] public bool? Active { get; set; }
        [Column] public string ItemGroupID { get; set; }
        [Column] public string ItemGroupName { get; set; }
        [Column] public string CreatedByCode { get; set; }
        /// <summary>
        /// Non-nullable, so a NULL CreatedOn in the view makes LINQ to SQL throw while loading that
        /// row, unlike the nullable CreatedOn on Mst_ItemGroup.
        /// </summary>
        [Column] public DateTime CreatedOn { get; set; }
        [Column] public string ImageID { get; set; }
        [Column] public bool? IsParent { get; set; }
        [Column] public string ItemGroupCode { get; set; }
        [Column] public string ParentTypeName { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public int? Seq { get; set; }
        [Column] public string StockType { get; set; }
        [Column] public string itemGroupType { get; set; }
    }
}
