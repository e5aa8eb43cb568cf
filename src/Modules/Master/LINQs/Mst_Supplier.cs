/*
 * Maps the Mst_Supplier table and the Mst_SupplierView view for LINQ to SQL, binding each property
 * to the column of the same name. Suppliers are inserted and updated through the table class,
 * which is keyed on SupplierID and carries CreatedBy/On, ModifiedBy/On and LastAction. The view
 * holds the same business columns without audit fields or a key, so it serves reads only.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.Master.LINQS
{
    [Table(Name = "dbo.Mst_Supplier")]
    public partial class Mst_Supplier
    {
        /// <summary>
        /// The identity member: changes to a supplier are matched to its row by SupplierID on
        /// SubmitChanges.
        /// </summary>
        [Column(IsPrimaryKey = true)] public string SupplierID { get; set; }
        [Column] public string SupplierCode { get; set; }
        [Column] public string SupplierName { get; set; }
        [Column] public string Email { get; set; }
        [Column] public string ContactInfo { get; set; }
        [Column] public string ContactPerson { get; set; }
        [Column] public string Source { get; set; }
        /// <summary>
        /// StartDate is nullable, so a supplier with no start date reads back as null rather than
        /// DateTime.MinValue.
        /// </summary>
        [Column] public DateTime? StartDate { get; set; }
        [Column] public string Description { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string LastAction { get; set; }
    }

    [Table(Name = "dbo.Mst_SupplierView")]
    public partial class Mst_SupplierView
    {
        [Column] public string SupplierID { get; set; }
        [Column] public string SupplierCode { get; set; }
        [Column] public string SupplierName { get; set; }
        [Column] public string Email { get; set; }
        [Column] public string ContactInfo { get; set; }
        [Column] public string ContactPerson { get; set; }
        [Column] public string Source { get; set; }
        [Column] public DateTime? StartDate { get; set; }
        [Column] public string Description { get; set; }
        [Column] public bool? Active { get; set; }
    }
}
