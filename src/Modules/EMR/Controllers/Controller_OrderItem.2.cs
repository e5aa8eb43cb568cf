/*
 * Returns the service and birth order items of one visit as a JSON array string. A single LINQ
 * query reads the order item view, keeping active rows whose ReferenceID equals the given visit ID
 * and whose ItemType is "Service" or "Birth", newest CreatedOn first. Each row is then copied into
 * a Newtonsoft JObject, and the objects are added to a JArray in the same order.
 */
using BRARETRO.Modules.EMR.LINQs;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Data.OleDb;
using System.Web.UI.WebControls;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Encoder = System.Text.Encoder;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_OrderItem
    {
        /// <summary>
        /// visit_id is compared with the view's ReferenceID column. If no row matches, the loop
        /// never runs and the method returns the text of an empty JArray.
        /// </summary>
        public static string GetServiceItemDataJSONbyVisitID(string visit_id, string RequestID)
        {
            LINQ_BillingDataContext db = new LINQ_BillingDataContext();
            // ToList runs the query once and loads every matching row into memory before any JSON
            // is built. The descending CreatedOn order carries straight through to the order of
            // the output array.
            var itemList = (from c in db.EMR_OrderItemViews
                            where c.Active == true
                            && c.ReferenceID == visit_id
                            && (c.ItemType == "Service" || c.ItemType == "Birth")
                            orderby c.CreatedOn descending
                            select new EMR_OrderItemView
                            {
                                // The projection copies more columns than the JSON below writes:
                                // DosageTime, DosageAmount, DosageInstruction, ReFerClinicID,
                                // ItemGroupID and ItemGroupName are loaded but never emitted.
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
                                ItemType = c.ItemType,
                                ItemGroupID = c.ItemGroupID,
                                ItemGroupName = c.ItemGroupName
                            }).ToList();

            // JA and JO are typed dynamic, so each assignment such as JO.ItemName adds a JSON
            // property with exactly that name and casing. The order of the assignments sets the
            // key order in each object, and a null column value becomes a JSON null.
            dynamic JA = new JArray();
            foreach (var item in itemList)
            {
                dynamic JO = new JObject();
                JO.ItemID = item.ItemID;
                JO.ItemName = item.ItemName;
                JO.ItemNo = item.ItemNo;
                JO.OrderID = item.OrderID;
                JO.OrderItemID = item.OrderItemID;
                JO.UnitID = item.UnitID;
                JO.ItemUOMID = item.ItemUOMID;
                JO.UomLabel = item.UomLabel;
                JO.Price = item.Price;
                JO.Qty = item.Qty;
                JO.CreatedByCode = item.CreatedByCode;
                JO.Cost = item.Cost;
                JO.Discount = item.Discount;
                JO.DiscountPercentage = item.DiscountPercentage;
                JO.DiscountValue = item.DiscountValue;
                JO.Remarks = item.Remarks;
                JO.TotalCost = item.TotalCost;
                JO.AddedBy = item.AddedBy;
                JO.AddedOn = item.AddedOn;
                JO.AddedType = item.AddedType;
                JO.AddedByCode = item.AddedByCode;
                JO.itemGroupType = item.itemGroupType;
                JO.IsOuterMedicine = item.IsOuterMedicine;
                JO.IsNotUsedDosage = item.IsNotUsedDosage;
                JO.isReferOutside = item.isReferOutside;
                JO.StationName = item.StationName;
                JO.ItemType = item.ItemType;
                // Each object is appended as soon as it is filled, so the array keeps the
                // newest-first order of the query.
                JA.Add(JO);

            }
            // JToken.ToString() with no arguments produces indented JSON, not a compact single
            // line.
            return JA.ToString();
        }
    }
}
