/*
 * Read-only LINQ to SQL mapping of dbo.INV_StoreIssueView, with issue number, date, status and
 * remark, the issuing person, location and station names, and MR references; having no primary
 * key, it cannot be changed through SubmitChanges.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.INV_StoreIssueView")]
    public partial class INV_StoreIssueView
    {
        [Column] public string IssueID { get; set; }
        [Column] public string IssueNo { get; set; }
        [Column] public DateTime? IssueOn { get; set; }
        [Column] public string IssuePersonName { get; set; }
        [Column] public string IssueStatus { get; set; }
        [Column] public string LocationName { get; set; }
        [Column] public string MRID { get; set; }
        [Column] public string MRNo { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public string StationName { get; set; }
        [Column] public bool? Active { get; set; }
    }
}
