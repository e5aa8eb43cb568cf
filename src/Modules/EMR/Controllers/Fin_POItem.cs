/*
 * Reads, soft-deletes and saves the line items of a purchase order through a LINQ to SQL finance
 * context, and keeps the parent order's totals in step with each change. A read returns either a
 * JSON array of an order's active items or a single item view. Delete and save check program
 * access first, change the item, recompute the order's item cost, commercial tax and balance, then
 * submit everything in one call. Write methods return "Success~…" or "Error~message" strings
 * instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.Script.Serialization;
using BRARETRO.Modules.EMR.LINQs;
using System.Globalization;
using BRARETRO.Controllers;


namespace BRARETRO.Modules.EMR.Controllers
{
    public class Controller_Fin_POItem
    {
        /// <summary>
        /// Program code passed to every access check in this class.
        /// </summary>
        private static string AccessProgramCode = "MR";

        /// <summary>
        /// Takes only items with Active true for the given order and copies each view column into a
        /// new object before serializing, so the JSON carries exactly these fields; no match gives
        /// an empty array "[]".
        /// </summary>
        public static string GetAllPOItemDataJSON(string po_id) {
            LINQ_FinanceDataContext _db = new LINQ_FinanceDataContext();
            List<Fin_POItemView> record = _db.Fin_POItemViews.Where(c => c.Active == true && c.POID == po_id)
                .Select(c => new Fin_POItemView
                {
                    POItemID = c.POItemID,
                    POID = c.POID,
                    ItemID = c.ItemID,
                    ItemName = c.ItemName,
                    ItemNo = c.ItemNo,
                    GenericID = c.GenericID,
                    GenericName = c.GenericName,
                    POQty = c.POQty,
                    UnitID = c.UnitID,
                    UomLabel = c.UomLabel,
                    DefaultUnitQty = c.DefaultUnitQty,
                    TotalPOQty = c.TotalPOQty,
                    TotalUnitQty = c.TotalUnitQty,
                    Price = c.Price,
                    CurrencyExchangeID = c.CurrencyExchangeID,
                    CurrencyExchangeName = c.CurrencyExchangeName,
                    CurrencyExchangeCode = c.CurrencyExchangeCode,
                    TotalCost = c.TotalCost,
                    FOCQty = c.FOCQty,
                    ReceivedQty = c.ReceivedQty,
                    RemainingQty = c.RemainingQty,
                    DiscountPercentage = c.DiscountPercentage,
                    TotalDiscount = c.TotalDiscount,
                    Balance = c.Balance,
                    FinalPrice = c.FinalPrice,
                    Remark = c.Remark,
                    CreatedOn = c.CreatedOn,
                    ModifiedOn = c.ModifiedOn,
                    ModifiedByCode = c.ModifiedByCode,
                    CreatedByCode = c.CreatedByCode,
                    SupplierName = c.SupplierName,
                    ApprovedByName = c.ApprovedByName
                }).ToList();
            String jsonstring = new JavaScriptSerializer().Serialize(record);
            return jsonstring;
        }

        /// <summary>
        /// Returns null both when read access is denied and when no active item has this ID, so
        /// callers cannot tell the two apart.
        /// </summary>
        public static Fin_POItemView GetPOItem(string po_item_id,string RequestID) {
            if (Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read") == false) {
                return null;
            }
            LINQ_FinanceDataContext db = new LINQ_FinanceDataContext();
             return db.Fin_POItemViews.Where(c => c.POItemID == po_item_id && c.Active == true).FirstOrDefault();
            
        }

        /// <summary>
        /// Soft-deletes an item by clearing Active, then takes its Balance off the parent order's
        /// item cost and total cost and recomputes tax and balance before one submit.
        /// </summary>
        public static String DeletePOItem(string po_item_id, string user_id, string RequestID)
        {
            // Divisor that turns CommercialTaxPercent into a fraction.
            int ind = 100;
            LINQ_FinanceDataContext db = new LINQ_FinanceDataContext();
            Fin_PO record_po;
            string result;
            try {
                if (Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "delete") == false) {
                    result = "Permission : You don't have permission to delete this record";
                    // Jumps past the submit straight to the return, so nothing is written when
                    // access is denied.
                    goto result;
                }
                Fin_POItem record = new Fin_POItem();
                record = db.Fin_POItems.Where(c => c.POItemID == po_item_id && c.Active == true).FirstOrDefault();
                if (record == null)
                {
                    result= "Error~We can't find";
                    goto result;
                }
                record.Active = false;
                record.ModifiedOn = DateTime.Now;
                record.ModifiedBy = user_id;
                record.LastAction = Guid.NewGuid().ToString();
                record_po = db.Fin_POs.Where(c => c.POID == record.POID && c.Active == true).FirstOrDefault();
                // Convert.ToDecimal turns a null Balance into 0, so an item without a balance
                // leaves the order totals unchanged.
                record_po.TotalItemCost -= Convert.ToDecimal(record.Balance);
                record_po.TotalCost -= Convert.ToDecimal(record.Balance);
                // Tax is (item cost + Other1 + Other2) × percent / 100; for example 1,000 + 50 + 0
                // at a decimal percent of 5 gives 52.5.
                record_po.CommercialTax = (Convert.ToDecimal(record_po.TotalItemCost) + Convert.ToDecimal(record_po.Other1Amount) + Convert.ToDecimal(record_po.Other2Amount))
                    * (record_po.CommercialTaxPercent / ind);
                // Here the order balance is item cost plus tax only; Other amounts and payments
                // are left out, unlike in SavePOItem.
                record_po.Balance = Convert.ToDecimal(record_po.TotalItemCost + record_po.CommercialTax);
                // A negative balance is clamped to 0.
                if (record_po.Balance < 0) { record_po.Balance = 0; }
                // ContinueOnConflict tries every pending update and reports conflicts together
                // afterwards; the exception that follows is caught below and returned as
                // "Error~…".
                db.SubmitChanges(System.Data.Linq.ConflictMode.ContinueOnConflict);
                result = "Success~";
            }
            catch (System.Exception ex)
            {
                result = "Error~" + ex.Message;
            }
        result:
            return result;
        }

        /// <summary>
        /// Creates an item when po_item_id is null or empty, otherwise updates it, then shifts the
        /// order's item cost by the change in this item's balance and recomputes tax, total cost
        /// and balance from it.
        /// </summary>
        public static String SavePOItem(string po_item_id, string user_id, String po_id, string generic_id, string item_id, string po_qty, string unit, string unit_qty,string total_qty, string total_unit_qty, string price, string currency,string total_cost, string remark,
            string foc_qty, string discount,string discount_percent, string balance_item,string final_price,string RequestID) {
            int ind = 100;
           
            string result;
            try
            {
                LINQ_FinanceDataContext db = new LINQ_FinanceDataContext();
                Fin_POItem record = new Fin_POItem();
                // The parent order is loaded once and changed in memory, so its new totals go out
                // in the same SubmitChanges as the item.
                Fin_PO record_po = db.Fin_POs.Where(c => c.POID == po_id && c.Active == true).FirstOrDefault();
                if (po_item_id == "" || po_item_id == null)
                {
                    if (Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create") == false)
                    {
                        result = " Error : You don't have permission to create record";
                        goto result;
                    }
                    // A new item gets fresh GUIDs for its ID and LastAction; the ID is copied back
                    // into po_item_id so the update log and the result string use it.
                    record = new Fin_POItem
                    {
                        CreatedBy = user_id,
                        CreatedOn = DateTime.Now,
                        Active = true,
                        POItemID = Guid.NewGuid().ToString(),
                        LastAction = Guid.NewGuid().ToString()
                    };
                    db.Fin_POItems.InsertOnSubmit(record);
                    po_item_id = record.POItemID;

                    // Gives a new item's order a starting TotalCost of 0 when it has none.
                    if (record_po.TotalCost == null)
                    {
                        record_po.TotalCost = 0;
                    }
                }
                else
                {
                    if (Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update") == false)
                    {
                        result = " Error : You don't have permission to update this record";
                        goto result;
                    }
                    // An existing item is looked up by ID alone, whatever its Active flag, and a
                    // missing one throws into the catch below.
                    record = db.Fin_POItems.Where(c => c.POItemID == po_item_id).FirstOrDefault();
                    if (record == null) { throw new System.Exception("System cannot find the record"); }
                }
                decimal po_qty_d;
                // Every TryParse result is ignored, so empty or unparsable text is stored as 0.
                decimal.TryParse(po_qty, out po_qty_d);
                decimal unit_qty_d;
                decimal.TryParse(unit_qty, out unit_qty_d);
                decimal total_qty_d;
                decimal.TryParse(total_qty, out total_qty_d);
                decimal total_unit_qty_d;
                decimal.TryParse(total_unit_qty, out total_unit_qty_d);
                decimal price_d;
                decimal.TryParse(price, out price_d);
                decimal total_cost_d;
                decimal.TryParse(total_cost, out total_cost_d);
                decimal foc_qty_d;
                decimal.TryParse(foc_qty, out foc_qty_d);
                decimal discount_d;
                decimal.TryParse(discount, out discount_d);
                decimal discount_percentage_d;
                decimal.TryParse(discount_percent, out discount_percentage_d);
                decimal balance_item_d;
                decimal.TryParse(balance_item, out balance_item_d);
                decimal final_price_d;
                decimal.TryParse(final_price, out final_price_d);
                var culture = new CultureInfo("en-US");
                record.UnitID = unit;
                record.ModifiedBy = user_id;
                record.ModifiedOn = DateTime.Now;
                // LastAction is set to a fresh GUID on every save.
                record.LastAction = Guid.NewGuid().ToString();
                record.ItemID = item_id;
                record.POID = po_id;
                record.POQty = po_qty_d;
                record.GenericID = generic_id;
                record.DefaultUnitQty = unit_qty_d;
                record.TotalPOQty = total_qty_d;
                record.TotalUnitQty = total_unit_qty_d;
                record.Price = price_d;
                record.CurrencyExchangeID = currency;
                record.FOCQty = foc_qty_d;
                record.TotalDiscount = discount_d;
                record.DiscountPercentage = discount_percentage_d;
                decimal diff_cost = 0;
                // Only the difference is applied to the order: a balance changed from 300 to 250
                // takes 50 off TotalItemCost, and one changed from 250 to 300 adds 50. For a new
                // item whose Balance has no value, the comparison is false and Convert.ToDecimal
                // gives 0, so the whole new balance is added.
                if(record.Balance > balance_item_d)
                {
                    diff_cost = Convert.ToDecimal(record.Balance) - Convert.ToDecimal(balance_item_d);
                    record_po.TotalItemCost -= Convert.ToDecimal(diff_cost);
                }
                else
                {
                    diff_cost = balance_item_d - Convert.ToDecimal(record.Balance);
                    record_po.TotalItemCost += Convert.ToDecimal(diff_cost);
                }
                record.Balance = balance_item_d;
                record.FinalPrice = final_price_d;
                // Every save, updates included, resets received quantity to 0 and remaining
                // quantity to the full total quantity.
                record.ReceivedQty = 0;
                record.RemainingQty = total_qty_d;
                // The literal text "undefined" is stored as a single space.
                record.Remark = remark == "undefined" ? " " : remark;
                record_po.CommercialTax = (Convert.ToDecimal(record_po.TotalItemCost) + Convert.ToDecimal(record_po.Other1Amount) + Convert.ToDecimal(record_po.Other2Amount)) 
                    * (record_po.CommercialTaxPercent / ind);
                // Total cost is item cost plus Other1, Other2 and tax; for example 1,000 + 50 + 0
                // + 52.5 = 1,102.5.
                record_po.TotalCost = Convert.ToDecimal(record_po.TotalItemCost) + Convert.ToDecimal(record_po.Other1Amount) + Convert.ToDecimal(record_po.Other2Amount) + Convert.ToDecimal(record_po.CommercialTax);
                // Voucher and credit payments are taken off the total, and the result is clamped
                // to 0 on the next line.
                record_po.Balance = Convert.ToDecimal(record_po.TotalCost) - Convert.ToDecimal(record_po.VoucherPayAmount) - Convert.ToDecimal(record_po.CreditPaidAmount);
                if (record_po.Balance < 0) { record_po.Balance = 0; }
                // The item's own TotalCost is stored as sent by the caller and is not used in the
                // order totals above.
                record.TotalCost = total_cost_d;


                // Only changes to existing rows show up in Updates; a new item sits in Inserts, so
                // creating an item writes no update log. Only the first changed item is logged.
                Fin_POItem change_entity = db.GetChangeSet().Updates.OfType<Fin_POItem>().FirstOrDefault();
                if (change_entity != null)
                {
                    // The list of modified members holds each changed column's old and new value.
                    // The log call's result is ignored, so a failed log write does not stop the
                    // save.
                    if (!Controller_SystemLog.WirteUpdateLog(
                         db.Fin_POItems.GetModifiedMembers(change_entity).ToList(),
                         po_item_id, user_id
                         )) { };
                }

                // Uses the default conflict mode, which stops at the first conflict. The resulting
                // exception becomes "Error~message".
                db.SubmitChanges();
                result = "Success~" + record.POItemID;
            }
            catch (System.Exception ex)
            {
                result = "Error~" + ex.Message;
            }
        result:
            return result;
        }

    }



}
