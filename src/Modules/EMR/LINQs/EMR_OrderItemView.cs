/*
 * Maps rows of dbo.EMR_OrderItemView for LINQ to SQL: the order item columns joined with item,
 * unit of measure, station, order, visit and patient fields. No member is marked as primary key,
 * so LINQ to SQL treats rows as read-only and keeps no identity for them. EMR_OrderItem maps the
 * same item columns with a key.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_OrderItemView")]
    public partial class EMR_OrderItemView
    {
        [Column] public string OrderItemID { get; set; }
        [Column] public string OrderID { get; set; }
        [Column] public string ItemID { get; set; }
        [Column] public string UnitID { get; set; }
        [Column] public decimal? Price { get; set; }
        [Column] public int? Qty { get; set; }
        [Column] public decimal? Cost { get; set; }
        [Column] public decimal? Discount { get; set; }
        [Column] public bool? DiscountPercentage { get; set; }
        [Column] public decimal? DiscountValue { get; set; }
        [Column] public string Remarks { get; set; }
        [Column] public decimal? TotalCost { get; set; }
        [Column] public string AddedBy { get; set; }
        [Column] public DateTime? AddedOn { get; set; }
        [Column] public string AddedType { get; set; }
        [Column] public bool? IsOuterMedicine { get; set; }
        [Column] public bool? IsFromMR { get; set; }
        [Column] public string DosageID { get; set; }
        [Column] public string DosageTime { get; set; }
        [Column] public string DosageAmount { get; set; }
        [Column] public string DosageInstruction { get; set; }
        [Column] public decimal? DosageDays { get; set; }
        [Column] public bool? isReferOutside { get; set; }
        [Column] public string ReFerClinicID { get; set; }
        [Column] public bool? isCreateInvoiceOnRefer { get; set; }
        [Column] public bool? Active { get; set; }
        /// <summary>
        /// Unlike the other dates here, CreatedOn is a non-nullable DateTime. Every row the view
        /// returns must carry a value in this column, or LINQ to SQL cannot materialize the row.
        /// </summary>
        [Column] public DateTime CreatedOn { get; set; }
        [Column] public string CreatedByCode { get; set; }
        [Column] public string AddedByCode { get; set; }
        [Column] public string ItemName { get; set; }
        [Column] public string ItemNo { get; set; }
        [Column] public string ItemType { get; set; }
        /// <summary>
        /// Property names double as column names, so itemGroupType and the names around it stay as
        /// spelled to keep matching the view.
        /// </summary>
        [Column] public string itemGroupType { get; set; }
        [Column] public string ItemGroupID { get; set; }
        [Column] public string ItemGroupName { get; set; }
        [Column] public bool? IsNotUsedDosage { get; set; }
        [Column] public string ItemUOMID { get; set; }
        [Column] public string UomLabel { get; set; }
        [Column] public string StationName { get; set; }
        [Column] public string OrderNo { get; set; }
        [Column] public DateTime? StartOn { get; set; }
        [Column] public string ReferenceType { get; set; }
        [Column] public string ReferenceID { get; set; }
        [Column] public string VisitNo { get; set; }
        /// <summary>
        /// PatientID and the patient name fields come from the view itself, so filtering items by
        /// patient needs no separate join in the query.
        /// </summary>
        [Column] public string PatientID { get; set; }
        [Column] public string PatientName { get; set; }
        [Column] public string PatientNo { get; set; }
        [Column] public string FirstName { get; set; }
        [Column] public string PerSSINo { get; set; }
        [Column] public string ClinicTypeName { get; set; }
        [Column] public string DosageName { get; set; }
    }
}
