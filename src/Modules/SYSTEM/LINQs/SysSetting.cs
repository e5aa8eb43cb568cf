/*
 * Maps the SysSetting table for LINQ to SQL, keyed on SettingID. It holds a close date, software
 * name and decimal version, update path, backup settings, and warning and actual figures for row
 * count and database size. It also holds on/off flags. With no view class, reads and writes both
 * go through this type.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.SYSTEM.LINQS
{
    [Table(Name = "dbo.SysSetting")]
    public partial class SysSetting
    {
        [Column(IsPrimaryKey = true)] public string SettingID { get; set; }
        [Column] public DateTime? CloseDate { get; set; }
        [Column] public string SoftwareName { get; set; }
        [Column] public decimal? Version { get; set; }
        [Column] public string UpdatePath { get; set; }
        [Column] public string DBBackupLocation { get; set; }
        [Column] public string DBBackupDatabaseName { get; set; }
        [Column] public string DBBackupConnectionString { get; set; }
        /// <summary>
        /// Warning and actual figures are all decimal?. A lifted comparison such as ActualDBSize
        /// &gt; WarningDBSize is false when either side is null.
        /// </summary>
        [Column] public decimal? WarningRowCount { get; set; }
        [Column] public decimal? WarningDBSize { get; set; }
        [Column] public decimal? ActualRowCount { get; set; }
        [Column] public decimal? ActualDBSize { get; set; }
        [Column] public bool? ForceUpdate { get; set; }
        [Column] public bool? EnableUpdate { get; set; }
        [Column] public bool? IsDBSizeLimit { get; set; }
        [Column] public bool? IsRowSizeLimit { get; set; }
        [Column] public bool? IsCloseDateLimit { get; set; }
        [Column] public bool? UseCloudService { get; set; }
        [Column] public bool? ExcelUpload24HourFormat { get; set; }
    }
}
