/*
 * Row shape for a result set of per-item request totals, remaining, closing and estimated
 * quantities. It has no Table attribute, so it names no table and cannot be passed to GetTable.
 * LINQ to SQL fills it from result columns matched by property name.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    public partial class INV_Stock_Request_Summary_By_ItemResult
    {
        [Column] public string ItemID { get; set; }
        [Column] public string ItemName { get; set; }
        [Column] public string ItemGroupID { get; set; }
        [Column] public string ItemGroupName { get; set; }
        [Column] public string GenericName { get; set; }
        [Column] public string ShortCode { get; set; }
        [Column] public decimal? TotalRequest { get; set; }
        [Column] public decimal? TotalRequestQty { get; set; }
        [Column] public decimal? RemainQty { get; set; }
        [Column] public decimal? Remain { get; set; }
        [Column] public decimal? Closing { get; set; }
        [Column] public decimal? EstimateRemain { get; set; }
    }
}
