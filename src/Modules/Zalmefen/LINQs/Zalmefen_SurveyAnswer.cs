/*
 * Maps survey answers for LINQ to SQL. Each answer row points at a survey through SurveyID and
 * stores the mobile ID, the customer name and phone, and one answer for each option A to D. The
 * view adds the survey's Question text and keeps CreatedOn.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.Zalmefen.LINQs
{
    [Table(Name = "dbo.Zalmefen_SurveyAnswer")]
    public partial class Zalmefen_SurveyAnswer
    {
        [Column(IsPrimaryKey = true)] public string AnswerID { get; set; }
        /// <summary>
        /// SurveyID is a plain string column with no Association attribute, so LINQ to SQL sees no
        /// link to Zalmefen_Survey and any join must be written in the query.
        /// </summary>
        [Column] public string SurveyID { get; set; }
        [Column] public string MobileID { get; set; }
        [Column] public string CustomerName { get; set; }
        [Column] public string CustomerPhone { get; set; }
        [Column] public string AnswerA { get; set; }
        [Column] public string AnswerB { get; set; }
        [Column] public string AnswerC { get; set; }
        [Column] public string AnswerD { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string LastAction { get; set; }
    }

    [Table(Name = "dbo.Zalmefen_SurveyAnswerView")]
    public partial class Zalmefen_SurveyAnswerView
    {
        /// <summary>
        /// No key is declared, so LINQ to SQL treats this view class as read-only.
        /// </summary>
        [Column] public string AnswerID { get; set; }
        [Column] public string SurveyID { get; set; }
        [Column] public string Question { get; set; }
        [Column] public string MobileID { get; set; }
        [Column] public string CustomerName { get; set; }
        [Column] public string CustomerPhone { get; set; }
        [Column] public string AnswerA { get; set; }
        [Column] public string AnswerB { get; set; }
        [Column] public string AnswerC { get; set; }
        [Column] public string AnswerD { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
    }
}
