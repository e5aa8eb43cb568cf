/*
 * Maps the question table and its view for LINQ to SQL. Both carry a question number, text,
 * priority, a sequence value, and mandatory and important flags.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.Zalmefen.LINQs
{
    [Table(Name = "dbo.Zalmefen_Question")]
    public partial class Zalmefen_Question
    {
        [Column(IsPrimaryKey = true)] public string QuestionID { get; set; }
        [Column] public string QuestionNo { get; set; }
        [Column] public string QuestionText { get; set; }
        [Column] public string Priority { get; set; }
        /// <summary>
        /// QuestionSeq is a non-nullable decimal, not an integer. Priority is stored as a string,
        /// so any ordering by it is textual.
        /// </summary>
        [Column] public decimal QuestionSeq { get; set; }
        /// <summary>
        /// Both flags are non-nullable bools, so their columns must not be NULL on any row that is
        /// read.
        /// </summary>
        [Column] public bool IsMandatory { get; set; }
        [Column] public bool IsImportant { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string LastAction { get; set; }
    }

    [Table(Name = "dbo.Zalmefen_QuestionView")]
    public partial class Zalmefen_QuestionView
    {
        [Column] public string QuestionID { get; set; }
        [Column] public string QuestionNo { get; set; }
        [Column] public string QuestionText { get; set; }
        [Column] public string Priority { get; set; }
        [Column] public decimal QuestionSeq { get; set; }
        [Column] public bool IsMandatory { get; set; }
        [Column] public bool IsImportant { get; set; }
        [Column] public bool? Active { get; set; }
    }
}
