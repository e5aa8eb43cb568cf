/*
 * Reads dbo.EMR_ItemPriceView rows: the price columns plus item name, item number, unit label and
 * creator code. No inserts or updates go through it.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_ItemPriceView")]
    public partial class EMR_ItemPriceView
    {
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedByCode { get; set; }
        [Column] public string ItemID { get; set; }
        [Column] public string ItemName { get; set; }
        [Column] public string ItemNo { get; set; }
        /// <summary>
        /// Holds the EMR_ItemPrice key by name. To change a price, edit the EMR_ItemPrice row that
        /// has this key.
        /// </summary>
        [Column] public string ItemPriceID { get; set; }
        [Column] public decimal? Price { get; set; }
        [Column] public string UnitID { get; set; }
        [Column] public string UomLabel { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
    }
}
