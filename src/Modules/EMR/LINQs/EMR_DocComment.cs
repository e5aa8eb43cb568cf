/*
 * Maps rows of dbo.EMR_DocComment, keyed by CommentID, so a loaded row can be changed and
 * submitted through a DataContext.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_DocComment")]
    public partial class EMR_DocComment
    {
        [Column] public bool? Active { get; set; }
        /// <summary>
        /// The property binds to a column spelled Commnet, so renaming the property alone would
        /// point the mapping at a column name the table does not have.
        /// </summary>
        [Column] public string Commnet { get; set; }
        [Column(IsPrimaryKey = true)] public string CommentID { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public string LastAction { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string VisitID { get; set; }
        [Column] public DateTime? CommentOn { get; set; }
    }
}
