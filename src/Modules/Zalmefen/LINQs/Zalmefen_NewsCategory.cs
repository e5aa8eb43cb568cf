/*
 * Maps the news category table and its view for LINQ to SQL, with NewCategoryID as the table's
 * key. The view class carries the same data columns and CreatedOn, but none of the other audit
 * fields.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.Zalmefen.LINQs
{
    [Table(Name = "dbo.Zalmefen_NewsCategory")]
    public partial class Zalmefen_NewsCategory
    {
        [Column(IsPrimaryKey = true)] public string NewCategoryID { get; set; }
        [Column] public string CategoryName { get; set; }
        [Column] public string CategoryValue { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string LastAction { get; set; }
    }

    [Table(Name = "dbo.Zalmefen_NewsCategoryView")]
    public partial class Zalmefen_NewsCategoryView
    {
        /// <summary>
        /// No IsPrimaryKey is set here, so LINQ to SQL treats this class as read-only.
        /// </summary>
        [Column] public string NewCategoryID { get; set; }
        [Column] public string CategoryName { get; set; }
        [Column] public string CategoryValue { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
    }
}
