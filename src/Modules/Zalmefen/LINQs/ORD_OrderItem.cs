/*
 * Maps order lines and their view for LINQ to SQL. Each line links to its ORD_Order header through
 * OrderID and to an item through ItemID, with no mapped associations, so loading an order's lines
 * is a query on OrderID. ORD_OrderItem takes writes, and the view adds ItemName.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.Zalmefen.LINQs
{
    [Table(Name = "dbo.ORD_OrderItem")]
    public partial class ORD_OrderItem
    {
        [Column(IsPrimaryKey = true)] public string OrderItemID { get; set; }
        [Column] public string OrderID { get; set; }
        [Column] public string ItemID { get; set; }
        /// <summary>
        /// OrderQty, OrderPrice and OrderCost are non-nullable decimals: a NULL in any of them
        /// throws on load, and unset values insert as 0.
        /// </summary>
        [Column] public decimal OrderQty { get; set; }
        [Column] public decimal OrderPrice { get; set; }
        [Column] public decimal OrderCost { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public DateTime? LastUploadedOn { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string LastAction { get; set; }
    }

    [Table(Name = "dbo.ORD_OrderItemView")]
    public partial class ORD_OrderItemView
    {
        [Column] public string OrderItemID { get; set; }
        [Column] public string OrderID { get; set; }
        [Column] public string ItemID { get; set; }
        [Column] public string ItemName { get; set; }
        [Column] public decimal OrderQty { get; set; }
        [Column] public decimal OrderPrice { get; set; }
        [Column] public decimal OrderCost { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public bool? Active { get; set; }
        /// <summary>
        /// CreatedOn is nullable here, so view rows load even where CreatedOn is NULL.
        /// </summary>
        [Column] public DateTime? CreatedOn { get; set; }
    }
}
