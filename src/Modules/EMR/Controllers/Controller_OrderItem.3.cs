/*
 * Returns the active service and birth items of one order, or of every order, as a JSON array
 * string. The rows are read through a LINQ query over the billing data context, newest first. Each
 * row is projected into a fresh view object and then copied field by field into a JSON object.
 */
using System.Linq;
using System.Web;
using System.Web.UI;
using BRARETRO.Modules.EMR.LINQs;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_OrderItem
    {
        public static string GetServiceOrderItemDataJSONbyOrder(string order_id, string RequestID)
        {
            // A new billing data context is created on each call, so nothing is shared between
            // requests.
            LINQ_BillingDataContext dbe = new LINQ_BillingDataContext();

            // The literal "All" turns off the order filter. Any other value must equal OrderID
            // exactly, so "All" gives service and birth items across all orders, while a specific
            // ID gives only that order's items. Inactive rows and other item types are always
            // excluded. CreatedOn descending puts the newest items first, and ToList runs the
            // query once here.
            var result = dbe.EMR_OrderItemViews.Where(e => e.Active == true && (order_id == "All" || e.OrderID == order_id) && (e.ItemType == "Service" || e.ItemType == "Birth")

                ).OrderByDescending(e => e.CreatedOn).Select(c => new EMR_OrderItemView
                {
                    ItemID = c.ItemID,
                    ItemName = c.ItemName,
                    ItemNo = c.ItemNo,
                    OrderID = c.OrderID,
                    OrderItemID = c.OrderItemID,
                    UnitID = c.UnitID,
                    ItemUOMID = c.ItemUOMID,
                    UomLabel = c.UomLabel,
                    Price = c.Price,
                    Qty = c.Qty,
                    CreatedByCode = c.CreatedByCode,
                    Cost = c.Cost,
                    Discount = c.Discount,
                    DiscountPercentage = c.DiscountPercentage,
                    DiscountValue = c.DiscountValue,
                    Remarks = c.Remarks,
                    TotalCost = c.TotalCost,
                    AddedBy = c.AddedBy,
                    AddedOn = c.AddedOn,
                    AddedType = c.AddedType,
                    AddedByCode = c.AddedByCode,
                    IsFromMR = c.IsFromMR,
                    IsOuterMedicine = c.IsOuterMedicine,
                    isReferOutside = c.isReferOutside,
                    ReFerClinicID = c.ReFerClinicID,
                    StationName = c.StationName,
                    itemGroupType = c.itemGroupType,
                    ItemType = c.ItemType
                }).ToList();

            JArray arr = new JArray();
            foreach (EMR_OrderItemView model in result)
            {
                // Assigning to a dynamic JObject creates a JSON property with exactly the name
                // written. Casings such as itemGroupType and isReferOutside therefore reach the
                // client unchanged, and callers must match them. Null values become JSON nulls.
                dynamic objx = new JObject();
                objx.ItemID = model.ItemID;
                objx.ItemName = model.ItemName;
                objx.ItemNo = model.ItemNo;
                objx.OrderID = model.OrderID;
                objx.OrderItemID = model.OrderItemID;
                objx.UnitID = model.UnitID;

                objx.ItemUOMID = model.ItemUOMID;
                objx.UomLabel = model.UomLabel;

                objx.Price = model.Price;
                objx.Qty = model.Qty;
                objx.CreatedByCode = model.CreatedByCode;

                objx.Cost = model.Cost;
                objx.Discount = model.Discount;
                objx.DiscountPercentage = model.DiscountPercentage;
                objx.DiscountValue = model.DiscountValue;

                objx.Remarks = model.Remarks;
                objx.TotalCost = model.TotalCost;
                objx.AddedBy = model.AddedBy;
                objx.AddedOn = model.AddedOn;

                objx.AddedType = model.AddedType;
                objx.AddedByCode = model.AddedByCode;
                objx.itemGroupType = model.itemGroupType;
                objx.IsOuterMedicine = model.IsOuterMedicine;
                
                objx.IsNotUsedDosage = model.IsNotUsedDosage;
                objx.isReferOutside = model.isReferOutside;
                objx.StationName = model.StationName;
                objx.ItemType = model.ItemType;

                // The array keeps the query's newest-first order.
                arr.Add(objx);
            }
            
            // JToken.ToString writes indented JSON. An empty result returns "[]".
            return arr.ToString();
        }
    }
}
