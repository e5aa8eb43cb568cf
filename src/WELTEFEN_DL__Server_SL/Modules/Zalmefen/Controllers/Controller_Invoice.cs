/*
 * Saves, soft-deletes and queries sale invoices and their line items through a LINQ to SQL data
 * context. Each public static method creates its own LINQ_ZalmefenDataContext, so no state is
 * shared between calls. SaveSaleInvoice writes the invoice header, logs the changed header fields,
 * replaces the item lines from a delimited string, and then recomputes the totals of the matching
 * ORD_Sale row. Read methods either return entities straight from the views or build a JSON array
 * text with Newtonsoft JObjects. Write methods report the outcome as a "~"-separated string that
 * starts with "Success" or "Error".
 */
using Microsoft.SqlServer.Server;
using Newtonsoft.Json.Linq;
using BRARETRO.Controllers;
using BRARETRO.Modules.Zalmefen.LINQs;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.Script.Serialization;

namespace BRARETRO.Modules.Zalmefen.Controllers
{
    public class Controller_SaleInvoice
    {
        /// <summary>
        /// Creates the invoice when invoice_ID is empty, otherwise loads the existing one, and
        /// returns "Success~InvoiceID~InvoiceNo" or "Error~message". Every exception, including a
        /// record that is not found or a malformed item line, is caught and turned into the Error
        /// string. Amounts and dates that are missing or cannot be parsed are stored as 0 or as the
        /// parse default rather than being rejected.
        /// </summary>
        public static String SaveSaleInvoice(String invoice_ID, String way_ID, String customer_id, String invoice_Date, String print_date, String invoice_no, String invoice_type, String remark, String discount, String other_amount1, String other_note1, String other_amount2, String other_note2, String invoice_amount, String total_cost, String user_id, String itemNotes, String RequestID)
        {
            try
            {
                LINQ_ZalmefenDataContext dbContext = new LINQ_ZalmefenDataContext();
                ORD_SaleInvoice the_vouncher = new ORD_SaleInvoice();



                // Only an empty string starts the create path. A null invoice_ID goes to the
                // lookup branch, finds no match and throws the "cannot find" exception.
                if (invoice_ID == "")
                {
                    the_vouncher = new ORD_SaleInvoice
                    {
                        Active = true,
                        CreatedBy = user_id,
                        CreatedOn = DateTime.Now,
                        InvoiceID = Guid.NewGuid().ToString(),
                        InvoiceNo = Controller_RunningNo.GetNewRunningCode("Invoice", user_id),
                        WaySaleID=way_ID
                    };
                    // invoice_ID is reassigned here so the update log call below and the final
                    // return both use the new GUID.
                    invoice_ID = the_vouncher.InvoiceID;
                    dbContext.ORD_SaleInvoices.InsertOnSubmit(the_vouncher);
                }
                else
                {
                    // On the update path, WaySaleID is not changed from way_ID. The totals step
                    // below still uses the way_ID passed into this call.
                    the_vouncher = dbContext.ORD_SaleInvoices.Where(c => c.InvoiceID == invoice_ID).FirstOrDefault();
                    if (the_vouncher == null)
                        throw new Exception("System cannot find the record.");
                }

                CultureInfo provider = new CultureInfo("en-US");

                DateTime dt = DateTime.Today;
                DateTime dt1 = DateTime.Today;

                // Both dates must match the pattern exactly, for example "2024/01/05 03:30:00 PM".
                // When parsing fails, TryParseExact sets the out value to DateTime.MinValue, so
                // the DateTime.Today initial value is not what gets stored.
                DateTime.TryParseExact(invoice_Date, "yyyy/MM/dd hh:mm:ss tt", provider, DateTimeStyles.None, out dt);
                DateTime.TryParseExact(print_date, "yyyy/MM/dd hh:mm:ss tt", provider, DateTimeStyles.None, out dt1);

                the_vouncher.InvoiceDate = dt;
                the_vouncher.PrintDate = dt1;
                the_vouncher.InvoiceType = invoice_type;
                the_vouncher.CustomerID = customer_id;
                the_vouncher.ModifiedBy = user_id;
                the_vouncher.ModifiedOn = DateTime.Now;
                the_vouncher.LastAction = Guid.NewGuid().ToString();
                // Strips the literal text %27 from the remark; the same is done for both other
                // notes.
                the_vouncher.Remark = string.IsNullOrEmpty(remark) ? "" : remark.Replace("%27", "");

                // Empty, null or the text "undefined" counts as no value and stores 0. Any other
                // text that does not parse also ends up as 0 through convertToDecimal.
                if (discount != "" && discount != null && discount != "undefined")
                {
                    the_vouncher.Discount = convertToDecimal(discount);
                }
                else
                {
                    the_vouncher.Discount = 0;
                }
                if (other_amount1 != "" && other_amount1 != null && other_amount1 != "undefined")
                {
                    the_vouncher.OtherAmount1 = convertToDecimal(other_amount1);
                }
                else
                {
                    the_vouncher.OtherAmount1 = 0;
                }
                the_vouncher.OtherNote1 = string.IsNullOrEmpty(other_note1) ? "" : other_note1.Replace("%27", "");

                if (other_amount2 != "" && other_amount2 != null && other_amount2 != "undefined")
                {
                    the_vouncher.OtherAmount2 = convertToDecimal(other_amount2);
                }
                else
                {
                    the_vouncher.OtherAmount2 = 0;
                }
                the_vouncher.OtherNote2 = string.IsNullOrEmpty(other_note2) ? "" : other_note2.Replace("%27", "");

                if (invoice_amount != "" && invoice_amount != null && invoice_amount != "undefined")
                {
                    the_vouncher.InvoiceAmount = convertToDecimal(invoice_amount);
                }
                else
                {
                    the_vouncher.InvoiceAmount = 0;
                }

                if (total_cost != "" && total_cost != null && total_cost != "undefined")
                {
                    the_vouncher.TotalCost = convertToDecimal(total_cost);
                }
                else
                {
                    the_vouncher.TotalCost = 0;
                }

                //write log start
                ORD_SaleInvoice updated_voucher = dbContext.GetChangeSet().Updates
                        .OfType<ORD_SaleInvoice>().FirstOrDefault();


                if (updated_voucher != null)
                {
                    // The log helper's boolean result is not used, so a failure to log does not
                    // stop the save.
                    if (!Controller_SystemLog.WirteUpdateLog(
                                      dbContext.ORD_SaleInvoices.GetModifiedMembers(updated_voucher).ToList(),
                                      invoice_ID, user_id))
                    {

                    }
                }
                //write log end


                var currentItem = dbContext.ORD_SaleInvoiceItems.Where(c => c.InvoiceID == the_vouncher.InvoiceID
                    && c.Active == true).ToList();

                // Each removal is submitted on its own, before the new lines are parsed. If a
                // later step throws, these deletions are already committed.
                foreach (var Item in currentItem)
                {

                    dbContext.ORD_SaleInvoiceItems.DeleteOnSubmit(Item);
                    dbContext.SubmitChanges();

                }

                if (itemNotes != "")
                {
                    List<ORD_SaleInvoiceItem> addItem = new List<ORD_SaleInvoiceItem>();
                    // Lines are separated by "~" and fields by "^". Field 0 is ignored, and fields
                    // 1 to 8 map in order to ItemID, Unit, Price, Qty, QtyFoc, Cost, Remark and
                    // ServiceAmount. For example, "x^I1^1^500^2^0^1000^ok^0" produces ItemID I1,
                    // Price 500, Qty 2 and Cost 1000. A line with fewer than nine fields throws
                    // and returns the Error string.
                    List<String> itemdetail = itemNotes.Split('~').ToList();
                    foreach (string item_par in itemdetail)
                    {

                        // Empty segments, such as the one after a trailing "~", are skipped.
                        if (item_par != "")
                        {
                            List<String> itemex = item_par.Split('^').ToList();

                            addItem.Add(new ORD_SaleInvoiceItem()
                            {
                                CreatedBy = user_id,
                                CreatedOn = DateTime.Now,
                                ModifiedBy = user_id,
                                ModifiedOn = DateTime.Now,
                                Active = true,
                                LastAction = Guid.NewGuid().ToString(),
                                InvoiceID = the_vouncher.InvoiceID,
                                ItemID = itemex[1],
                                Unit = convertToDecimal(itemex[2]),
                                Price = convertToDecimal(itemex[3]),
                                Qty = convertToDecimal(itemex[4]),
                                QtyFoc = convertToDecimal(itemex[5]),
                                Cost = convertToDecimal(itemex[6]),
                                Remark = itemex[7],
                                ServiceAmount=convertToDecimal(itemex[8]),
                                InvoiceItemID = Guid.NewGuid().ToString()
                            });
                        }


                    }
                    dbContext.ORD_SaleInvoiceItems.InsertAllOnSubmit(addItem);
                }


                // Commits the header and the new item lines together. The sale totals below read
                // the invoice back from the database, so this submit must come first.
                dbContext.SubmitChanges();


                //automatic sale update total in and total cost
                if (way_ID != null && invoice_ID!=null)
                {


                    ORD_Sale _sale = new ORD_Sale();
                   
                    // Only the first active ORD_Sale with this WaySaleID is updated. If none
                    // exists, the totals are left alone.
                    _sale = dbContext.ORD_Sales
                        .Where(c => c.WaySaleID == way_ID
                        && c.Active == true).FirstOrDefault();
                    if (_sale != null)
                    {
                        List<ORD_SaleInvoice> _invoice = new List<ORD_SaleInvoice>();

                        // This list includes the invoice just saved, because it was submitted
                        // above.
                        _invoice = dbContext.ORD_SaleInvoices
                            .Where(c => c.WaySaleID == way_ID
                            && c.Active == true).ToList();
                        if (_invoice != null)
                        {
                            decimal totalIn = 0;
                            decimal totalOut = 0;
                            decimal totalCredit = 0;
                            foreach (ORD_SaleInvoice sub in _invoice)
                            {
                                // Sums TotalCost by type. "Credit" adds to totalCredit, "Cash"
                                // adds to totalIn, and any other type adds to nothing. For
                                // example, Cash 100, Cash 50 and Credit 30 give TotalIn 150,
                                // TotalCredit 30 and Balance 150.
                                if(sub.InvoiceType=="Credit")
                                {
                                    totalCredit += sub.TotalCost;
                                }
                                else if (sub.InvoiceType == "Cash")
                                {
                                    totalIn += sub.TotalCost;
                                }
                            }

                            // totalOut is never increased in this loop, so Balance equals totalIn
                            // and TotalOut is set to 0.
                            _sale.Balance = totalIn - totalOut;
                            _sale.TotalCredit = totalCredit;
                            _sale.TotalIn = totalIn;
                            _sale.TotalOut =totalOut;
                        }
                    }
                }
                

                dbContext.SubmitChanges();



                return "Success~" + the_vouncher.InvoiceID + "~" + the_vouncher.InvoiceNo;
            }
            catch (Exception ex)
            {

                return "Error~" + ex.Message;
            }


        } // SaveSaleInvoice

