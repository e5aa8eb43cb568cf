/*
 * Saves, lists, searches and soft-deletes sales orders with their item lines, and turns an order
 * into a credit sale invoice. Every public method builds its own LINQ_ZalmefenDataContext, so no
 * tracked state carries over between calls. Write methods catch exceptions and answer with strings
 * such as "Success~..." or "Error~message", and callers split them on '~'. SaveOrder replaces an
 * order's active lines with rows parsed from a delimited string. ConvertOrderToInvoice later
 * copies those lines into invoice items and links the order to the new invoice through the order's
 * InvoiceID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using BRARETRO.Modules.Zalmefen.LINQs;
using System.Data;
using System.Globalization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using BRARETRO.Controllers;

namespace BRARETRO.Modules.Zalmefen.Controllers
{
    public class Controller_Order
    {
        /// <summary>
        /// Creates an order when order_ID is exactly "" and otherwise updates the existing row with
        /// that ID. Then it deletes all active item lines and inserts new ones parsed from
        /// itemNotes. On success it returns "Success~{OrderID}~{OrderNo}", and any exception
        /// becomes "Error~{message}".
        /// </summary>
        public static string SaveOrder(string order_ID, string order_no, string order_date, string customer_id, string order_status, string order_amount, string order_note, string user_id, string itemNotes, string RequestID)
        {
            try
            {
                LINQ_ZalmefenDataContext db = new LINQ_ZalmefenDataContext();

                ORD_Order the_order = new ORD_Order();

                // OrderNo for a new order comes from the "OrderNo" running counter. InvoiceID
                // starts empty, and ConvertOrderToInvoice fills it in later.
                if (order_ID == "")
                {
                    the_order = new ORD_Order
                    {
                        Active = true,
                        CreatedBy = user_id,
                        CreatedOn = DateTime.Now,
                        OrderID = Guid.NewGuid().ToString(),
                        OrderNo = Controller_RunningNo.GetNewRunningCode("OrderNo", user_id),
                        InvoiceID = "",
                         LastUploadedOn = DateTime.Now
                    };
                    
                    // The generated ID is copied back into order_ID so that both new and existing
                    // orders use one variable from here on.
                    order_ID = the_order.OrderID;
                    db.ORD_Orders.InsertOnSubmit(the_order);
                }
                else
                {
                    // Updates find the row by OrderID alone, with no Active check, so a
                    // soft-deleted order can still be edited here.
                    the_order = db.ORD_Orders.Where(c => c.OrderID == order_ID).FirstOrDefault();
                    if (the_order == null) throw new Exception("System cannot find the record.");
                }
                DateTime the_order_date = DateTime.Today;

                // The date is expected with slashes as a four-digit year, month and day, parsed
                // with the invariant culture.
                DateTime.TryParseExact(order_date, "yyyy/MM/dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out the_order_date);

                the_order.OrderOn = the_order_date;
                the_order.CustomerID = String.IsNullOrEmpty(customer_id) ? "" : customer_id;
                the_order.OrdeStatus = order_status;

                // The client may send the text "undefined" instead of leaving the value out; that
                // case, along with empty and null, stores 0. Text that does not parse as a number
                // also ends up as 0 through convertToDecimal.
                if (order_amount != "" && order_amount != null && order_amount != "undefined")
                {
                    the_order.OrderAmount = convertToDecimal(order_amount);
                }
                else
                {
                    the_order.OrderAmount = 0;
                }


                the_order.ModifiedBy = user_id;
                the_order.ModifiedOn = DateTime.Now;
                // LastAction gets a fresh GUID on every save, so its value changes each time the
                // row is written.
                the_order.LastAction = Guid.NewGuid().ToString();
                 
                // The literal sequence "%27" is removed from the note text before it is stored.
                the_order.OrderNote = String.IsNullOrEmpty(order_note) ? "" : order_note.Replace("%27", "");

                // The change set only lists rows that were loaded and then modified. A newly
                // inserted order is therefore never logged here, and an existing order is logged
                // only when at least one of its values actually changed.
                var aa = db.GetChangeSet().Updates.OfType<ORD_Order>().FirstOrDefault();

                if (aa != null)
                {
                    // The update log's boolean result is ignored, so a logging failure does not
                    // stop the save.
                    if (!Controller_SystemLog.WirteUpdateLog(db.ORD_Orders.GetModifiedMembers(aa).ToList(),
                                                                       order_ID,
                                                                       user_id)) { }

                }


                // Old lines are deleted outright rather than deactivated. Each SubmitChanges in
                // this loop also writes the pending order insert or update, so the order and the
                // removed lines are stored before any new line is parsed.
                var invoice_items = db.ORD_OrderItems.Where(c => c.OrderID == the_order.OrderID && c.Active == true).ToList();

                foreach (var item in invoice_items)
                {
                    db.ORD_OrderItems.DeleteOnSubmit(item);                     
                    db.SubmitChanges();
                }


                // If itemNotes is an empty string, the order is left with no active lines, because
                // the old ones are already gone.
                if (itemNotes != "")
                {
                    List<ORD_OrderItem> new_list = new List<ORD_OrderItem>();

                    // Each line is separated by '~' and each field by '^'. Field 0 is skipped,
                    // then fields 1 to 5 are ItemID, qty, price, cost and remark. For example,
                    // "x^ITEM1^2^10.5^8^gift" gives ItemID ITEM1, qty 2, price 10.5, cost 8 and
                    // remark "gift". A segment with fewer than six fields throws an index error,
                    // which comes back as "Error~...".
                    List<string> lines = itemNotes.Split('~').ToList();
                    foreach (var item in lines)
                    {
                        // Empty segments, such as the one after a trailing '~', are skipped.
                        if (item != "")
                        {
                            List<string> item_split = item.Split('^').ToList();

                            new_list.Add(new ORD_OrderItem
                            {
                                CreatedBy = user_id,
                                CreatedOn = DateTime.Now,
                                ModifiedBy = user_id,
                                ModifiedOn = DateTime.Now,
                                LastUploadedOn = DateTime.Now,
                                Active = true,
                                LastAction = Guid.NewGuid().ToString(),
                                 
                                OrderID = the_order.OrderID,
                                ItemID = item_split[1],

                                OrderQty = convertToDecimal(item_split[2]),
                                OrderPrice = convertToDecimal(item_split[3]),
                                OrderCost = convertToDecimal(item_split[4]), 
                                Remark = item_split[5],
                                OrderItemID = Guid.NewGuid().ToString()

                            });



                        }
                    }
                    // The new lines are only queued here; they are written by the SubmitChanges
                    // that follows.
                    db.ORD_OrderItems.InsertAllOnSubmit(new_list);
                }

                db.SubmitChanges();

                return "Success~" + the_order.OrderID + "~" + the_order.OrderNo;
            }
            catch (Exception er)
            {
                return "Error~" + er.Message;
            }
        }

        /// <summary>
        /// Soft-deletes an order by clearing Active on it and on its active item lines. It returns
        /// "Success~", or an error string when no active order has this ID.
        /// </summary>
        public static string DeleteOrder(string OrderID, string user_id, string RequestID)
        {
            try
            {
                LINQ_ZalmefenDataContext db = new LINQ_ZalmefenDataContext();

                // Only active orders are matched, so deleting an order that is already deleted
                // returns "Error~We can't find".
                ORD_Order cc = db.ORD_Orders.Where(c => c.OrderID == OrderID && c.Active == true).FirstOrDefault();

                if (cc == null)
                {
                    return "Error~We can't find";
                }

                if (cc != null)
                {
                    var vouchers = db.ORD_OrderItems.Where(c => c.OrderID == OrderID && c.Active == true).ToList();
                    if (vouchers != null)
                    {
                        foreach (var item in vouchers)
                        {
                            item.Active = false;
                            // The item lines record RequestID as the modifier, while the order
                            // header below records user_id.
                            item.ModifiedBy = RequestID;
                            item.ModifiedOn = DateTime.Now;
                        }
                        // The item lines are written in their own SubmitChanges before the order
                        // header is changed. If the later submit fails, the lines stay inactive
                        // while the order remains active.
                        db.SubmitChanges();
                    }



                    cc.Active = false;
                    cc.ModifiedOn = DateTime.Now;
                    cc.ModifiedBy = user_id;
                    cc.LastAction = Guid.NewGuid().ToString();
                }

                db.SubmitChanges();

                return "Success~";
            }
            catch (Exception err)
            {
                return "Error~" + err.Message; ;
            }

        }

        /// <summary>
        /// Returns the active view row for the order, or null when none matches.
        /// </summary>
        public static ORD_OrderView GetOrder(string OrderID, string RequestID)
        {
            LINQ_ZalmefenDataContext db = new LINQ_ZalmefenDataContext();

            return db.ORD_OrderViews.Where(c => c.OrderID == OrderID && c.Active == true).FirstOrDefault();

        }

        /// <summary>
        /// Returns a JSON array text of active orders sorted by OrderOn. When search_period is
        /// "true", it keeps orders whose date falls between from_date and to_date, both ends
        /// included. When it is "false", it keeps only orders on the from_date day. Any other value
        /// matches nothing.
        /// </summary>
        public static string GetAllOrderJSON(string RequestID, string from_date, string to_date, string search_date, string search_period)
        {
            LINQ_ZalmefenDataContext db = new LINQ_ZalmefenDataContext();

            DateTime from_date_search = DateTime.Today;
            DateTime to_date_search = DateTime.Today;

            // These dates use hyphens in year-month-day order, unlike the slash format that
            // SaveOrder expects.
            DateTime.TryParseExact(from_date, "yyyy-MM-dd", new CultureInfo("en-US"), DateTimeStyles.None, out from_date_search);
            DateTime.TryParseExact(to_date, "yyyy-MM-dd", new CultureInfo("en-US"), DateTimeStyles.None, out to_date_search);

            var records = db.ORD_OrderViews.Where(c => c.Active == true && ((search_period == "true" && c.OrderOn.Date >= from_date_search.Date && c.OrderOn.Date <= to_date_search.Date) || (search_period == "false" && c.OrderOn.Date == from_date_search.Date))).OrderBy(c => c.OrderOn).ToList();

            // dynamic lets the fields be set as properties; each assignment adds a property of
            // that name to the JObject.
            dynamic json_array = new JArray();
            dynamic json = new JObject();

            foreach (var item in records)
            {
                // A fresh object is made for each row, so the array entries do not share one
                // instance.
                json = new JObject();
                json.OrderID = item.OrderID;
                json.OrderOn = item.OrderOn;
                json.OrderNo = item.OrderNo;
                json.CustomerName = item.CustomerName;
                json.CustomerNameEnglish = item.CustomerNameEnglish;
                json.OrdeStatus = item.OrdeStatus;
                json.OrderAmount = item.OrderAmount;
                json.OrderNote = item.OrderNote;
                json_array.Add(json);
            }
            return json_array.ToString();
        }
        /// <summary>
        /// Returns the entity list itself rather than JSON text: the order's active item lines from
        /// the view, oldest CreatedOn first.
        /// </summary>
        public static List<ORD_OrderItemView> GetOrderItemJSON(string OrderID, string RequestID)
        {
            LINQ_ZalmefenDataContext db = new LINQ_ZalmefenDataContext();

            var obj = db.ORD_OrderItemViews.Where(c => c.OrderID == OrderID && c.Active == true).OrderBy(c => c.CreatedOn).ToList();


            return obj;

        }

        //Item Price
        public static Mst_ItemView GetPriceByItemID(string ItemID, string RequestID)
        {
            LINQ_ZalmefenDataContext db = new LINQ_ZalmefenDataContext();

            // Returns the whole active item view row, or null, so the caller reads the price from
            // it.
            var obj = db.Mst_ItemViews.Where(c => c.ItemID == ItemID && c.Active == true ).FirstOrDefault();


            return obj;

        }

        //Single Search

        private static decimal convertToDecimal(string value)
        {
            // Parsing uses the current culture's number format, and any text that fails to parse
            // gives 0. For example, "12.5" gives 12.5 where '.' is the decimal separator, and
            // "abc" gives 0.
            Decimal Result;

            if (Decimal.TryParse(value, out Result))
                return Result;
            else
                return 0;
        }

        /// <summary>
        /// Searches active orders for search_text as a substring of the customer name, the English
        /// customer name, the order number or the status.
        /// </summary>
        public static string do_single_search(string search_text, string RequestID)
        {
            LINQ_ZalmefenDataContext db = new LINQ_ZalmefenDataContext();
            var result = db.ORD_OrderViews.Where(c => (c.CustomerName.Contains(search_text)
                                                   || c.OrderNo.Contains(search_text)
                                                   || c.CustomerNameEnglish.Contains(search_text)
                                                   || c.CustomerName.Contains(search_text)
                                                   || c.OrdeStatus.Contains(search_text)) && c.Active == true).Select(c => c.OrderID).ToList();

            // Exactly one hit returns "1~{OrderID}" so the caller can open it directly. Any other
            // count returns "0~Found N record(s).", where N is formatted with group separators;
            // for example, 1234 shows as "1,234" in English cultures.
            if (result.Count == 1)
            {
                return "1~" + result[0];
            }
            else
            {
                return String.Format("0~Found {0} record(s).", result.Count.ToString("N0"));
            }
        }

        /// <summary>
        /// Creates a credit invoice from an active order that has no active invoice linked through
        /// its InvoiceID. It marks the order "Invoiced" and copies its active lines into invoice
        /// items. If a linked active invoice already exists, nothing changes and "Success~" is
        /// returned.
        /// </summary>
        public static string ConvertOrderToInvoice(string OrderID, string RequestID)
        {
            try
            {
                LINQ_ZalmefenDataContext db = new LINQ_ZalmefenDataContext();
                if (OrderID != null)
                {
                    ORD_Order the_order = new ORD_Order();
                    the_order = db.ORD_Orders.Where(c => c.Active == true && c.OrderID == OrderID).FirstOrDefault();

                    if (the_order == null)
                    {
                        return "Error~We can't find";
                    }

                    if (the_order != null)
                    {
                        ORD_SaleInvoice the_invoice = new ORD_SaleInvoice();
                        // The match is on the order's stored InvoiceID, so once the link is set at
                        // the step below, a repeat call finds the invoice and adds nothing.
                        the_invoice = db.ORD_SaleInvoices.Where(c => c.Active == true && c.InvoiceID == the_order.InvoiceID).FirstOrDefault();
                        if (the_invoice == null)
                        {
                            //ADD NEW INVOICE BECAUSE ERROR READ NULL
                            ORD_SaleInvoice newInvoice = new ORD_SaleInvoice
                            {
                                InvoiceID = Guid.NewGuid().ToString(),
                                WaySaleID = "",
                                CustomerID = the_order.CustomerID,
                                InvoiceDate = DateTime.Now,
                                InvoiceNo = Controller_RunningNo.GetNewRunningCode("Invoice", RequestID),
                                InvoiceType = "Credit",
                                Remark = the_order.OrderNote,
                                Discount = 0,
                                OtherAmount1 = 0,
                                OtherNote1 = "",
                                OtherAmount2 = 0,
                                OtherNote2 = "",
                                InvoiceAmount = the_order.OrderAmount,
                                TotalCost = the_order.OrderAmount,
                                Active = true,
                                CreatedBy = RequestID,
                                CreatedOn = DateTime.Now,
                                ModifiedBy = RequestID,
                                ModifiedOn = DateTime.Now,
                                LastAction = Guid.NewGuid().ToString()
                            };

                            db.ORD_SaleInvoices.InsertOnSubmit(newInvoice);
                            // The invoice, the order link and the invoice items are written in
                            // three separate SubmitChanges calls, so a failure part way through
                            // keeps the earlier writes.
                            db.SubmitChanges();

                            the_order.InvoiceID = newInvoice.InvoiceID;
                            the_order.OrdeStatus = "Invoiced";
                            the_order.ModifiedBy = RequestID;
                            the_order.ModifiedOn = DateTime.Now;
                            db.SubmitChanges();

                            List<ORD_OrderItem> orderItems = db.ORD_OrderItems.Where(c => c.Active == true && c.OrderID == OrderID).ToList();
                            if (orderItems.Count > 0)
                            {
                                foreach (var item in orderItems)
                                {
                                    ORD_SaleInvoiceItem newInvoiceItems = new ORD_SaleInvoiceItem
                                    {
                                        InvoiceItemID = item.OrderItemID,
                                        InvoiceID = the_order.InvoiceID,
                                        ItemID = item.ItemID,
                                        Unit = 0,
                                        Price = item.OrderPrice,
                                        Qty = item.OrderQty,
                                        QtyFoc = 0,
                                        Cost = item.OrderCost,
                                        Remark = "",
                                        Active = true,
                                        CreatedBy = RequestID,
                                        CreatedOn = DateTime.Now,
                                        ModifiedBy = RequestID,
                                        ModifiedOn = DateTime.Now,
                                        LastAction = Guid.NewGuid().ToString()
                                    };

                                    db.ORD_SaleInvoiceItems.InsertOnSubmit(newInvoiceItems);
                                }
                                db.SubmitChanges();
                            }

                        }
                    }
                }

                db.SubmitChanges();

                return "Success~";
            }
            catch (Exception er)
            {
                return "Error~" + er.Message;
            }

        }

        /// <summary>
        /// Returns "Success~{InvoiceID}" for the active invoice linked to an active order. It
        /// returns "Error~We can't find" when either the order or the invoice is missing, and
        /// "Success~" with an empty ID when OrderID is null.
        /// </summary>
        public static string GetInvoiceDetailByOrderID(string OrderID, string RequestID) {

            string return_id = "";
            try
            {
                LINQ_ZalmefenDataContext db = new LINQ_ZalmefenDataContext();

                if (OrderID != null)
                {
                    ORD_Order the_order = new ORD_Order();
                    the_order = db.ORD_Orders.Where(c => c.Active == true && c.OrderID == OrderID).FirstOrDefault();

                    if (the_order == null)
                    {
                        return "Error~We can't find";
                    }

                    ORD_SaleInvoice the_iv = new ORD_SaleInvoice();
                    the_iv = db.ORD_SaleInvoices.Where(c => c.Active == true && c.InvoiceID == the_order.InvoiceID).FirstOrDefault();

                    if (the_iv == null)
                    {
                        return "Error~We can't find";
                    }

                    return_id = the_iv.InvoiceID;

                }


                return "Success~"+ return_id;
            }
            catch (Exception er)
            {
                return "Error~" + er.Message;
            }

        }

    }
}
