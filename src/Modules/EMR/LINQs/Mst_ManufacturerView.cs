/*
 * Read shape for dbo.Mst_ManufacturerView: the manufacturer columns without the audit fields, with
 * CreatedByCode in place of CreatedBy. No primary key is marked, so LINQ to SQL allows queries on
 * it but no inserts, updates or deletes.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.Mst_ManufacturerView")]
    public partial class Mst_ManufacturerView
    {
        [Column] public bool? Active { get; set; }
        [Column] public string ContactInfo { get; set; }
        [Column] public string ContactPerson { get; set; }
        [Column] public string CreatedByCode { get; set; }
        [Column] public string Description { get; set; }
        [Column] public string Email { get; set; }
        [Column] public string Source { get; set; }
        [Column] public DateTime? StartDate { get; set; }
        [Column] public string SupplierCode { get; set; }
        [Column] public string SupplierID { get; set; }
        [Column] public string SupplierName { get; set; }
    }
}
