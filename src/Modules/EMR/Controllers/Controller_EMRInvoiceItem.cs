/*
 * Handles the invoice line items of a billing invoice: it reads single items, soft-edits or
 * removes them, and returns lists of items as JSON strings. Each method opens its own data
 * context, so nothing is shared between calls. The two write methods keep the parent invoice's
 * TotalCost and Balance in step with the item being saved or removed, and report the outcome as a
 * "Success~" or "Error~" string instead of throwing. The three list methods filter the active rows
 * of the invoice item view by invoice, visit or item type, newest first, and serialize the result.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Linq;
using System.Linq;
using System.Web;
using System.Web.Script.Serialization;
using System.Globalization;
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;

namespace BRARETRO.Modules.EMR.Controllers
{
    public class Controller_EMRInvoiceItem
    {
        /// <summary>
        /// Returns the active invoice item view row whose InvoiceItemID matches, or null when none
        /// matches or the row is inactive.
        /// </summary>
        public static EMR_InvoiceItemView GetItem(string item_id, string RequestID)
        {
            var db = new LINQ_BillingDataContext();

            return db.EMR_InvoiceItemViews.Where(c => c.InvoiceItemID == item_id && c.Active == true).FirstOrDefault();
        }
            /// <summary>
            /// Removes an active invoice item and subtracts its TotalCost from the invoice,
            /// committing both in one SubmitChanges. For example, an invoice with TotalCost 230 and
            /// InvoicePayment 100 loses an item costing 80: TotalCost becomes 150 and Balance 50.
            /// Returns "Success~", or "Error~" followed by a message; callers split on the tilde.
            /// </summary>
            public static string DeleteInvoiceItem(string invoice_item_id, string invoice_id, string user_id, string RequestID)
            {
            var db = new LINQ_BillingDataContext();
            try
            {
                EMR_InvoiceItem eii = new EMR_InvoiceItem();
                // Only active items can be removed; an item that is already inactive or unknown
                // takes the early error return, and nothing is written.
                eii = db.EMR_InvoiceItems.Where(c => c.InvoiceItemID == invoice_item_id
                && c.Active == true).FirstOrDefault();
                if (eii == null)
                {
                    return "Error~We can't find";
                }
                eii.Active = false;
                eii.ModifiedOn = DateTime.Now;
                eii.ModifiedBy = user_id;
                eii.LastAction = Guid.NewGuid().ToString();
                // The audit fields are set first, but DeleteOnSubmit schedules the row itself to
                // be deleted when changes are submitted.
                db.EMR_InvoiceItems.DeleteOnSubmit(eii);

                var visit = db.EMR_Invoices.Where(c => c.InvoiceID == invoice_id && c.Active == true).FirstOrDefault();
                // Convert.ToDecimal turns a null item TotalCost into 0, so the invoice total then
                // stays the same. The balance is always rebuilt from the new total minus payments,
                // not adjusted on its own.
                visit.TotalCost -= Convert.ToDecimal(eii.TotalCost);
                visit.Balance = Convert.ToDecimal(visit.TotalCost) - Convert.ToDecimal(visit.InvoicePayment);

                // With ContinueOnConflict, LINQ to SQL attempts every pending change and reports
                // all concurrency conflicts together in one exception, which the catch below turns
                // into an error string.
                db.SubmitChanges(ConflictMode.ContinueOnConflict);

                return "Success~";
            }
            catch (Exception e)
            {
                return "Error~" + e.Message;
            }
        }
            /// <summary>
            /// Creates a new invoice item when invoice_item_id is null or empty, and updates the
            /// existing one otherwise. All numbers arrive as strings. Afterwards the invoice total
            /// is moved by the change in this item's TotalCost, and the fields the edit changed are
            /// logged. Returns "Success~" plus the item's ID, or "Error~" plus the exception
            /// message.
            /// </summary>
            public static string SaveInvoiceItem(string invoice_item_id, string user_id, string invoice_id, string item_id,
            string unit_id, string price, string qty,string cost, string discount, string dis_per, string dis_value, string remark
            , string totalcost, string addby, string addon, string addtype, string RequestID)
            {

            try
            {
                var db = new LINQ_BillingDataContext();
                var mdb = new LINQ_MasterDataContext();

                EMR_InvoiceItem eii = new EMR_InvoiceItem();
                // The invoice is loaded first because both branches below change its TotalCost; it
                // is tracked by the same context, so it is saved by the one SubmitChanges at the
                // end.
                var invoice = db.EMR_Invoices.Where(c => c.InvoiceID == invoice_id && c.Active == true)
                .FirstOrDefault();
                //new Record
                if (invoice_item_id == "" || invoice_item_id == null)
                {
                    // A new item gets fresh GUIDs for its ID and LastAction. Its TotalCost starts
                    // out null, which the recalculation below treats as 0.
                    eii = new EMR_InvoiceItem
                    {
                        CreatedBy = user_id,
                        CreatedOn = DateTime.Now,
                        Active = true,
                        InvoiceItemID = Guid.NewGuid().ToString(),
                        LastAction = Guid.NewGuid().ToString(),
                        AddedBy = user_id,
                        AddedOn = DateTime.Now,
                    };
                    db.EMR_InvoiceItems.InsertOnSubmit(eii);
                    // The generated ID is copied back into invoice_item_id for the update log call
                    // further down.
                    invoice_item_id = eii.InvoiceItemID;
                    // Adding to a null nullable decimal yields null, so a null invoice total is
                    // set to 0 first; otherwise adding the new item's cost would leave it null.
                    if (invoice.TotalCost == null)
                    {
                        invoice.TotalCost = 0;
                    }
                }
                else
                {
                    //check value
                    eii = db.EMR_InvoiceItems.Where(c => c.InvoiceItemID == invoice_item_id).FirstOrDefault();
                    // The update path looks the item up by ID without checking Active, so it can
                    // also edit inactive rows.
                    if (eii == null) throw new Exception("System cannot find the record");
                }

                    EMR_ItemUOM unit = mdb.EMR_ItemUOMs.Where(c => c.Active == true && c.ItemUOMID == unit_id).FirstOrDefault();

                    decimal dprice = 0;
                    decimal dcost = 0;
                    decimal ddis = 0;
                    decimal ddisv = 0;
                    decimal dtotalcost = 0;
                    // A value that fails to parse leaves its variable at 0 rather than raising an
                    // error; for example, a price of "abc" is saved as 0.
                    decimal.TryParse(price, out dprice);
                    decimal.TryParse(cost, out dcost);
                    decimal.TryParse(discount, out ddis);
                    decimal.TryParse(dis_value, out ddisv);
                    decimal.TryParse(totalcost, out dtotalcost);

                    int iqty = 0;
                    // qty must be a whole number: "2.5" does not parse as int and is saved as 0.
                    int.TryParse(qty, out iqty);

                    CultureInfo culture = new CultureInfo("en-US");

                    eii.ModifiedBy = user_id;
                    eii.ModifiedOn = DateTime.Now;
                    eii.LastAction = Guid.NewGuid().ToString();
                    eii.ItemID = item_id;
                    eii.InvoiceID = invoice_id;
                    eii.UnitID = unit_id;
                    eii.Price = dprice;
                    eii.Cost = dcost;
                    eii.Qty = iqty;
                    eii.DiscountValue = ddisv;
                    
                    // Only the exact lowercase string "true" marks the discount as a percentage;
                    // "True" or "1" count as false.
                    if (dis_per == "true")
                        eii.DiscountPercentage = true;
                    else
                        eii.DiscountPercentage = false;

                    eii.Discount = ddis;

                    // The literal text "undefined" is stored as an empty remark.
                    eii.Remarks = remark == "undefined" ? "" : remark;

                    //recalculate TotalCost
                    decimal def = 0;
                    // The invoice is moved by the difference between the stored and new item
                    // totals. For example, stored 50 and new 80 give def = 30, so an invoice total
                    // of 200 becomes 230. For a new item the stored total is null, the comparison
                    // is false, and the whole new total is added.
                    if (eii.TotalCost > dtotalcost)
                    {
                        def = (Convert.ToDecimal(eii.TotalCost) - dtotalcost);
                        invoice.TotalCost = invoice.TotalCost - Convert.ToDecimal(def);
                    }
                    else
                    {
                        def = dtotalcost - Convert.ToDecimal(eii.TotalCost);
                        invoice.TotalCost = invoice.TotalCost + Convert.ToDecimal(def);
                    }
                    // The balance is rebuilt from the updated total; with TotalCost 230 and
                    // InvoicePayment 100 it becomes 130.
                    invoice.Balance = Convert.ToDecimal(invoice.TotalCost) - Convert.ToDecimal(invoice.InvoicePayment);
                    //recalculate
                    eii.TotalCost = dtotalcost;
                    eii.AddedType = addtype;

                    DateTime oAddon = DateTime.Now;
                    // The start of the NaN text is skipped, so it is never parsed. Any other value
                    // that does not match "yyyy/MM/dd hh:mm:ss tt" in en-US makes TryParseExact
                    // set oAddon to DateTime.MinValue.
                    if (addon != "NaN/NaN/NaN 12:NaN:00 AM")
                    {
                        DateTime.TryParseExact(addon, "yyyy/MM/dd hh:mm:ss tt",
                             culture, DateTimeStyles.None, out oAddon);  //Get Treatment Date
                    }


                    // This reads the pending updates before SubmitChanges, because submitting
                    // clears the change set. A newly inserted item is an insert and not an update,
                    // so for new records this finds nothing and no update log is written.
                    EMR_InvoiceItem newEii = (from u in db.GetChangeSet().Updates
                                             .OfType<EMR_InvoiceItem>() select u).FirstOrDefault();

                 if(newEii != null)
                    {
                        // The changed members of the edited item are passed to the system log
                        // along with the item ID and the user; a false return is ignored and the
                        // save goes ahead.
                        if (Controller_SystemLog.WirteUpdateLog(db.EMR_InvoiceItems.GetModifiedMembers(newEii).ToList(), invoice_item_id, user_id) == false)
                        {

                        }
                    }
                    //track log
                    db.SubmitChanges();

                    // The caller gets the item ID back, which for a new record is the GUID created
                    // above.
                    return "Success~" + eii.InvoiceItemID;
                
            }
            catch (Exception e)
            {
                // Any failure, including the "cannot find the record" exception thrown above, ends
                // up here before SubmitChanges runs, so neither the item nor the invoice is
                // changed.
                return "Error~" + e.Message;
            }

        }
            //get details with order
            public static string GetAllInvoiceItemDataJSONbyOrder(string invoice_id, string RequestID)
        {
            // Lists the active items of type "Service" or "Birth" for one invoice, or for every
            // invoice when invoice_id is "All", newest first, as a JavaScriptSerializer JSON
            // array.
            var db = new LINQ_BillingDataContext();

            // The projection copies selected columns into new view objects, so only these fields
            // get values in the JSON.
            List<EMR_InvoiceItemView> object_list = (from o in db.EMR_InvoiceItemViews
                                        where o.Active == true
                                        && (invoice_id == "All" || o.InvoiceID == invoice_id)
                                        && (o.ItemType == "Service" || o.ItemType == "Birth" )
                                        orderby o.CreatedOn descending
                                        select new EMR_InvoiceItemView
                                        {
                                            ItemID = o.ItemID,
                                            ItemName = o.ItemName,
                                            ItemNo = o.ItemNo,
                                            InvoiceID = o.InvoiceID,
                                            InvoiceItemID = o.InvoiceItemID,
                                            UnitID = o.UnitID,
                                            ItemUOMID = o.ItemUOMID,
                                            UomLabel = o.UomLabel,
                                            Price = o.Price,
                                            Qty = o.Qty,
                                            CreatedByCode = o.CreatedByCode,
                                            Cost = o.Cost,
                                            Discount = o.Discount,
                                            DiscountPercentage = o.DiscountPercentage,
                                            DiscountValue = o.DiscountValue,
                                            Remarks = o.Remarks,
                                            TotalCost = o.TotalCost,
                                            AddedBy = o.AddedBy,
                                            AddedOn = o.AddedOn,
                                            AddedType = o.AddedType,
                                            AddedByCode = o.AddedByCode,
                                            IsOuterMedicine = o.IsOuterMedicine,
                                            ItemType = o.ItemType,
                                            itemGroupType = o.itemGroupType

                                        }).ToList();

            // JavaScriptSerializer writes DateTime values such as AddedOn in its own
            // "\/Date(ticks)\/" form, not as ISO strings.
            string jsonString = new JavaScriptSerializer().Serialize(object_list);

            return jsonString;
        }
            /// <summary>
            /// Picks the item filter from the clinic type of the visit the invoice belongs to. For
            /// a clinic type containing "Capitation" or "Mobile Medical Unit" it lists every active
            /// item type; otherwise it lists only items whose ItemType is "Brand".
            /// </summary>
            public static string GetAllInvoiceItemDataJSONbyBrand(string invoice_id, string RequestID)
        {
            var db = new LINQ_BillingDataContext();
            var emr = new LINQ_EMRDataContext();
            List<EMR_InvoiceItemView> object_list = new List<EMR_InvoiceItemView>();

          
                // The invoice's VisitNo links the billing data to the EMR data context, which
                // holds the clinic type of the visit.
                string visitNo = db.EMR_InvoiceViews.Where(c => c.Active == true
                                        && c.InvoiceID == invoice_id).Select(c=>c.VisitNo).FirstOrDefault();

                // Appending "" turns a missing clinic type into an empty string, so the Contains
                // checks below never see null. For example, when invoice_id is "All", no invoice
                // matches, clinictype becomes "", and the Brand-only branch runs.
                string clinictype = emr.EMR_VisitViews.Where(c => c.Active == true 
                                        && c.VisitNo == visitNo).Select(c=>c.ClinicTypeName).FirstOrDefault() + "";


                // The checks match substrings and are case-sensitive, so a name that merely
                // contains either phrase also selects the unfiltered list.
                if (clinictype.Contains("Capitation") || clinictype.Contains("Mobile Medical Unit"))
                {
                   object_list = (from o in db.EMR_InvoiceItemViews
                                  where o.Active == true
                                           && (invoice_id == "All" || o.InvoiceID == invoice_id)
                                  orderby o.CreatedOn descending
                                  select new EMR_InvoiceItemView
                                  {
                                      ItemID = o.ItemID,
                                      ItemName = o.ItemName,
                                      ItemNo = o.ItemNo,
                                      InvoiceID = o.InvoiceID,
                                      InvoiceItemID = o.InvoiceItemID,
                                      UnitID = o.UnitID,
                                      ItemUOMID = o.ItemUOMID,
                                      UomLabel = o.UomLabel,
                                      Price = o.Price,
                                      Qty = o.Qty,
                                      CreatedByCode = o.CreatedByCode,
                                      Cost = o.Cost,
                                      Discount = o.Discount,
                                      DiscountPercentage = o.DiscountPercentage,
                                      DiscountValue = o.DiscountValue,
                                      Remarks = o.Remarks,
                                      TotalCost = o.TotalCost,
                                      AddedBy = o.AddedBy,
                                      AddedOn = o.AddedOn,
                                      AddedType = o.AddedType,
                                      AddedByCode = o.AddedByCode,
                                      IsOuterMedicine = o.IsOuterMedicine,
                                      IsOuterService = o.IsOuterService,
                                      itemGroupType = o.itemGroupType,
                                      ItemType = o.ItemType

                                  }).ToList();
                }
                else {
                     // Same projection as the branch above, with the extra ItemType == "Brand"
                     // filter.
                     object_list = (from o in db.EMR_InvoiceItemViews
                                   where o.Active == true
                                            && (invoice_id == "All" || o.InvoiceID == invoice_id)
                                            && o.ItemType == "Brand"
                                   orderby o.CreatedOn descending
                                   select new EMR_InvoiceItemView
                                   {
                                       ItemID = o.ItemID,
                                       ItemName = o.ItemName,
                                       ItemNo = o.ItemNo,
                                       InvoiceID = o.InvoiceID,
                                       InvoiceItemID = o.InvoiceItemID,
                                       UnitID = o.UnitID,
                                       ItemUOMID = o.ItemUOMID,
                                       UomLabel = o.UomLabel,
                                       Price = o.Price,
                                       Qty = o.Qty,
                                       CreatedByCode = o.CreatedByCode,
                                       Cost = o.Cost,
                                       Discount = o.Discount,
                                       DiscountPercentage = o.DiscountPercentage,
                                       DiscountValue = o.DiscountValue,
                                       Remarks = o.Remarks,
                                       TotalCost = o.TotalCost,
                                       AddedBy = o.AddedBy,
                                       AddedOn = o.AddedOn,
                                       AddedType = o.AddedType,
                                       AddedByCode = o.AddedByCode,
                                       IsOuterMedicine = o.IsOuterMedicine,
                                       IsOuterService = o.IsOuterService,
                                       itemGroupType = o.itemGroupType,
                                       ItemType = o.ItemType
                                   }).ToList();
                     }
            

            string jsonString = new JavaScriptSerializer().Serialize(object_list);

            return jsonString;
        }
            /// <summary>
            /// Lists all active items of one visit, newest first, across every invoice of that
            /// visit. Unlike the other list methods, it builds the JSON with Newtonsoft and returns
            /// fewer fields, with no item type or outer-item flags.
            /// </summary>
            public static string GetAllInvoiceItemDataJSONbyVisitID(string visit_id, string RequestID)
        {
            var db = new LINQ_BillingDataContext();
            List<EMR_InvoiceItemView> object_list = (from o in db.EMR_InvoiceItemViews
                                        where o.Active == true
                                                 && o.VisitID == visit_id
                                        orderby o.CreatedOn descending
                                        select new EMR_InvoiceItemView
                                        {
                                            ItemID = o.ItemID,
                                            ItemName = o.ItemName,
                                            ItemNo = o.ItemNo,
                                            InvoiceID = o.InvoiceID,
                                            InvoiceItemID = o.InvoiceItemID,
                                            UnitID = o.UnitID,
                                            ItemUOMID = o.ItemUOMID,
                                            UomLabel = o.UomLabel,
                                            Price = o.Price,
                                            Qty = o.Qty,
                                            CreatedByCode = o.CreatedByCode,
                                            Cost = o.Cost,
                                            Discount = o.Discount,
                                            DiscountPercentage = o.DiscountPercentage,
                                            DiscountValue = o.DiscountValue,
                                            Remarks = o.Remarks,
                                            TotalCost = o.TotalCost,
                                            AddedBy = o.AddedBy,
                                            AddedOn = o.AddedOn,
                                            AddedType = o.AddedType,
                                            AddedByCode = o.AddedByCode
                                        }).ToList();
            // Each view row is copied field by field into a JObject. Null nullable values become
            // JSON nulls, and AddedOn is written as an ISO date rather than the
            // JavaScriptSerializer form.
            JArray invoiceArray = new JArray();
            JObject invoiceObj;
            foreach (EMR_InvoiceItemView o in object_list)
            {
                invoiceObj = new JObject();
                invoiceObj["ItemID"] = o.ItemID;
                invoiceObj["ItemName"] = o.ItemName;
                invoiceObj["ItemNo"] = o.ItemNo;
                invoiceObj["InvoiceID"] = o.InvoiceID;
                invoiceObj["InvoiceItemID"] = o.InvoiceItemID;
                invoiceObj["UnitID"] = o.UnitID;
                invoiceObj["ItemUOMID"] = o.ItemUOMID;
                invoiceObj["UomLabel"] = o.UomLabel;
                invoiceObj["Price"] = o.Price;
                invoiceObj["Qty"] = o.Qty;
                invoiceObj["CreatedByCode"] = o.CreatedByCode;
                invoiceObj["Cost"] = o.Cost;
                invoiceObj["Discount"] = o.Discount;
                invoiceObj["DiscountPercentage"] = o.DiscountPercentage;
                invoiceObj["DiscountValue"] = o.DiscountValue;
                invoiceObj["Remarks"] = o.Remarks;
                invoiceObj["TotalCost"] = o.TotalCost;
                invoiceObj["AddedBy"] = o.AddedBy;
                invoiceObj["AddedOn"] = o.AddedOn;
                invoiceObj["AddedType"] = o.AddedType;
                invoiceObj["AddedByCode"] = o.AddedByCode;
                invoiceArray.Add(invoiceObj);
            }
            // JArray.ToString() returns indented JSON, so this output has line breaks, unlike the
            // compact strings of the other list methods.
            string jsonString = invoiceArray.ToString();
            return jsonString;
        }
    }
}
