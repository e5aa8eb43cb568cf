/*
 * Reads the active "Brand" order items for one order, or for every order when the id is "All", and
 * returns them as a JSON array string, newest first. The query runs once at ToList, then each row
 * is copied field by field into a JObject, so the JSON holds only the properties assigned in the
 * loop.
 */
using Newtonsoft.Json.Linq;
using BRARETRO.Modules.EMR.LINQs;
using System.Collections.Generic;
using System.Linq;

namespace BRARETRO.Modules.EMR.Controllers {
    public partial class Controller_OrderItem {
        /// <summary>
        /// Only order_id shapes the result; passing "All" drops the order filter.
        /// </summary>
        public static string GetPrescriptionOrderItemDataJSONbyOrder(string order_id, string RequestID) {
            LINQ_BillingDataContext linq = new LINQ_BillingDataContext();

            // The "All" test compares the argument, not a column, so it selects every order before
            // any row is checked. Sorting by CreatedOn descending puts the most recently created
            // item first, and the result keeps that order.
            List<EMR_OrderItemView> prescriptionItems = linq.EMR_OrderItemViews
                        .Where(c => c.Active == true
                            && (order_id == "All" || c.OrderID == order_id)
                            && c.ItemType == "Brand")
                        .OrderByDescending(c => c.CreatedOn)
                    .Select(c => new EMR_OrderItemView {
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

            // Being dynamic lets each row be added to the array with plain member syntax.
            dynamic data = new JArray();

            foreach (var row in prescriptionItems) {
                // Assigning a member on a dynamic JObject adds a property of that name, so the
                // JSON keys match these member names exactly, including their casing
                // (itemGroupType, isReferOutside).
                dynamic obj = new JObject();
                obj.ItemID = row.ItemID;
                obj.ItemName = row.ItemName;
                obj.ItemNo = row.ItemNo;
                obj.OrderID = row.OrderID;
                obj.OrderItemID = row.OrderItemID;

                obj.UnitID = row.UnitID;
                obj.ItemUOMID = row.ItemUOMID;
                obj.UomLabel = row.UomLabel;

                obj.Price = row.Price;
                obj.Qty = row.Qty;
                obj.CreatedByCode = row.CreatedByCode;

                obj.Cost = row.Cost;
                obj.Discount = row.Discount;
                obj.DiscountPercentage = row.DiscountPercentage;
                obj.DiscountValue = row.DiscountValue;
                obj.Remarks = row.Remarks;
                obj.TotalCost = row.TotalCost;
                obj.AddedBy = row.AddedBy;
                obj.AddedOn = row.AddedOn;
                obj.AddedType = row.AddedType;
                obj.AddedByCode = row.AddedByCode;

                obj.itemGroupType = row.itemGroupType;
                obj.IsOuterMedicine = row.IsOuterMedicine;
                
                obj.IsNotUsedDosage = row.IsNotUsedDosage;

                obj.isReferOutside = row.isReferOutside;
                obj.StationName = row.StationName;

                obj.ItemType = row.ItemType;

                data.Add(obj);
            }
            // JToken.ToString gives indented JSON; when no rows match, the result is an empty
            // array, "[]".
            string json = data.ToString();

            return json;
        }

    }
}