        /// <summary>
        /// Soft-deletes an active invoice and its active item lines by setting Active to false and
        /// stamping the modifier. It returns "Error~We can't find" when there is no active match,
        /// including an invoice that was already deleted.
        /// </summary>
        public static String DeleteInvoice(String InvoiceID, String user_id, String RequestID)
        {



            try
            {

                LINQ_ZalmefenDataContext db = new LINQ_ZalmefenDataContext();
                var i = db.ORD_SaleInvoices.Where(c => c.InvoiceID == InvoiceID && c.Active == true).FirstOrDefault();

                if (i == null)
                {
                    return "Error~We can't find";
                }
                if (i != null)
                {

                    var itemlist = db.ORD_SaleInvoiceItems.Where(c => c.InvoiceID == InvoiceID && c.Active == true).ToList();
                    if (itemlist != null)
                    {

                        foreach (var item in itemlist)
                        {

                            item.Active = false;
                            item.ModifiedBy = user_id;
                            item.ModifiedOn = DateTime.Now;

                        }
                        // Item lines are submitted before the header. If the second submit fails,
                        // the items stay inactive while the header stays active.
                        db.SubmitChanges();

                    }


                    i.Active = false;
                    i.ModifiedOn = DateTime.Now;
                    i.ModifiedBy = user_id;
                    i.LastAction = Guid.NewGuid().ToString();

                }
                db.SubmitChanges();
                return "Success~";

            }
            catch (Exception ex)
            {

                return "Error~" + ex.Message;

            }

        } // end of DeleteInvoice



