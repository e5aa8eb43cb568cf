/*
 * Maps the news table and the news view to classes for LINQ to SQL, with each property bound to
 * the column of the same name. Zalmefen_New carries the editable record and its audit fields.
 * Zalmefen_NewsView is a read shape that adds CategoryName and leaves out the audit fields.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.Zalmefen.LINQs
{
    [Table(Name = "dbo.Zalmefen_News")]
    public partial class Zalmefen_New
    {
        /// <summary>
        /// LINQ to SQL tracks and updates rows by this key. The view class below declares no key,
        /// so a DataContext can query it but cannot insert, update or delete through it.
        /// </summary>
        [Column(IsPrimaryKey = true)] public string NewsID { get; set; }
        [Column] public string Source { get; set; }
        [Column] public string Title { get; set; }
        [Column] public string Title_Uni { get; set; }
        [Column] public string CategoryID { get; set; }
        [Column] public string Description { get; set; }
        [Column] public string Description_Uni { get; set; }
        [Column] public string CoverPhoto { get; set; }
        /// <summary>
        /// Notifications is a non-nullable bool, so LINQ to SQL throws when it reads a row whose
        /// column holds NULL. Active beside it is nullable and accepts NULL.
        /// </summary>
        [Column] public bool Notifications { get; set; }
        [Column] public DateTime? PostDateTime { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string LastAction { get; set; }
    }

    [Table(Name = "dbo.Zalmefen_NewsView")]
    public partial class Zalmefen_NewsView
    {
        [Column] public string NewsID { get; set; }
        [Column] public string Source { get; set; }
        [Column] public string Title { get; set; }
        [Column] public string Title_Uni { get; set; }
        [Column] public string CategoryID { get; set; }
        [Column] public string CategoryName { get; set; }
        [Column] public string Description { get; set; }
        [Column] public string Description_Uni { get; set; }
        [Column] public string CoverPhoto { get; set; }
        [Column] public bool Notifications { get; set; }
        [Column] public DateTime? PostDateTime { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public bool? Active { get; set; }
    }
}
