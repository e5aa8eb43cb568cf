/*
 * Read-only LINQ to SQL mapping of dbo.INV_StockExceptionItemView, with the item columns of
 * INV_StockExceptionItem plus name, number and label text. With no primary key, rows can be
 * queried but not changed through SubmitChanges.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.INV_StockExceptionItemView")]
    public partial class INV_StockExceptionItemView
    {
        /// <summary>
        /// These are strings here as well, so values read from this mapping need parsing before any
        /// sum.
        /// </summary>
        [Column] public string Cost { get; set; }
        [Column] public string GenericID { get; set; }
        [Column] public string GenericName { get; set; }
        [Column] public string ItemID { get; set; }
        [Column] public string ItemName { get; set; }
        [Column] public string ItemNo { get; set; }
        [Column] public string ItemUOMID { get; set; }
        [Column] public string Price { get; set; }
        [Column] public string QTY { get; set; }
        [Column] public string StockExceptionID { get; set; }
        [Column] public string StockExceptionItemID { get; set; }
        [Column] public string UomLabel { get; set; }
        [Column] public bool? Active { get; set; }
    }
}
