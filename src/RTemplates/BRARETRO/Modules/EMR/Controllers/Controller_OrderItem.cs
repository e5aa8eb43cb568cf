/*
 * Builds a JSON array of the active order items for one visit, newest first, for a caller that
 * needs the result as a string. One LINQ query reads the order-item view and copies each row into
 * a new view object. A loop then turns each object into a JSON object with a fixed set of fields.
 * Rows whose item type is exactly "Brand" get a " ( Medication )" suffix on that field.
 */
using System.Linq;
using System.Web;
using Newtonsoft.Json.Linq;
using System.Data.SqlClient;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using BRARETRO.Modules.EMR.LINQs;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_OrderItem
    {
        /// <summary>
        /// Returns "[]" when no active row matches visit_id. Otherwise it returns one element per
        /// matching row, in the order the query produced.
        /// </summary>
        public static string GetAllOrderItemDataJSONbyVisitID(string visit_id, string RequestID)
        {
            LINQ_BillingDataContext _LINQ_BillingDataContext = new LINQ_BillingDataContext();
            // Keeps only rows with Active true whose ReferenceID equals visit_id, sorted by
            // CreatedOn descending. ToList runs the query once, before the loop starts.
            var items = _LINQ_BillingDataContext.EMR_OrderItemViews.Where(c => c.Active == true && c.ReferenceID == visit_id).OrderByDescending(c=>c.CreatedOn).Select(c => new EMR_OrderItemView { ItemID = c.ItemID, ItemName = c.ItemName , ItemNo = c.ItemNo , OrderID = c.OrderID , OrderItemID = c.OrderItemID , UnitID = c.UnitID , ItemUOMID = c.ItemUOMID , UomLabel = c.UomLabel , Price = c.Price , Qty = c.Qty , CreatedByCode = c.CreatedByCode , Cost = c.Cost , Discount = c.Discount , DiscountPercentage = c.DiscountPercentage , DiscountValue = c.DiscountValue
                        , Remarks = c.Remarks , TotalCost = c.TotalCost , AddedBy = c.AddedBy , AddedOn = c.AddedOn , AddedType = c.AddedType , AddedByCode = c.AddedByCode , itemGroupType = c.itemGroupType , DosageTime = c.DosageTime
                        , DosageAmount = c.DosageAmount , IsOuterMedicine = c.IsOuterMedicine , DosageInstruction = c.DosageInstruction , IsNotUsedDosage = c.IsNotUsedDosage , isReferOutside = c.isReferOutside , ReFerClinicID = c.ReFerClinicID
                        , StationName = c.StationName , ItemType = c.ItemType }).ToList();

            // Declared dynamic so that the Add calls below go to the JArray at run time.
            dynamic ml = new JArray();

            foreach (EMR_OrderItemView _EMR_OrderItemView in items)
            {
                // Assigning a member on this dynamic JObject adds a property with that name, so
                // the JSON keys match the member names written below.
                dynamic product = new JObject();
                product.ItemID = _EMR_OrderItemView.ItemID;
                product.ItemName = _EMR_OrderItemView.ItemName;
                product.ItemNo = _EMR_OrderItemView.ItemNo;
                product.OrderID = _EMR_OrderItemView.OrderID;
                product.OrderItemID = _EMR_OrderItemView.OrderItemID;
                product.UnitID = _EMR_OrderItemView.UnitID;
                product.ItemUOMID = _EMR_OrderItemView.ItemUOMID;
                product.UomLabel = _EMR_OrderItemView.UomLabel;
                product.Price = _EMR_OrderItemView.Price;
                product.Qty = _EMR_OrderItemView.Qty;
                product.CreatedByCode = _EMR_OrderItemView.CreatedByCode;
                product.Cost = _EMR_OrderItemView.Cost;
                product.Discount = _EMR_OrderItemView.Discount;
                product.DiscountPercentage = _EMR_OrderItemView.DiscountPercentage;
                product.DiscountValue = _EMR_OrderItemView.DiscountValue;
                product.Remarks = _EMR_OrderItemView.Remarks;
                product.TotalCost = _EMR_OrderItemView.TotalCost;
                product.AddedBy = _EMR_OrderItemView.AddedBy;
                product.AddedOn = _EMR_OrderItemView.AddedOn;
                product.AddedType = _EMR_OrderItemView.AddedType;
                product.AddedByCode = _EMR_OrderItemView.AddedByCode;
                product.itemGroupType = _EMR_OrderItemView.itemGroupType;
                product.IsOuterMedicine = _EMR_OrderItemView.IsOuterMedicine;
                product.IsNotUsedDosage = _EMR_OrderItemView.IsNotUsedDosage;
                product.isReferOutside = _EMR_OrderItemView.isReferOutside;
                product.StationName = _EMR_OrderItemView.StationName;

                // The comparison is exact and case-sensitive, so "Brand" becomes "Brand (
                // Medication )". Any other value, including null, is copied unchanged.
                if (_EMR_OrderItemView.ItemType == "Brand")
                {
                    product.ItemType = _EMR_OrderItemView.ItemType + " ( Medication )";
                }
                else
                {
                    product.ItemType = _EMR_OrderItemView.ItemType;
                }

                ml.Add(product);
            }
            // JArray.ToString writes indented JSON by default.
            return ml.ToString();
        }
    }
}
