/*
 * Reads dbo.EMR_ItemUOMView rows: the unit columns with item name, item number and creator code,
 * but no CreatedOn. With no key, LINQ to SQL only queries them.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_ItemUOMView")]
    public partial class EMR_ItemUOMView
    {
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedByCode { get; set; }
        [Column] public string ItemID { get; set; }
        [Column] public string ItemName { get; set; }
        [Column] public string ItemNo { get; set; }
        [Column] public string ItemUOMID { get; set; }
        [Column] public decimal? ShowSeq { get; set; }
        [Column] public string Status { get; set; }
        [Column] public string UomLabel { get; set; }
    }
}
