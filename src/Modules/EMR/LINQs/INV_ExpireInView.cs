/*
 * Read-only LINQ to SQL mapping of dbo.INV_ExpireInView. It has no primary key, so these objects
 * can be queried but not changed through the DataContext.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.INV_ExpireInView")]
    public partial class INV_ExpireInView
    {
        [Column] public string CreatedByCode { get; set; }
        [Column] public DateTime? ExpireDate { get; set; }
        [Column] public string ItemExpireID { get; set; }
        /// <summary>
        /// ItemIDFromSI is a column only the view has, alongside the stored NewItemID.
        /// </summary>
        [Column] public string ItemIDFromSI { get; set; }
        [Column] public string NewItemID { get; set; }
        [Column] public decimal? Qty { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public string StockInItemID { get; set; }
        [Column] public string StockflowID { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
    }
}
