/*
 * Read-only LINQ to SQL mapping of dbo.INV_MRItemView. It joins each MR line with its header
 * number, date, type and station, and with the item, generic and unit names. No primary key is
 * mapped, so these objects are neither identity-tracked nor writable, and edits go through
 * INV_MRItem.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.INV_MRItemView")]
    public partial class INV_MRItemView
    {
        [Column] public string CreatedByCode { get; set; }
        [Column] public string GenericID { get; set; }
        [Column] public string GenericName { get; set; }
        [Column] public decimal? IssueQty { get; set; }
        [Column] public string ItemID { get; set; }
        [Column] public string ItemName { get; set; }
        [Column] public string ItemNo { get; set; }
        [Column] public DateTime? MRDate { get; set; }
        [Column] public string MRID { get; set; }
        /// <summary>
        /// Carries the INV_MRItem key, so a row picked here can be loaded for editing by MRItemID.
        /// </summary>
        [Column] public string MRItemID { get; set; }
        [Column] public string MRNo { get; set; }
        [Column] public string MRType { get; set; }
        [Column] public decimal? QTYBeforeApprove { get; set; }
        [Column] public decimal? RemainQty { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public decimal? RequestQty { get; set; }
        [Column] public string StationID { get; set; }
        [Column] public string StationName { get; set; }
        [Column] public decimal? TotalRemainQty { get; set; }
        [Column] public string UnitID { get; set; }
        [Column] public string UomLabel { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
    }
}
