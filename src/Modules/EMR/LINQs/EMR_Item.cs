/*
 * Maps rows of dbo.EMR_Item for LINQ to SQL, keyed by ItemID. String IDs refer to clinic, clinic
 * type, country, generic, group, inventory unit and a primary item, alongside stock and price
 * settings and audit columns.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_Item")]
    public partial class EMR_Item
    {
        [Column] public bool? Active { get; set; }
        [Column] public string AlertNote { get; set; }
        [Column] public string ClinicID { get; set; }
        [Column] public string ClinicTypeID { get; set; }
        [Column] public string ClinicTypeName { get; set; }
        [Column] public string CountryID { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public decimal? DefaultItemPrice { get; set; }
        [Column] public string GenericID { get; set; }
        [Column] public string InventUOMID { get; set; }
        [Column] public bool? IsNeedExpire { get; set; }
        [Column] public bool? IsNotUsedDosage { get; set; }
        [Column] public bool? IsStockCheck { get; set; }
        [Column] public string ItemCode { get; set; }
        [Column] public string ItemGroupID { get; set; }
        /// <summary>
        /// The caller assigns this key before insert, not the database. Several other classes in
        /// this module carry a column with the same name.
        /// </summary>
        [Column(IsPrimaryKey = true)] public string ItemID { get; set; }
        [Column] public string ItemName { get; set; }
        [Column] public string ItemNo { get; set; }
        [Column] public string ItemType { get; set; }
        [Column] public string LastAction { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string PrimaryItemID { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public string ShortCode { get; set; }
        /// <summary>
        /// This is a string, so ordering by it is textual: "10" sorts before "9".
        /// EMR_ItemUOM.ShowSeq is decimal? and sorts numerically.
        /// </summary>
        [Column] public string ShowSeq { get; set; }
        [Column] public string Status { get; set; }
        [Column] public decimal? WarningLevelQuantity { get; set; }
    }
}