        /// <summary>
        /// Returns a JSON array of township and customer fields for every active invoice-view row
        /// in the township, ordered by customer name. There is no Distinct, so the output has one
        /// entry per matching view row.
        /// </summary>
        public static String GetAllCustomerJSONselected(String RequestID, String township_id)
        {


            LINQ_ZalmefenDataContext db = new LINQ_ZalmefenDataContext();
            // The projection fills only four fields of the view type. The loop below copies those
            // four fields into each JObject.
            var lins = db.ORD_SaleInvoiceViews.Where(c => c.Active == true && c.TownshipID==township_id).OrderBy(c => c.CustomerName)
                .Select(c => new ORD_SaleInvoiceView
                {
                    TownshipID = c.TownshipID,
                    TownshipName = c.TownshipName,
                    CustomerName = c.CustomerName,
                    CustomerID = c.CustomerID

                }).ToList();


            dynamic lst_json = new JArray();

            foreach (var l in lins)
            {

                dynamic json = new JObject();
                json.TownshipID = l.TownshipID;
                json.TownshipName = l.TownshipName;
                json.CustomerName = l.CustomerName;
                json.CustomerID = l.CustomerID;
            
                lst_json.Add(json);
            }

            string fl = lst_json.ToString();

            return fl;



        } // end of GetAllCustomerJSONselected

