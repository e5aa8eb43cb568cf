/*
 * Builds and queries clinic invoices from visit orders, returning results as "status~message"
 * strings or JSON. GetServiceOrderItem reads a saved invoice, checks stock for the visit's service
 * and birth order lines through get_item_balance, then copies each order line into an invoice item
 * and adjusts the invoice totals before one SubmitChanges. get_item_balance reports one item's
 * closing stock at a location for a single day. GetAllInvoiceDataJSON lists active invoices as
 * JSON, and do_single_search runs a free-text invoice search behind a read-access check.
 */
using BRARETRO.Modules.EMR.LINQs;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Services;
using BRARETRO.Controllers;
using System.Web.Script.Serialization;

namespace BRARETRO.Modules.EMR.Controllers
{

    public partial class Controller_EMRInvoice
    {

        /// <summary>
        /// Returns "Success~" or "Error~" plus a message; any exception is caught and its message
        /// is passed back with the "Error~" prefix.
        /// </summary>
        public static string GetServiceOrderItem(string visit_id, string user_id, string invoice_id, string RequestID)
        {
            // Holds 100, the divisor applied to each line's Discount when working out
            // DiscountValue.
            int exchangerate = 100;
            try
            {
                LINQ_BillingDataContext dbbil = new LINQ_BillingDataContext();
                LINQ_MasterDataContext dbmas = new LINQ_MasterDataContext();

                var iteminvoice = (from c in dbbil.EMR_Invoices
                                         where c.InvoiceID == invoice_id
                                         && c.Active == true
                                         select c).FirstOrDefault();
                // Requires an active invoice with this ID to exist before any order lines are
                // copied into it.
                if (iteminvoice == null)
                {
                    return "Error~Please save the invoice first.";
                }
                // Only active lines of this visit whose ItemType contains "Service" or "Birth" are
                // used, taken oldest first by CreatedOn.
                var listserviceitem = dbbil.EMR_OrderItemViews
                                             .Where(c => c.ReferenceID == visit_id
                                                    && (c.ItemType.Contains("Service") || c.ItemType.Contains("Birth"))
                                                    && c.Active == true)
                                             .OrderBy(c => c.CreatedOn)
                                             .ToList();

                // Sized to the number of order lines, so it can hold a name for every line even if
                // all of them fall short.
                string [] getanalysisitemstock = new string[listserviceitem.Count ] ;
                int ti = 0;

                foreach (var item in listserviceitem)
                {
                    // Outer medicines are left out of the stock check.
                    if (item.IsOuterMedicine == false)
                    {
                        decimal itembalance = 0;
                        var dbItemcheck = (from c in dbmas.EMR_Items
                                           where c.Active == true &&
                                           c.ItemID == item.ItemID
                                           select c).FirstOrDefault();
                        if (dbItemcheck is EMR_Item)
                        {
                            // Items that don't need a stock check get a balance of 1000, so any
                            // quantity up to 1000 passes.
                            if (!Convert.ToBoolean(dbItemcheck.IsStockCheck))
                            {
                                itembalance = 1000;
                            }
                            else
                            {
                                // The invoice date is formatted as dd/MM/yyyy because
                                // get_item_balance parses that exact format.
                                itembalance = get_item_balance(iteminvoice.InvoiceDate.Value.ToString("dd/MM/yyyy"), item.ItemID, iteminvoice.LocationID);
                            }
                        }
                        else
                        {
                            // An item with no active master record is checked against its stock
                            // balance as well.
                            itembalance = get_item_balance(iteminvoice.InvoiceDate.Value.ToString("dd/MM/yyyy"), item.ItemID, iteminvoice.LocationID);
                        }
                        

                        // A line whose quantity exceeds the balance has its item name recorded at
                        // the next free slot.
                        if (item.Qty > itembalance)
                        {
                            getanalysisitemstock[ti] = item.ItemName;
                            ti++;
                        }
                    }
                }

                foreach (var item in listserviceitem)
                {

                    // Looks for an invoice item that already uses this order line's OrderItemID as
                    // its own ID.
                    var iteminvoicesviceitem = (from c in dbbil.EMR_InvoiceItems
                                                where c.InvoiceID == invoice_id
                                                && c.InvoiceItemID == item.OrderItemID
                                                && c.Active == true
                                                select c).OrderBy(c => c.CreatedOn).FirstOrDefault();


                    EMR_InvoiceItem invoiceitem = new EMR_InvoiceItem();
                    // Only a new invoice item is queued for insert and counted into the invoice
                    // totals, so each order line is added to the totals once.
                    if (iteminvoicesviceitem == null)
                    {
                        invoiceitem.InvoiceItemID = item.OrderItemID;
                        dbbil.EMR_InvoiceItems.InsertOnSubmit(invoiceitem);

                        // A FollowUp or Leave line sets the whole invoice's TotalCost and Balance
                        // to zero rather than adding to them.
                        if (item.ReferenceType == "FollowUp" || item.ReferenceType == "Leave")
                        {
                            iteminvoice.TotalCost = 0;
                            iteminvoice.Balance = 0;

                        }
                        else
                        {
                            // For example, with TotalCost 500, a new line costing 100 and
                            // InvoicePayment 200, TotalCost becomes 600 and Balance 400.
                            iteminvoice.TotalCost = iteminvoice.TotalCost + item.TotalCost;
                            iteminvoice.Balance = Convert.ToDecimal(iteminvoice.TotalCost) - Convert.ToDecimal(iteminvoice.InvoicePayment);

                        }


                    }

                    invoiceitem.ItemID = item.ItemID;
                    invoiceitem.InvoiceID = invoice_id;
                    invoiceitem.UnitID = item.UnitID;
                    if (item.ReferenceType == "FollowUp" || item.ReferenceType == "Leave")
                    {
                        invoiceitem.Price = 0;
                        invoiceitem.Cost = 0;
                    }
                    else
                    {
                        invoiceitem.Price = item.Price;
                        invoiceitem.Cost = item.Cost;
                    }
                    
                    invoiceitem.Qty = item.Qty;
                    invoiceitem.DiscountPercentage = item.DiscountPercentage;
                    invoiceitem.Discount = item.Discount;
                    // Scales Cost by Discount divided by 100, so a Discount of 10 takes a tenth of
                    // Cost.
                    invoiceitem.DiscountValue = item.Cost * (item.Discount / exchangerate);

                    if (item.ReferenceType == "FollowUp" || item.ReferenceType == "Leave")
                    {
                        invoiceitem.TotalCost = 0;
                    }
                    else
                    {
                        // The line total is Cost less its discount; Price and Qty are copied but
                        // not used here.
                        invoiceitem.TotalCost = item.Cost - invoiceitem.DiscountValue;

                    }
                    invoiceitem.Remarks = item.Remarks;
                    invoiceitem.AddedType = item.AddedType;
                    invoiceitem.AddedBy = item.AddedBy;
                    invoiceitem.IsOuterMedicine = item.IsOuterMedicine;
                    invoiceitem.IsOuterService = item.isReferOutside;
                    invoiceitem.OuterServiceClinic = item.ReFerClinicID;

                    invoiceitem.CreatedBy = user_id;
                    invoiceitem.Active = true;
                    invoiceitem.CreatedOn = DateTime.Now;
                    invoiceitem.ModifiedBy = user_id;
                    invoiceitem.ModifiedOn = DateTime.Now;
                    invoiceitem.LastAction = user_id;

                }

                // All inserts and invoice total changes are saved together in a single submit.
                dbbil.SubmitChanges();

                return "Success~";

            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
           
        }

        /// <summary>
        /// Returns 0 when the stock summary yields no row.
        /// </summary>
        public static decimal get_item_balance(string inovoice_date,string itemid,string location_id)
        {
            decimal c_r = 0;
            System.Globalization.CultureInfo provider = new System.Globalization.CultureInfo("en-US");
            DateTime date = DateTime.Today;
            // TryParseExact always assigns date, and a failed parse leaves DateTime.MinValue
            // instead of today's date.
            DateTime.TryParseExact(inovoice_date, "dd/MM/yyyy", provider, System.Globalization.DateTimeStyles.None, out date);
            LINQ_INVDataContext dbr = new LINQ_INVDataContext();
            // Passes the same date as both start and end, so the closing figure covers that single
            // day.
            BRARETRO.Modules.EMR.LINQs.INV_Stock_Flow_Summary_By_ItemResult ri = dbr.INV_Stock_Flow_Summary_By_Item(date,
                date, itemid, location_id, "").FirstOrDefault();
            if (ri is INV_Stock_Flow_Summary_By_ItemResult)
            {
                c_r = ri.Closing;
            }
            return c_r;
        }

        public static string GetAllInvoiceDataJSON(string visit_id)
        {
            LINQ_BillingDataContext vle = new LINQ_BillingDataContext();
            // Passing "All" returns every active invoice; otherwise only the given visit's
            // invoices, newest first.
            var vlemar = vle.EMR_InvoiceViews.Where(c => c.Active == true && (visit_id == "All" || c.VisitID == visit_id))
                    .OrderByDescending(c => c.CreatedOn)
                    .Select(c => new EMR_InvoiceView()
                    {
                        InvoiceID = c.InvoiceID,
                        PatientID = c.PatientID,
                        PatientName = c.PatientName,
                        PatientNo = c.PatientNo,
                        InvoiceNo = c.InvoiceNo,
                        InvoiceDate = c.InvoiceDate,
                        Status = c.Status,
                        VisitID = c.VisitID,
                        VisitNo = c.VisitNo,
                        TotalCost = c.TotalCost,
                        DiscountPercent = c.DiscountPercent,
                        CurrencyExchangeCode = c.CurrencyExchangeCode,
                        CurrencyExchangeID = c.CurrencyExchangeID,
                        LocationName = c.LocationName,
                        LocationCode = c.LocationCode,
                        TotalDiscount = c.TotalDiscount,
                        Balance = c.Balance,
                        CreatedOn = c.CreatedOn

                    }).ToList();
            JavaScriptSerializer s = new JavaScriptSerializer();
            string strResult = s.Serialize(vlemar);

            return strResult;
        }

        /// <summary>
        /// Returns "1~" plus the invoice number on exactly one match, otherwise "0~" plus a count
        /// message.
        /// </summary>
        public static string do_single_search(string search_text, string RequestID)
        {
            // Fails with an exception, rather than an "Error~" string, when the caller lacks read
            // access.
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode,RequestID,"read")) throw new Exception("No Access.");

            List<string> temitem;
            LINQ_BillingDataContext ved = new LINQ_BillingDataContext();
            // Matches the text as a substring of invoice number, patient name, patient number,
            // status or visit number on active invoices.
            temitem = ved.EMR_InvoiceViews.Where(c => (c.InvoiceNo.Contains(search_text) || c.PatientName.Contains(search_text)
                        || c.PatientNo.Contains(search_text) || c.Status.Contains(search_text) || c.VisitNo.Contains(search_text))
                            && c.Active == true).Select(c => c.InvoiceNo).ToList();
            if (temitem.Count == 1)
            {
                return "1~" + temitem[0];
            }
            else
            {
                // The "N0" format adds group separators, so 1234 matches read "Found 1,234
                // record(s)."; no matches give "Found 0 record(s)."
                return string.Format("0~Found {0} record(s).", temitem.Count.ToString("N0"));
            }
        }
        


    }
}
