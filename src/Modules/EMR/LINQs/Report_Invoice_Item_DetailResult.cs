/*
 * Row shape for an invoice item detail result. It has no Table attribute, so LINQ to SQL does not
 * bind it to a table and fills it from a query or procedure result by matching column names.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    public partial class Report_Invoice_Item_DetailResult
    {
        [Column] public string InvoiceID { get; set; }
        [Column] public string InvoiceItemID { get; set; }
        [Column] public string PatientName { get; set; }
        [Column] public string PatientNo { get; set; }
        [Column] public string PerSSINo { get; set; }
        [Column] public string InvoiceNo { get; set; }
        [Column] public DateTime? InvoiceDate { get; set; }
        [Column] public string ItemName { get; set; }
        [Column] public string UomLabel { get; set; }
        [Column] public string VisitNo { get; set; }
        [Column] public int? Qty { get; set; }
        [Column] public string LocationName { get; set; }
        [Column] public string StationName { get; set; }
        [Column] public DateTime? VisitOn { get; set; }
        /// <summary>
        /// Nullable, so Enumerable.Sum over TotalCost skips null rows: rows of 10, null and 5 total
        /// 15.
        /// </summary>
        [Column] public decimal? TotalCost { get; set; }
    }
}
