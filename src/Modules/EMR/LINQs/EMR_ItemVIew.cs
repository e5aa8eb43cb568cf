/*
 * Reads dbo.EMR_ItemVIew rows: the EMR_Item columns without CreatedBy, CreatedOn, ModifiedBy,
 * ModifiedOn and LastAction, plus a creator code, names for country, generic, group and station,
 * and combined unit columns. No key is declared, so the objects are read-only.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_ItemVIew")]
    public partial class EMR_ItemVIew
    {
        /// <summary>
        /// This is a non-nullable bool, unlike Active on the other classes, so a NULL from the view
        /// makes materializing the row throw.
        /// </summary>
        [Column] public bool Active { get; set; }
        [Column] public string AlertNote { get; set; }
        [Column] public string ClinicID { get; set; }
        [Column] public string ClinicTypeID { get; set; }
        [Column] public string ClinicTypeName { get; set; }
        [Column] public string CountryID { get; set; }
        [Column] public string CountryName { get; set; }
        [Column] public string CreatedByCode { get; set; }
        [Column] public decimal? DefaultItemPrice { get; set; }
        [Column] public string GenericID { get; set; }
        [Column] public string GenericName { get; set; }
        [Column] public string InventUOMID { get; set; }
        [Column] public bool? IsNeedExpire { get; set; }
        [Column] public bool? IsNotUsedDosage { get; set; }
        [Column] public bool? IsStockCheck { get; set; }
        [Column] public string ItemCode { get; set; }
        [Column] public string ItemGroupID { get; set; }
        [Column] public string ItemGroupName { get; set; }
        [Column] public string ItemID { get; set; }
        [Column] public string ItemName { get; set; }
        [Column] public string ItemNo { get; set; }
        [Column] public string ItemType { get; set; }
        [Column] public string PrimaryItemID { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public string ShortCode { get; set; }
        /// <summary>
        /// Still a string, as on EMR_Item, so sorting by it is textual.
        /// </summary>
        [Column] public string ShowSeq { get; set; }
        [Column] public string StationName { get; set; }
        [Column] public string Status { get; set; }
        /// <summary>
        /// UOMCombineIDs and UOMCombineLabels are each a single string column, not a list, so any
        /// parsing depends on the format the view produces.
        /// </summary>
        [Column] public string UOMCombineIDs { get; set; }
        [Column] public string UOMCombineLabels { get; set; }
        [Column] public string UomLabel { get; set; }
        [Column] public decimal? WarningLevelQuantity { get; set; }
        /// <summary>
        /// Lower camel case, matching the view column the property binds to by name.
        /// </summary>
        [Column] public string itemGroupType { get; set; }
    }
}
