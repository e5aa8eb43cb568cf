/*
 * Maps sale totals for LINQ to SQL, one row per WaySaleID, the same ID that ORD_SaleInvoice rows
 * carry. Its non-nullable decimals throw when loaded from a NULL column.
 */
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.Zalmefen.LINQs
{
    [Table(Name = "dbo.ORD_Sale")]
    public partial class ORD_Sale
    {
        [Column(IsPrimaryKey = true)] public string WaySaleID { get; set; }
        [Column] public decimal TotalIn { get; set; }
        [Column] public decimal TotalOut { get; set; }
        [Column] public decimal TotalCredit { get; set; }
        [Column] public decimal Balance { get; set; }
        [Column] public bool? Active { get; set; }
    }
}
