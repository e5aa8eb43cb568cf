/*
 * Maps rows of dbo.EMR_ItemBarcode for LINQ to SQL, each pairing a BarcodeNo with an ItemID and a
 * UOMID under the key ItemBarcodeID.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_ItemBarcode")]
    public partial class EMR_ItemBarcode
    {
        [Column] public bool? Active { get; set; }
        /// <summary>
        /// Nothing in this mapping makes the barcode unique. The key is ItemBarcodeID, so a
        /// duplicate BarcodeNo is rejected only if the database itself forbids it.
        /// </summary>
        [Column] public string BarcodeNo { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column(IsPrimaryKey = true)] public string ItemBarcodeID { get; set; }
        [Column] public string ItemID { get; set; }
        [Column] public string LastAction { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public string Status { get; set; }
        [Column] public string UOMID { get; set; }
    }
}
