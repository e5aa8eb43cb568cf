/*
 * Reads the active brand-type order items of one visit whose clinic type name contains
 * "Capitation" and returns them as a JSON array string. Rows come from the billing data context's
 * order-item view, newest first. Each row is copied into a view object, then into a JSON object
 * holding a subset of its fields, and ItemType gets a label appended.
 */
using Newtonsoft.Json.Linq;
using System.Linq;
using BRARETRO.Modules.EMR.LINQs;

namespace BRARETRO.Modules.EMR.Controllers
{
	public partial class Controller_OrderItem
    {
        #region Capitation
        /// <summary>
        /// Results are picked by visit_id alone, matched against ReferenceID.
        /// </summary>
        public static string GetCapitationItemDataJSONbyVisitID(string visit_id, string RequestID)
        {
            // A new data context is created on each call, so no query state carries over between
            // calls.
            var db = new LINQ_BillingDataContext();
            // The filters and the ordering by CreatedOn descending run as one query. ToList
            // executes it, and the loop below walks the list in that order.
            var items = db.EMR_OrderItemViews
                .Where(c => (c.Active == true)
                && c.ReferenceID == visit_id && c.ItemType == "Brand" && c.ClinicTypeName.Contains("Capitation"))
                .OrderByDescending(c => c.CreatedOn)
                .Select(c => new BRARETRO.Modules.EMR.LINQs.EMR_OrderItemView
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
                    itemGroupType = c.itemGroupType,
                    DosageTime = c.DosageTime,
                    DosageAmount = c.DosageAmount,
                    IsOuterMedicine = c.IsOuterMedicine,
                    DosageInstruction = c.DosageInstruction,
                    IsNotUsedDosage = c.IsNotUsedDosage,
                    isReferOutside = c.isReferOutside,
                    ReFerClinicID = c.ReFerClinicID,
                    StationName = c.StationName,
                    ItemType = c.ItemType
                }).ToList();

            // Declared dynamic so that Add takes the dynamic JObject without casts and ToString is
            // resolved at run time.
            dynamic dataSource = new JArray();

            foreach (var item in items)
            {
                // Each dynamic assignment sets a JSON property, in the order written. The dosage
                // time, amount and instruction fields and ReFerClinicID are loaded above but not
                // copied here.
                dynamic jItem = new JObject();
                jItem.ItemID = item.ItemID;
                jItem.ItemName = item.ItemName;
                jItem.ItemNo = item.ItemNo;
                jItem.OrderID = item.OrderID;
                jItem.OrderItemID = item.OrderItemID;
                jItem.UnitID = item.UnitID;
                jItem.ItemUOMID = item.ItemUOMID;
                jItem.UomLabel = item.UomLabel;
                jItem.Price = item.Price;
                jItem.Qty = item.Qty;
                jItem.CreatedByCode = item.CreatedByCode;
                jItem.Cost = item.Cost;
                jItem.Discount = item.Discount;
                jItem.DiscountPercentage = item.DiscountPercentage;
                jItem.DiscountValue = item.DiscountValue;
                jItem.Remarks = item.Remarks;
                jItem.TotalCost = item.TotalCost;
                jItem.AddedBy = item.AddedBy;
                jItem.AddedOn = item.AddedOn;
                jItem.AddedType = item.AddedType;
                jItem.AddedByCode = item.AddedByCode;
                jItem.itemGroupType = item.itemGroupType;
                jItem.IsOuterMedicine = item.IsOuterMedicine;
                jItem.IsNotUsedDosage = item.IsNotUsedDosage;
                jItem.isReferOutside = item.isReferOutside;
                jItem.StationName = item.StationName;
                // The query admits only "Brand" items, so this always comes out as "Brand (
                // Medication )".
                jItem.ItemType = item.ItemType + " ( Medication )";


                dataSource.Add(jItem);

            }

            // JArray.ToString emits indented JSON. A visit with no matching rows gives an empty
            // array, "[]".
            string jsonData = dataSource.ToString();
            return jsonData;
        }
        #endregion
    }
}
