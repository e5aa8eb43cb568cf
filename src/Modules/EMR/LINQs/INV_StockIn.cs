/*
 * Maps dbo.INV_StockIn to an editable LINQ to SQL entity keyed by StockInID, with supplier,
 * location, invoice, reference and status values plus audit columns.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.INV_StockIn")]
    public partial class INV_StockIn
    {
        [Column(IsPrimaryKey = true)] public string StockInID { get; set; }
        [Column] public string CountryID { get; set; }
        [Column] public string InvoiceNo { get; set; }
        [Column] public string LocationID { get; set; }
        [Column] public string RefNo { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public DateTime? StockInDate { get; set; }
        [Column] public string StockInNo { get; set; }
        [Column] public string StockInStatus { get; set; }
        /// <summary>
        /// StockInSupplierID and SupplierID are separate columns and neither carries an association
        /// attribute, so any supplier lookup is a join written in the query.
        /// </summary>
        [Column] public string StockInSupplierID { get; set; }
        [Column] public string SupplierID { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string LastAction { get; set; }
    }
}
