/*
 * Maps the Mst_Store table and the Mst_StoreView view for LINQ to SQL. The table class is keyed on
 * StoreID and holds the audit columns that are set on change. The view class repeats the data
 * columns without audit fields or a key, so it can be queried but not saved.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.Master.LINQS
{
    [Table(Name = "dbo.Mst_Store")]
    public partial class Mst_Store
    {
        [Column(IsPrimaryKey = true)] public string StoreID { get; set; }
        [Column] public string StoreCode { get; set; }
        [Column] public string StoreName { get; set; }
        /// <summary>
        /// PlaceRow and PlaceColumn are nullable decimals. Code that needs an int must handle null
        /// and convert explicitly.
        /// </summary>
        [Column] public decimal? PlaceRow { get; set; }
        [Column] public decimal? PlaceColumn { get; set; }
        [Column] public string Description { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string LastAction { get; set; }
    }

    [Table(Name = "dbo.Mst_StoreView")]
    public partial class Mst_StoreView
    {
        [Column] public string StoreID { get; set; }
        [Column] public string StoreCode { get; set; }
        [Column] public string StoreName { get; set; }
        [Column] public decimal? PlaceRow { get; set; }
        [Column] public decimal? PlaceColumn { get; set; }
        [Column] public string Description { get; set; }
        [Column] public bool? Active { get; set; }
    }
}
