/*
 * Maps each row of dbo.INV_MRItem to an updatable LINQ to SQL entity keyed by MRItemID and tied to
 * its INV_MR header only by the MRID string.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.INV_MRItem")]
    public partial class INV_MRItem
    {
        [Column(IsPrimaryKey = true)] public string MRItemID { get; set; }
        [Column] public string GenericID { get; set; }
        [Column] public decimal? IssueQty { get; set; }
        [Column] public string ItemID { get; set; }
        [Column] public string MRID { get; set; }
        /// <summary>
        /// The request, issue and remaining quantities are separate nullable columns. Nothing in
        /// this class derives one from another, and a NULL stays null rather than becoming zero.
        /// </summary>
        [Column] public decimal? QTYBeforeApprove { get; set; }
        [Column] public decimal? RemainQty { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public decimal? RequestQty { get; set; }
        [Column] public decimal? TotalRemainQty { get; set; }
        [Column] public string UnitID { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string LastAction { get; set; }
    }
}
