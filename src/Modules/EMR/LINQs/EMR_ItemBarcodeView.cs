/*
 * Reads dbo.EMR_ItemBarcodeView rows, adding item name, item number, unit label and creator code
 * to the barcode data. With no key, the rows are read-only to LINQ to SQL.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_ItemBarcodeView")]
    public partial class EMR_ItemBarcodeView
    {
        [Column] public bool? Active { get; set; }
        [Column] public string BarcodeNo { get; set; }
        [Column] public string CreatedByCode { get; set; }
        [Column] public string ItemBarcodeID { get; set; }
        [Column] public string ItemID { get; set; }
        [Column] public string ItemName { get; set; }
        [Column] public string ItemNo { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public string Status { get; set; }
        /// <summary>
        /// UOMID is kept next to UomLabel, so a query can still filter on the ID.
        /// </summary>
        [Column] public string UOMID { get; set; }
        [Column] public string UomLabel { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
    }
}
