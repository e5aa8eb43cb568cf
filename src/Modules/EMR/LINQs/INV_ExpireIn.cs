/*
 * Maps each row of dbo.INV_ExpireIn to an updatable LINQ to SQL entity keyed by ItemExpireID. Each
 * row records a quantity with an expire date against StockInItemID, StockflowID and NewItemID.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.INV_ExpireIn")]
    public partial class INV_ExpireIn
    {
        /// <summary>
        /// Not database-generated, so set it before insert.
        /// </summary>
        [Column(IsPrimaryKey = true)] public string ItemExpireID { get; set; }
        /// <summary>
        /// Nullable, so a row may carry a quantity with no expire date.
        /// </summary>
        [Column] public DateTime? ExpireDate { get; set; }
        [Column] public string NewItemID { get; set; }
        [Column] public decimal? Qty { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public string StockInItemID { get; set; }
        [Column] public string StockflowID { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string LastAction { get; set; }
    }
}
