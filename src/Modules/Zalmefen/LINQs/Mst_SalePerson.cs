/*
 * Maps sale person records and their view for LINQ to SQL. Mst_SalePerson is keyed by SalePersonID
 * and is the class a DataContext can write. Mst_SalePersonView has no key, so its rows are
 * read-only, and of the audit fields it exposes only CreatedOn.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.Zalmefen.LINQs
{
    [Table(Name = "dbo.Mst_SalePerson")]
    public partial class Mst_SalePerson
    {
        [Column(IsPrimaryKey = true)] public string SalePersonID { get; set; }
        [Column] public string SalePersonCode { get; set; }
        [Column] public string SalePersonName { get; set; }
        [Column] public string Designation { get; set; }
        [Column] public string Email { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string LastAction { get; set; }
    }

    [Table(Name = "dbo.Mst_SalePersonView")]
    public partial class Mst_SalePersonView
    {
        [Column] public string SalePersonID { get; set; }
        [Column] public string SalePersonCode { get; set; }
        [Column] public string SalePersonName { get; set; }
        [Column] public string Designation { get; set; }
        [Column] public string Email { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public bool? Active { get; set; }
        /// <summary>
        /// CreatedOn is nullable, so the view loads rows whose CreatedOn is NULL without error.
        /// </summary>
        [Column] public DateTime? CreatedOn { get; set; }
    }
}
