/*
 * Maps the Mst_ItemUnit table and the Mst_ItemUnitView view onto classes for LINQ to SQL. Each
 * property is bound by [Column] to the column of the same name. The table class is keyed on
 * ItemUnitID and carries the audit columns, so it can be inserted, updated and deleted. The view
 * class has no key and adds ItemName, so LINQ to SQL can only query it.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.Master.LINQS
{
    [Table(Name = "dbo.Mst_ItemUnit")]
    public partial class Mst_ItemUnit
    {
        /// <summary>
        /// LINQ to SQL tracks rows by this value. Two loads of the same ItemUnitID in one context
        /// return the same object.
        /// </summary>
        [Column(IsPrimaryKey = true)] public string ItemUnitID { get; set; }
        [Column] public string ItemID { get; set; }
        [Column] public string UnitCode { get; set; }
        [Column] public string UnitDescription { get; set; }
        /// <summary>
        /// UnitQty and Price are decimal?, so lifted arithmetic gives null when either is NULL. For
        /// example, 3m * null is null, not 0.
        /// </summary>
        [Column] public decimal? UnitQty { get; set; }
        [Column] public decimal? Price { get; set; }
        [Column] public bool? DefaultUnit { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string LastAction { get; set; }
    }

    [Table(Name = "dbo.Mst_ItemUnitView")]
    public partial class Mst_ItemUnitView
    {
        [Column] public string ItemUnitID { get; set; }
        [Column] public string ItemID { get; set; }
        [Column] public string ItemName { get; set; }
        [Column] public string UnitCode { get; set; }
        [Column] public string UnitDescription { get; set; }
        [Column] public decimal? UnitQty { get; set; }
        [Column] public decimal? Price { get; set; }
        [Column] public bool? DefaultUnit { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public bool? Active { get; set; }
    }
}