        /// <summary>
        /// Returns the active view row for the invoice, or null when none matches.
        /// </summary>
        public static ORD_SaleInvoiceView GetSaleInvoice(String InvoiceID, String RequestID)
        {

            LINQ_ZalmefenDataContext db = new LINQ_ZalmefenDataContext();

            return  db.ORD_SaleInvoiceViews.Where(c=>c.InvoiceID== InvoiceID && c.Active== true).FirstOrDefault();
          

        } // end of GetSaleInvoice

        /// <summary>
        /// Returns a JSON array of active invoices ordered by invoice date. An empty Township_ID or
        /// Customer_ID turns that filter off.
        /// </summary>
        public static String GetAllInvoiceJSON(String RequestID, String from_date, String to_date, String search_date,
         String search_period, String Township_ID, String Customer_ID)
        {

            LINQ_ZalmefenDataContext db = new LINQ_ZalmefenDataContext();
            DateTime from_date_search = DateTime.Today;
            DateTime to_date_search = DateTime.Today;

            // Dates must be "yyyy-MM-dd". When parsing fails, the search date becomes
            // DateTime.MinValue.
            DateTime.TryParseExact(from_date, "yyyy-MM-dd", new CultureInfo("en-US"), DateTimeStyles.None, out from_date_search);
            DateTime.TryParseExact(to_date, "yyyy-MM-dd", new CultureInfo("en-US"), DateTimeStyles.None, out to_date_search);


            var data = db.ORD_SaleInvoiceViews.Where(c => c.Active == true
            && (Township_ID == "" || (Township_ID != "" && c.TownshipID == Township_ID))
            && (Customer_ID == "" || (Customer_ID != "" && c.CustomerID == Customer_ID))
            && ((search_period == "true" && c.InvoiceDate.Date >= from_date_search.Date && c.InvoiceDate.Date <= to_date_search.Date)
            || search_period == "false" && c.InvoiceDate.Date == from_date_search.Date))
            .OrderBy(c => c.InvoiceDate)
                .Select(c => new { c.InvoiceID, c.InvoiceDate, c.InvoiceNo, c.CustomerName, 
                c.InvoiceType,  c.TotalCost, c.Remark, c.TownshipName, c.PrintDate, c.PrintCount}).ToList();


            dynamic lst_json = new JArray();

            foreach (var l in data)
            {

                dynamic json = new JObject();
                json.InvoiceID = l.InvoiceID;
                json.InvoiceDate = l.InvoiceDate;
                json.InvoiceNo = l.InvoiceNo;
                json.CustomerName = l.CustomerName;
                json.InvoiceType = l.InvoiceType;
                json.TotalCost = l.TotalCost;
                json.Remark = l.Remark;
                json.TownshipName = l.TownshipName;
                json.PrintDate = l.PrintDate;
                json.PrintCount = l.PrintCount;

                lst_json.Add(json);
            }

            string fl = lst_json.ToString();

            return fl;



        } // end of GetAllInvoiceJSON

