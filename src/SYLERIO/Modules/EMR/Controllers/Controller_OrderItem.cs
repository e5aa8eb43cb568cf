/*
 * Returns a JSON array string describing the active items of one order. It looks up the order's
 * visit in the billing context, uses that visit number to read the clinic type name from the EMR
 * context, and uses the clinic type to decide which item types are returned. Matching rows are
 * projected into EMR_OrderItemView objects, newest first. Each object is then copied field by
 * field into a JObject and collected into a JArray, which is serialized. No state is kept between
 * calls, because each call opens its own data contexts.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using BRARETRO.Modules.EMR.LINQs;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_OrderItem
    {

        /// <summary>
        /// Builds its result in three steps: two lookups that resolve the clinic type, one filtered
        /// item query, and a JSON copy loop. The string "All" in order_id drops the order filter
        /// from the item query, but the visit lookup still matches it literally against OrderID.
        /// </summary>
        public static string GetAllOrderItemDataJSONbyOrder(string order_id, string RequestID)
        {
            // Two contexts are needed because order and order item views are queried through the
            // billing context, while the visit view is queried through the EMR context.
            LINQ_BillingDataContext billingContext = new LINQ_BillingDataContext();
            LINQ_EMRDataContext emrContext = new LINQ_EMRDataContext();

            // This empty list is always replaced by one of the two branches below, so it only
            // matters as a declaration.
            List<EMR_OrderItemView> listEMR_OrderItem = new List<EMR_OrderItemView>();


            // FirstOrDefault returns null when no active order row has this ID. For a duplicate
            // active order ID, it takes whichever row the database yields first.
            string visitNo = billingContext.EMR_OrderViews.Where(c => c.Active == true && c.OrderID == order_id).Select(c => c.VisitNo).FirstOrDefault();

            // The visit number from the previous step feeds this query, so the two lookups must
            // run in this order. The clinic type name must come back non-null, because Contains is
            // called on it directly below.
            string clinicTypeName = emrContext.EMR_VisitViews.Where(c => c.Active == true && c.VisitNo == visitNo).Select(c => c.ClinicTypeName).FirstOrDefault();


            // Contains is an ordinal, case-sensitive substring test. For example, a clinic named
            // "Capitation - North" matches, but "capitation" does not. A matching clinic gets
            // items of every ItemType. Any other clinic falls to the else branch, which adds
            // ItemType == "Brand" as the only extra condition. Both branches otherwise share the
            // same Active and order filters, the same newest-CreatedOn-first order, and the same
            // projection.
            if (clinicTypeName.Contains("Capitation") || clinicTypeName.Contains("Mobile Medical Unit"))
                listEMR_OrderItem = billingContext.EMR_OrderItemViews.Where(c => c.Active == true && (order_id == "All" || c.OrderID == order_id))
                                                                     .OrderByDescending(c => c.CreatedOn)
                                                                     .Select(c => new EMR_OrderItemView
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
            else
                listEMR_OrderItem = billingContext.EMR_OrderItemViews.Where(c => c.Active == true && (order_id == "All" || c.OrderID == order_id) && c.ItemType == "Brand")
                                                                     .OrderByDescending(c => c.CreatedOn)
                                                                     .Select(c => new EMR_OrderItemView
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

            // The array is typed dynamic so that members can be assigned by name on the JObjects
            // below and Add can be called without casts.
            dynamic arrayOrderItem = new JArray();
            foreach (EMR_OrderItemView c in listEMR_OrderItem)
            {

                // Each dynamic member assignment creates a JSON property whose name is exactly the
                // member name written here, including its casing. For example, itemGroupType and
                // isReferOutside keep their lower-case first letters in the output. A null source
                // value becomes a JSON null property rather than being omitted.
                dynamic orderItem = new JObject();
                orderItem.ItemID = c.ItemID;
                orderItem.ItemName = c.ItemName;
                orderItem.ItemNo = c.ItemNo;
                orderItem.OrderID = c.OrderID;
                orderItem.OrderItemID = c.OrderItemID;
                orderItem.UnitID = c.UnitID;
                orderItem.ItemUOMID = c.ItemUOMID;
                orderItem.UomLabel = c.UomLabel;
                orderItem.Price = c.Price;
                orderItem.Qty = c.Qty;
                orderItem.CreatedByCode = c.CreatedByCode;
                orderItem.Cost = c.Cost;
                orderItem.Discount = c.Discount;
                orderItem.DiscountPercentage = c.DiscountPercentage;
                orderItem.DiscountValue = c.DiscountValue;
                orderItem.Remarks = c.Remarks;
                orderItem.TotalCost = c.TotalCost;
                orderItem.AddedBy = c.AddedBy;
                orderItem.AddedOn = c.AddedOn;
                orderItem.AddedType = c.AddedType;
                orderItem.AddedByCode = c.AddedByCode;
                orderItem.itemGroupType = c.itemGroupType;
                orderItem.IsOuterMedicine = c.IsOuterMedicine;
                // IsNotUsedDosage is read from the view object that the projection built, which
                // does not assign that member, so the value written is whatever the object holds
                // without that assignment.
                orderItem.IsNotUsedDosage = c.IsNotUsedDosage;
                orderItem.isReferOutside = c.isReferOutside;
                orderItem.StationName = c.StationName;
                orderItem.ItemType = c.ItemType;

                // Items are appended in list order, so the array keeps the newest-CreatedOn-first
                // order from the query.
                arrayOrderItem.Add(orderItem);
            }

            // JToken.ToString() with no arguments produces indented JSON. When no items matched,
            // the result is an empty array, "[]".
            string result = arrayOrderItem.ToString();

            return result;
        }
    }
}
