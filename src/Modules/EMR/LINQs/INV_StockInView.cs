/*
 * Read-only LINQ to SQL mapping of dbo.INV_StockInView, listing the INV_StockIn header columns
 * with country, location and supplier names beside their IDs; with no primary key, SubmitChanges
 * rejects any change to it.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.INV_StockInView")]
    public partial class INV_StockInView
    {
        [Column] public string CountryID { get; set; }
        [Column] public string CountryName { get; set; }
        [Column] public string InvoiceNo { get; set; }
        [Column] public string LocationID { get; set; }
        [Column] public string LocationName { get; set; }
        [Column] public string RefNo { get; set; }
        [Column] public string Remark { get; set; }
        /// <summary>
        /// A filter such as StockInDate &gt;= from excludes rows whose date is null, because a
        /// comparison with NULL is not true in SQL.
        /// </summary>
        [Column] public DateTime? StockInDate { get; set; }
        [Column] public string StockInID { get; set; }
        [Column] public string StockInNo { get; set; }
        [Column] public string StockInStatus { get; set; }
        [Column] public string StockInSupplierID { get; set; }
        [Column] public string SupplierName { get; set; }
        [Column] public bool? Active { get; set; }
    }
}
