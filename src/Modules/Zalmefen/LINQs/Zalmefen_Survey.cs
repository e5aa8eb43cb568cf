/*
 * Maps the survey table and its view for LINQ to SQL. A survey is one question with an Option
 * field and four option texts, A to D. The view adds nothing and drops the audit fields.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.Zalmefen.LINQs
{
    [Table(Name = "dbo.Zalmefen_Survey")]
    public partial class Zalmefen_Survey
    {
        [Column(IsPrimaryKey = true)] public string SurveyID { get; set; }
        [Column] public string Question { get; set; }
        /// <summary>
        /// Column gives no Name, so this property binds to a column called Option. The property and
        /// the column must be renamed together.
        /// </summary>
        [Column] public string Option { get; set; }
        [Column] public string OptionA { get; set; }
        [Column] public string OptionB { get; set; }
        [Column] public string OptionC { get; set; }
        [Column] public string OptionD { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string LastAction { get; set; }
    }

    [Table(Name = "dbo.Zalmefen_SurveyView")]
    public partial class Zalmefen_SurveyView
    {
        [Column] public string SurveyID { get; set; }
        [Column] public string Question { get; set; }
        [Column] public string Option { get; set; }
        [Column] public string OptionA { get; set; }
        [Column] public string OptionB { get; set; }
        [Column] public string OptionC { get; set; }
        [Column] public string OptionD { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public bool? Active { get; set; }
    }
}
