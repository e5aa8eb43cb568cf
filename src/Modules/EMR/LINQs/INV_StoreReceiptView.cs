/*
 * Read-only LINQ to SQL mapping of dbo.INV_StoreReceiptView, with receipt number, date, status,
 * remark, person and location names, and SRRefNo and SRRefType; it has no primary key, so there
 * are no inserts, updates or deletes through it.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.INV_StoreReceiptView")]
    public partial class INV_StoreReceiptView
    {
        [Column] public string LocationName { get; set; }
        [Column] public string ReceiptID { get; set; }
        [Column] public string ReceiptNo { get; set; }
        [Column] public DateTime? ReceiptOn { get; set; }
        [Column] public string ReceiptPersonName { get; set; }
        [Column] public string ReceiptStatus { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public string SRRefNo { get; set; }
        [Column] public string SRRefType { get; set; }
        [Column] public bool? Active { get; set; }
    }
}