        /// <summary>
        /// Returns the active item lines of an invoice as view entities, in creation order.
        /// </summary>
        public static List<ORD_SaleInvoiceItemView> GetInvoiceItemJSON(String InvoiceID, String RequestID)
        {



            LINQ_ZalmefenDataContext db = new LINQ_ZalmefenDataContext();


            return db.ORD_SaleInvoiceItemViews.Where(c => c.InvoiceID == InvoiceID && c.Active == true).OrderBy(c => c.CreatedOn).ToList();



        } // end of GetInvoiceItemJSON

        /// <summary>
        /// Returns the active item view row for the item ID, or null when none matches.
        /// </summary>
        public static Mst_ItemView GetUnitAndPriceByItemID(String ItemID, String RequestID)
        {

            LINQ_ZalmefenDataContext db = new LINQ_ZalmefenDataContext();

            return  db.Mst_ItemViews.Where(c => c.ItemID == ItemID && c.Active == true).FirstOrDefault();
          

        } // end of GetUnitAndPriceByItemID

        /// <summary>
        /// Parses with the current culture's number format and returns 0 for null, empty or
        /// unparseable text.
        /// </summary>
        private static decimal convertToDecimal(String value)
        {

            decimal a = 0;

            if (decimal.TryParse(value, out a))
                return a;
            else
                return 0;
        }

        /// <summary>
        /// Searches active invoices whose customer name or invoice number contains the text. It
        /// returns "1~InvoiceID" when exactly one invoice matches, and otherwise "0~Found N
        /// record(s).", which also covers zero matches.
        /// </summary>
        public static String do_single_search(string search_text, String RequestID)
        {


            LINQ_ZalmefenDataContext db = new LINQ_ZalmefenDataContext();

            List<string> latest_vouncher_id_lst = (from x in db.ORD_SaleInvoiceViews
                                              where ((x.CustomerName.Contains(search_text) || x.InvoiceNo.Contains(search_text))
                                              && x.Active == true
                                              )
                                              select x.InvoiceID).ToList();

            if (latest_vouncher_id_lst.Count == 1)
            {  //only one record.. open in view mode
                return "1~" + latest_vouncher_id_lst[0];
            }
            else
            {
                // "N0" formats the count with group separators in the current culture, so 1234
                // shows as "1,234" under en-US.
                return string.Format("0~Found {0} record(s).", latest_vouncher_id_lst.Count.ToString("N0"));
            }

        } // end of do_single_search



    }

}
