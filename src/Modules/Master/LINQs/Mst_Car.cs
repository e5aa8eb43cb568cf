/*
 * Maps dbo.Mst_Car, keyed on CarID, and dbo.Mst_CarView, which repeats every column except the
 * audit fields and has no primary key. Each car row stores the driver, salesman, helper and
 * vehicle as code and name pairs directly in its own columns.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.Master.LINQS
{
    [Table(Name = "dbo.Mst_Car")]
    public partial class Mst_Car
    {
        [Column(IsPrimaryKey = true)] public string CarID { get; set; }
        [Column] public string CarNo { get; set; }
        [Column] public string CarCode { get; set; }
        /// <summary>
        /// Code and name are separate columns, so setting DriverCode leaves DriverName unchanged.
        /// The same holds for the salesman, helper and vehicle pairs.
        /// </summary>
        [Column] public string DriverCode { get; set; }
        [Column] public string DriverName { get; set; }
        [Column] public string SaleManCode { get; set; }
        [Column] public string SaleManName { get; set; }
        [Column] public string HelperCode { get; set; }
        [Column] public string HelperName { get; set; }
        [Column] public string VehicleCode { get; set; }
        [Column] public string VehicleName { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string LastAction { get; set; }
    }

    [Table(Name = "dbo.Mst_CarView")]
    public partial class Mst_CarView
    {
        /// <summary>
        /// Not marked as key, so LINQ to SQL refuses writes on Mst_CarView.
        /// </summary>
        [Column] public string CarID { get; set; }
        [Column] public string CarNo { get; set; }
        [Column] public string CarCode { get; set; }
        [Column] public string DriverCode { get; set; }
        [Column] public string DriverName { get; set; }
        [Column] public string SaleManCode { get; set; }
        [Column] public string SaleManName { get; set; }
        [Column] public string HelperCode { get; set; }
        [Column] public string HelperName { get; set; }
        [Column] public string VehicleCode { get; set; }
        [Column] public string VehicleName { get; set; }
        [Column] public bool? Active { get; set; }
    }
}
