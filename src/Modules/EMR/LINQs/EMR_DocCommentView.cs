/*
 * Query-only mapping of dbo.EMR_DocCommentView with no primary key marked. Its text property uses
 * the same Commnet spelling as EMR_DocComment, and that name has to match the column.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_DocCommentView")]
    public partial class EMR_DocCommentView
    {
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string VisitID { get; set; }
        [Column] public string CommentID { get; set; }
        [Column] public DateTime? CommentOn { get; set; }
        [Column] public string Commnet { get; set; }
        [Column] public string VisitNo { get; set; }
        [Column] public string CreatedByCode { get; set; }
    }
}
