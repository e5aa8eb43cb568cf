/*
 * Maps rows of dbo.EMR_OrderCapitationItemView for LINQ to SQL, adding item name, number, price,
 * unit, dosage and order fields to the order capitation item columns. No property is marked as
 * primary key, so LINQ to SQL gives its rows no identity and treats them as read-only: they can be
 * queried but not inserted, updated or deleted through this class.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_OrderCapitationItemView")]
    public partial class EMR_OrderCapitationItemView
    {
        [Column] public string OrderCapitationItemID { get; set; }
        [Column] public string OrderID { get; set; }
        [Column] public string CapitationItemID { get; set; }
        [Column] public int? Qty { get; set; }
        [Column] public string DosageID { get; set; }
        [Column] public string DosageTime { get; set; }
        [Column] public string DosageAmount { get; set; }
        [Column] public string DosageInstruction { get; set; }
        [Column] public decimal? DosageDays { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string CapitationItemName { get; set; }
        [Column] public string CapitationItemNo { get; set; }
        [Column] public decimal? CapitationItemPrice { get; set; }
        [Column] public string CapitationItemUnit { get; set; }
        [Column] public string DosageCode { get; set; }
        [Column] public string DosageName { get; set; }
        [Column] public string PatientID { get; set; }
        [Column] public string OrderNo { get; set; }
        [Column] public DateTime? StartOn { get; set; }
        [Column] public string ReferenceType { get; set; }
        [Column] public string ReferenceID { get; set; }
        /// <summary>
        /// Read as the view returns it; this class computes nothing from Qty or
        /// CapitationItemPrice.
        /// </summary>
        [Column] public decimal? TotalCost { get; set; }
        [Column] public string CreatedByCode { get; set; }
    }
}
