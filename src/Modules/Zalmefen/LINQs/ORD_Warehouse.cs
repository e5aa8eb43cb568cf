/*
 * Maps warehouse records and their view for LINQ to SQL. ORD_Warehouse is keyed by WarehouseID and
 * takes inserts, updates and deletes. ORD_WarehouseView exposes the name, address and Active flag
 * without a key, so it serves reads only.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.Zalmefen.LINQs
{
    [Table(Name = "dbo.ORD_Warehouse")]
    public partial class ORD_Warehouse
    {
        [Column(IsPrimaryKey = true)] public string WarehouseID { get; set; }
        [Column] public string WarehouseName { get; set; }
        [Column] public string WarehouseAddress { get; set; }
        /// <summary>
        /// Active is nullable, so Active == true in a query leaves out rows holding NULL.
        /// </summary>
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string LastAction { get; set; }
    }

    [Table(Name = "dbo.ORD_WarehouseView")]
    public partial class ORD_WarehouseView
    {
        [Column] public string WarehouseID { get; set; }
        [Column] public string WarehouseName { get; set; }
        [Column] public string WarehouseAddress { get; set; }
        [Column] public bool? Active { get; set; }
    }
}
