/*
 * Maps the news table and its read-only view for LINQ to SQL, and LINQ_PortalDataContext exposes
 * both. Only the table class has a key, so news is written through POR_New and listed through
 * POR_NewsView, which adds NewsGroupName.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.Single_Portal.LINQs
{
    [Table(Name = "dbo.POR_News")]
    public partial class POR_New
    {
        [Column(IsPrimaryKey = true)] public string NewsID { get; set; }
        [Column] public string NewsNo { get; set; }
        /// <summary>
        /// The group is referenced by ID only, and the group's name is read from POR_NewsView.
        /// </summary>
        [Column] public string NewsGroupID { get; set; }
        [Column] public string Title { get; set; }
        /// <summary>
        /// Unlike the other dates, this one is non-nullable, so every news row needs a PublishOn
        /// value. A new object left unset carries DateTime.MinValue.
        /// </summary>
        [Column] public DateTime PublishOn { get; set; }
        [Column] public string Tags { get; set; }
        [Column] public string CoverPhotoURL { get; set; }
        [Column] public string Status { get; set; }
        [Column] public string Body { get; set; }
        [Column] public string AuthorInfo { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string LastAction { get; set; }
    }

    [Table(Name = "dbo.POR_NewsView")]
    public partial class POR_NewsView
    {
        [Column] public string NewsID { get; set; }
        [Column] public string NewsNo { get; set; }
        [Column] public string NewsGroupID { get; set; }
        [Column] public string NewsGroupName { get; set; }
        [Column] public string Title { get; set; }
        /// <summary>
        /// This has the same non-nullable type as on the table, so every row read through the view
        /// must have PublishOn set.
        /// </summary>
        [Column] public DateTime PublishOn { get; set; }
        [Column] public string Tags { get; set; }
        [Column] public string CoverPhotoURL { get; set; }
        [Column] public string Status { get; set; }
        [Column] public string Body { get; set; }
        [Column] public string AuthorInfo { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public bool? Active { get; set; }
    }
}
