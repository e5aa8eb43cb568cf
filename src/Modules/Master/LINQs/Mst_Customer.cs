/*
 * Maps dbo.Mst_Customer, keyed on CustomerID, for LINQ to SQL reads and writes, and
 * dbo.Mst_CustomerView for queries only, since the view type has no key. The view adds
 * TownshipName beside TownshipID and has no Password or audit members, so rows read through it
 * never carry those columns.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.Master.LINQS
{
    [Table(Name = "dbo.Mst_Customer")]
    public partial class Mst_Customer
    {
        [Column(IsPrimaryKey = true)] public string CustomerID { get; set; }
        [Column] public string CustomerCode { get; set; }
        [Column] public string CustomerName { get; set; }
        /// <summary>
        /// Stored beside CustomerName as a second name column, and neither is filled from the other
        /// in this type.
        /// </summary>
        [Column] public string CustomerNameEnglish { get; set; }
        [Column] public string TownshipID { get; set; }
        [Column] public string Phone { get; set; }
        [Column] public string Email { get; set; }
        [Column] public string Address { get; set; }
        [Column] public string Description { get; set; }
        [Column] public string Note { get; set; }
        /// <summary>
        /// Mapped like any other string column, so the assigned value is written to the column as
        /// it is on SubmitChanges.
        /// </summary>
        [Column] public string Password { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string LastAction { get; set; }
    }

    [Table(Name = "dbo.Mst_CustomerView")]
    public partial class Mst_CustomerView
    {
        [Column] public string CustomerID { get; set; }
        [Column] public string CustomerCode { get; set; }
        [Column] public string CustomerName { get; set; }
        [Column] public string CustomerNameEnglish { get; set; }
        [Column] public string TownshipID { get; set; }
        [Column] public string TownshipName { get; set; }
        [Column] public string Phone { get; set; }
        [Column] public string Email { get; set; }
        [Column] public string Address { get; set; }
        [Column] public string Description { get; set; }
        [Column] public string Note { get; set; }
        [Column] public bool? Active { get; set; }
    }
}
