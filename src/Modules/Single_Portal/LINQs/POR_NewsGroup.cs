/*
 * Maps the news-group table and its read-only view for LINQ to SQL, and LINQ_PortalDataContext
 * exposes both. NewsGroupID keys the table class and is the value that POR_New rows refer to.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.Single_Portal.LINQs
{
    [Table(Name = "dbo.POR_NewsGroup")]
    public partial class POR_NewsGroup
    {
        [Column(IsPrimaryKey = true)] public string NewsGroupID { get; set; }
        [Column] public string NewsGroupCode { get; set; }
        [Column] public string NewsGroupName { get; set; }
        /// <summary>
        /// Seq is a non-nullable int, so each group must have a value. A new object left unset
        /// carries 0.
        /// </summary>
        [Column] public int Seq { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string LastAction { get; set; }
    }

    [Table(Name = "dbo.POR_NewsGroupView")]
    public partial class POR_NewsGroupView
    {
        [Column] public string NewsGroupID { get; set; }
        [Column] public string NewsGroupCode { get; set; }
        [Column] public string NewsGroupName { get; set; }
        [Column] public int Seq { get; set; }
        [Column] public bool? Active { get; set; }
    }
}
