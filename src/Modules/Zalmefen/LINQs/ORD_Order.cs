/*
 * Maps order headers and their view for LINQ to SQL. An order points at a customer through
 * CustomerID and at an invoice through InvoiceID, and its lines live in ORD_OrderItem under the
 * same OrderID. ORD_Order takes writes, and ORD_OrderView adds the customer's names for reads.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.Zalmefen.LINQs
{
    [Table(Name = "dbo.ORD_Order")]
    public partial class ORD_Order
    {
        [Column(IsPrimaryKey = true)] public string OrderID { get; set; }
        [Column] public string OrderNo { get; set; }
        /// <summary>
        /// OrderOn is a plain DateTime, so a new order that is never given OrderOn is written as
        /// DateTime.MinValue rather than NULL.
        /// </summary>
        [Column] public DateTime OrderOn { get; set; }
        [Column] public string CustomerID { get; set; }
        [Column] public string OrdeStatus { get; set; }
        /// <summary>
        /// OrderAmount is a non-nullable decimal, so a NULL in the database makes loading throw,
        /// and if it is left unset on insert it writes 0.
        /// </summary>
        [Column] public decimal OrderAmount { get; set; }
        [Column] public string OrderNote { get; set; }
        [Column] public string InvoiceID { get; set; }
        [Column] public DateTime? LastUploadedOn { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string LastAction { get; set; }
    }

    [Table(Name = "dbo.ORD_OrderView")]
    public partial class ORD_OrderView
    {
        [Column] public string OrderID { get; set; }
        [Column] public string OrderNo { get; set; }
        [Column] public DateTime OrderOn { get; set; }
        [Column] public string CustomerID { get; set; }
        [Column] public string CustomerName { get; set; }
        [Column] public string CustomerNameEnglish { get; set; }
        [Column] public string OrdeStatus { get; set; }
        [Column] public decimal OrderAmount { get; set; }
        [Column] public string OrderNote { get; set; }
        [Column] public string InvoiceID { get; set; }
        [Column] public bool? Active { get; set; }
    }
}
