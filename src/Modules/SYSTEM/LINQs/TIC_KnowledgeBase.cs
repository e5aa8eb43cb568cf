/*
 * Maps the knowledge-base group and knowledge-base entry tables, each with a read-only view, for
 * LINQ to SQL. Entries refer to their group through KnowledgeGroupID. The entry view adds
 * GroupName, PreparedByName and ApprovedByName beside the raw IDs, so lists can show names without
 * a join in code. Only the two table classes declare a primary key, so only they can be inserted,
 * updated or deleted through a DataContext.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.SYSTEM.LINQS
{
    [Table(Name = "dbo.TIC_KnowledgeBaseGroup")]
    public partial class TIC_KnowledgeBaseGroup
    {
        /// <summary>
        /// This primary key is what LINQ to SQL uses to identify tracked instances, so two loads of
        /// the same ID from one context give back the same object.
        /// </summary>
        [Column(IsPrimaryKey = true)] public string KnowledgeGroupID { get; set; }
        [Column] public string GroupName { get; set; }
        [Column] public string GroupCode { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string LastAction { get; set; }
    }

    [Table(Name = "dbo.TIC_KnowledgeBaseGroupView")]
    public partial class TIC_KnowledgeBaseGroupView
    {
        [Column] public string KnowledgeGroupID { get; set; }
        [Column] public string GroupName { get; set; }
        [Column] public string GroupCode { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public bool? Active { get; set; }
    }

    [Table(Name = "dbo.TIC_KnowledgeBase")]
    public partial class TIC_KnowledgeBase
    {
        [Column(IsPrimaryKey = true)] public string KnowledgeID { get; set; }
        [Column] public string KnowledgeNo { get; set; }
        /// <summary>
        /// Holds the KnowledgeGroupID of a TIC_KnowledgeBaseGroup row. No association is declared,
        /// so the link is followed only by an explicit join or through the view.
        /// </summary>
        [Column] public string KnowledgeGroupID { get; set; }
        [Column] public string Title { get; set; }
        [Column] public string Status { get; set; }
        [Column] public string Information { get; set; }
        [Column] public string PreparedBy { get; set; }
        [Column] public DateTime? PreparedOn { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public string ApprovedBy { get; set; }
        [Column] public DateTime? ApprovedOn { get; set; }
        [Column] public string SearchKeywords { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string LastAction { get; set; }
    }

    [Table(Name = "dbo.TIC_KnowledgeBaseView")]
    public partial class TIC_KnowledgeBaseView
    {
        [Column] public string KnowledgeID { get; set; }
        [Column] public string KnowledgeNo { get; set; }
        [Column] public string KnowledgeGroupID { get; set; }
        [Column] public string GroupName { get; set; }
        [Column] public string Title { get; set; }
        [Column] public string Status { get; set; }
        [Column] public string Information { get; set; }
        [Column] public string PreparedBy { get; set; }
        /// <summary>
        /// Exists only on the view. TIC_KnowledgeBase has PreparedBy and ApprovedBy but no name
        /// columns.
        /// </summary>
        [Column] public string PreparedByName { get; set; }
        [Column] public DateTime? PreparedOn { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public string ApprovedBy { get; set; }
        [Column] public string ApprovedByName { get; set; }
        [Column] public DateTime? ApprovedOn { get; set; }
        [Column] public string SearchKeywords { get; set; }
        /// <summary>
        /// The view carries CreatedOn but none of the other audit columns the table has.
        /// </summary>
        [Column] public bool? Active { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
    }
}
