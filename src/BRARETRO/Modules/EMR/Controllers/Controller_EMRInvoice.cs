/*
 * Reads, saves, soft-deletes and fills invoices for patient visits, and records completed invoices
 * as finance income. Every method first checks program access for the request with an action of
 * read, create, update or delete. SaveInvoice creates or updates the invoice header and, once the
 * saved status is exactly "Completed", calls the stock update and writes an income row whose
 * IncomeID is the invoice ID. GetOrderItem then copies a visit's order items into invoice lines
 * and adds new lines to the header totals, so the invoice must be saved first. DeleteInvoice
 * undoes the header, its lines and that income row.
 */
using System;
using System.Collections.Generic;
using BRARETRO.Modules.EMR.LINQs;
using System.Linq;
using System.Data.Linq;
using System.Globalization;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMRInvoice
    {
        /// <summary>
        /// Only active invoices are returned, newest CreatedOn first; the access check throws
        /// rather than returning an error string.
        /// </summary>
        public static List<EMR_InvoiceView> GetAllInvoice(string RequestID)
        {
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {
                throw new Exception("No Access.");
            }
            LINQ_BillingDataContext _db = new LINQ_BillingDataContext();
            return _db.EMR_InvoiceViews.Where(c => c.Active == true).OrderByDescending(c => c.CreatedOn).ToList();
        }
        /// <summary>
        /// Several active invoices for one visit give whichever row the database returns first;
        /// none gives null.
        /// </summary>
        public static EMR_InvoiceView GetInvoiceByVisit(string visit_id, string RequestID)
        {
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {
                throw new Exception("No Access.");
            }
            LINQ_BillingDataContext _db = new LINQ_BillingDataContext();
            return _db.EMR_InvoiceViews.Where(c => c.Active == true && c.VisitID == visit_id).FirstOrDefault();
        }
        /// <summary>
        /// Inactive, soft-deleted invoices are filtered out, so a deleted ID gives null just like
        /// an unknown one.
        /// </summary>
        public static EMR_InvoiceView GetInvoice(string invoice_id, string RequestID)
        {
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {
                throw new Exception("No Access.");
            }
            LINQ_BillingDataContext _db = new LINQ_BillingDataContext();
            return _db.EMR_InvoiceViews.Where(c => c.InvoiceID == invoice_id && c.Active == true).FirstOrDefault();
        }
        public static string DeleteInvoice(string invoice_id, string user_id, string RequestID)
        {
            LINQ_BillingDataContext _db = new LINQ_BillingDataContext();
            try
            {
                // The check sits inside the try, so a denied request comes back as "Error~No
                // Access." instead of an exception.
                if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "delete"))
                {
                    throw new Exception("No Access.");
                }
                EMR_Invoice _schedule = new EMR_Invoice();
                // The freshly built EMR_Invoice is replaced by the query result and is never used.
                _schedule = _db.EMR_Invoices.Where(c => c.InvoiceID == invoice_id && c.Active == true).FirstOrDefault();
                if (_schedule == null)
                {
                    return "Error~We can't find";
                }

                // Soft DELETE
                _schedule.Active = false;
                // LastAction gets a new GUID on each change, here as on save.
                _schedule.ModifiedOn = DateTime.Now;
                _schedule.ModifiedBy = user_id;
                _schedule.LastAction = Guid.NewGuid().ToString();
                // ContinueOnConflict lets LINQ to SQL try every pending change before it reports
                // conflicts; a conflict exception lands in the catch below as an Error~ string.
                _db.SubmitChanges(ConflictMode.ContinueOnConflict);

                // Unlike the header, lines are removed outright, matched by InvoiceID whatever
                // their Active flag, with one submit per line.
                var _details = _db.EMR_InvoiceItems.Where(c => c.InvoiceID == _schedule.InvoiceID).ToList();
                foreach (EMR_InvoiceItem _d in _details)
                {
                    _db.EMR_InvoiceItems.DeleteOnSubmit(_d);
                    _db.SubmitChanges(ConflictMode.ContinueOnConflict);
                }

                // Income lives in a separate finance context, so its delete is submitted only
                // after the invoice changes are already saved.
                LINQ_FinanceDataContext _db5 = new LINQ_FinanceDataContext();
                var income = _db5.Fin_Incomes
                    .Where(c => c.IncomeID == invoice_id && c.Active == true)
                    .FirstOrDefault();
                if (income != null)
                {
                    _db5.Fin_Incomes.DeleteOnSubmit(income);
                    _db5.SubmitChanges(ConflictMode.ContinueOnConflict);
                }

                return "Success~";
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }
        public static string SaveInvoice(
            string invoice_id,
            string user_id,
            string invoice_no,
            string invoice_type,
            string visit_id,
            string patient_id,
            string invoice_on,
            string status,
            string payment,
            string total_cost,
            string disc_per,
            string disc,
            string balance,
            string other1,
            string other1_amount,
            string other2,
            string other2_amount,
            string remark,
            string currency,
            string location_id,
            string RequestID)
        {

            try
            {

                LINQ_BillingDataContext _db = new LINQ_BillingDataContext();
                EMR_Invoice _invoice = new EMR_Invoice();
                EMR_Invoice _oldinvoice = new EMR_Invoice();

                // An empty or null ID means create: it needs "create" access, gets a new GUID, a
                // running InvoiceNo and zeroed totals. Any other ID means update and needs
                // "update" access.
                if (invoice_id == "" || invoice_id == null)
                {
                    if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create"))
                    {
                        throw new Exception("No Access.");
                    }
                    _invoice = new EMR_Invoice
                    {
                        CreatedBy = user_id,
                        CreatedOn = DateTime.Now,
                        Active = true,
                        TotalCost = 0,
                        InvoicePayment = 0,
                        Balance = 0,
                        InvoiceID = Guid.NewGuid().ToString(),
                        InvoiceNo = BRARETRO.Controllers.Controller_RunningNo.GetNewRunningCode("InvoiceNo", user_id),
                        InvoiceType = invoice_type,
                        LastAction = Guid.NewGuid().ToString()
                    };
                    _db.EMR_Invoices.InsertOnSubmit(_invoice);
                    // The new ID is written back into invoice_id because the log call and the
                    // reload after the submit both use it.
                    invoice_id = _invoice.InvoiceID;

                }
                else
                {
                    if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update"))
                    {
                        throw new Exception("No Access.");
                    }
                    _invoice = _db.EMR_Invoices.Where(c => c.InvoiceID == invoice_id).FirstOrDefault();
                    if (_invoice == null)
                    {
                        throw new Exception("System cannot find the record");
                    }
                }
                var culture = new CultureInfo("en-US");
                _invoice.ModifiedBy = user_id;
                _invoice.ModifiedOn = DateTime.Now;

                _invoice.PatientID = patient_id;

                _invoice.VisitID = visit_id;
                DateTime _invoice_on = DateTime.Today;
                // The text must match a 12-hour time with an AM/PM designator in en-US form. When
                // parsing fails, TryParseExact sets the out value to DateTime.MinValue, so the
                // Today default does not survive.
                DateTime.TryParseExact(invoice_on, "yyyy/MM/dd hh:mm:ss tt", culture, DateTimeStyles.None, out _invoice_on);
                _invoice.InvoiceDate = _invoice_on;

                // && binds tighter than ||, so this runs when the stored status exists and lacks
                // "Completed", or when there is none yet and the new one contains it. A stored
                // "Draft" saved as "Completed" gets a GUID plus a dd/MM/yyyy hh:mm tt stamp; an
                // invoice already "Completed" keeps its LastAction.
                if (_invoice.Status != null && !_invoice.Status.Contains("Completed") || _invoice.Status == null && status.Contains("Completed"))
                {
                    if (status.Contains("Completed"))
                        _invoice.LastAction = Guid.NewGuid().ToString() + "~" + System.DateTime.Now.ToString("dd/MM/yyyy hh:mm tt");
                    else
                        _invoice.LastAction = Guid.NewGuid().ToString();
                }
                _invoice.Status = status;
                // Each decimal.TryParse that fails leaves its variable at 0.
                decimal tt = 0, tp = 0, disce = 0, tdisc = 0, b = 0, o1 = 0, o2 = 0;
                // TotalCost and InvoicePayment are taken from the arguments only while they are
                // still zero, so later saves keep the amounts that GetOrderItem builds up.
                if (_invoice.TotalCost == 0)
                {
                    decimal.TryParse(total_cost, out tt);
                    _invoice.TotalCost = tt;
                }

                if (_invoice.InvoicePayment == 0)
                {
                    decimal.TryParse(payment, out tp);
                    _invoice.InvoicePayment = tp;
                }

                decimal.TryParse(disc_per, out disce);
                _invoice.DiscountPercent = disce;
                decimal.TryParse(disc, out tdisc);
                _invoice.TotalDiscount = tdisc;
                // Balance is filled only while zero and uses the values parsed in this call; a
                // skipped total or payment counts as 0. A new invoice saved with total "150" and
                // payment "50" gets a Balance of 100.
                if (_invoice.Balance == 0)
                {
                    _invoice.Balance = tt - tp;
                }
                _invoice.Other1Remark = other1;
                decimal.TryParse(other1_amount, out o1);
                _invoice.Other1Amount = o1;
                _invoice.Other2Remark = other2;
                decimal.TryParse(other2_amount, out o2);
                _invoice.Other2Amount = o2;
                _invoice.Remark = remark;
                _invoice.CurrencyExchangeID = currency;
                _invoice.LocationID = location_id;

                // Only an update appears in GetChangeSet().Updates. An insert is not logged, and
                // the log call's result does not stop the save.
                var item = _db.GetChangeSet().Updates
                    .OfType<EMR_Invoice>()
                    .FirstOrDefault();
                if (item != null)
                {
                    if (!BRARETRO.Controllers.Controller_SystemLog.WirteUpdateLog(_db.EMR_Invoices.GetModifiedMembers(item).ToList(), invoice_id, user_id))
                    {

                    }
                }
                _db.SubmitChanges();
                LINQ_FinanceDataContext _finance = new LINQ_FinanceDataContext();
                // The invoice is read again after the submit, so the Completed test and the income
                // values use the stored row.
                EMR_Invoice vouncher = _db.EMR_Invoices.Where(c => c.InvoiceID == invoice_id).FirstOrDefault();
                var newIncome = _finance.Fin_Incomes.Where(c => c.IncomeID == vouncher.InvoiceID).FirstOrDefault();

                // Only the exact status "Completed" goes on to stock and income, though the
                // LastAction test above uses Contains.
                if (vouncher.Status == "Completed")
                {

                    // The stock update is called on every save of a completed invoice, not just on
                    // the first change to Completed.
                    Controller_Stock.update_stock_transaction("stock_sell", vouncher.InvoiceID);

                    // The income row shares the invoice ID, so saving again updates the same row
                    // instead of adding another.
                    if (newIncome == null)
                    {
                        newIncome = new Fin_Income
                        {
                            CreatedBy = user_id,
                            CreatedOn = DateTime.Now,
                            IncomeID = vouncher.InvoiceID,
                            Active = true,
                            SupplierID = ""
                        };
                        _finance.Fin_Incomes.InsertOnSubmit(newIncome);
                    }

                    newIncome.ModifiedBy = user_id;
                    newIncome.IncomeStatus = "New";
                    newIncome.ModifiedOn = DateTime.Now;
                    newIncome.LastAction = Guid.NewGuid().ToString();
                    // The income amount is the invoice's TotalCost, without discounts, other
                    // amounts or payments.
                    newIncome.Amount = vouncher.TotalCost;
                    newIncome.IncomeCode = "INV";
                    newIncome.IncomeOn = DateTime.Now;
                    newIncome.IncomeNo = vouncher.InvoiceNo;
                    newIncome.IncomeSessionID = "e98d461d-db2e-47ac-af64-f4b7790bbed3";
                    // The invoice is already saved here, so a failure at this point returns Error~
                    // while the invoice changes stay.
                    _finance.SubmitChanges();
                }


                // On success the result is "Success~" followed by the invoice ID and number,
                // separated by tildes.
                return "Success~" + _invoice.InvoiceID + "~" + _invoice.InvoiceNo;
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }
        public static string GetOrderItem(string visit_id, string user_id, string invoice_id, string RequestID)
        {
            try
            {
                if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update"))
                {
                    throw new Exception("No Access.");
                }
                // Used as the divisor that turns a discount percentage into a fraction of the
                // cost.
                int cwdiscount = 100;
                LINQ_BillingDataContext _db = new LINQ_BillingDataContext();
                LINQ_MasterDataContext _dbm = new LINQ_MasterDataContext();
                LINQ_EMRDataContext _dbe = new LINQ_EMRDataContext();

                // The invoice must already exist and be active, because its date and location
                // drive the stock lookup and its totals take the new lines.
                var indexforgetinvendorid = _db.EMR_Invoices.Where(c => c.InvoiceID == invoice_id && c.Active == true).FirstOrDefault();
                if (indexforgetinvendorid == null)
                {
                    return "Error~Please save the invoice first.";
                }

                var clinictype = _dbe.EMR_VisitViews.Where(c => c.Active == true && c.VisitID == visit_id).Select(c => c.ClinicTypeName).FirstOrDefault();
                var _orders = new List<EMR_OrderItemView>();
                // Visits whose clinic type contains "Capitation" or "Mobile Medical Unit" take
                // every active order item; other visits take only items of type "Brand".
                if (clinictype.Contains("Capitation") || clinictype.Contains("Mobile Medical Unit"))
                {
                    _orders = _db.EMR_OrderItemViews.Where(c => c.ReferenceID == visit_id && c.Active == true).OrderBy(c => c.CreatedOn).ToList();
                }
                else
                    _orders = _db.EMR_OrderItemViews.Where(c => c.ReferenceID == visit_id && c.ItemType == "Brand" && c.Active == true).OrderBy(c => c.CreatedOn).ToList();

                // The array is sized to the order count and e grows at most once per order, so it
                // cannot overrun.
                String[] arr = new String[_orders.Count];
                int e = 0;
                foreach (var item in _orders)
                {

                    // Outer medicines are skipped, so they never count as short of stock.
                    if (item.IsOuterMedicine == false)
                    {

                        decimal stock = 0;
                        var item_info = _dbm.EMR_Items.Where(c => c.Active == true && c.ItemID == item.ItemID).FirstOrDefault();
                        if (item_info != null && !Convert.ToBoolean(item_info.IsStockCheck))
                        {
                            // Items with stock checking turned off get a stock of 1000, so any
                            // quantity up to 1000 passes. An item missing from the master list is
                            // looked up by balance like a checked item.
                            stock = 1000;
                        }
                        else
                            stock = get_item_balance(indexforgetinvendorid.InvoiceDate.Value.ToString("dd/MM/yyyy"), item.ItemID, indexforgetinvendorid.LocationID);
                        
                        // The names of items whose ordered quantity is greater than the stock
                        // found are put in arr.
                        if (item.Qty > stock)
                        {
                            arr[e] = item.ItemName;
                            e++;
                        }
                    }


                }


                foreach (var item in _orders)
                {
                    // An invoice line is matched to its order item by InvoiceItemID equal to
                    // OrderItemID, so running this again does not add a second line for the same
                    // order item.
                    EMR_InvoiceItem _details = _db.EMR_InvoiceItems.Where(c => c.InvoiceID == invoice_id && c.InvoiceItemID == item.OrderItemID && c.Active == true).OrderBy(c => c.CreatedOn).FirstOrDefault();
                    EMR_InvoiceItem _detail = new EMR_InvoiceItem();

                    // Only new lines change the header totals. A FollowUp or Leave item resets
                    // TotalCost and Balance to 0, and any other item adds its order TotalCost.
                    if (_details == null)
                    {
                        _detail.InvoiceItemID = item.OrderItemID;
                        _db.EMR_InvoiceItems.InsertOnSubmit(_detail);

                        if (item.ReferenceType == "FollowUp" || item.ReferenceType == "Leave")
                        {
                            indexforgetinvendorid.TotalCost = 0;
                            indexforgetinvendorid.Balance = 0;
                        }
                        else
                        {
                            indexforgetinvendorid.TotalCost = indexforgetinvendorid.TotalCost + item.TotalCost;
                            // Balance is TotalCost minus InvoicePayment. With a total of 100 and a
                            // payment of 30, adding a 50 item gives a total of 150 and a balance
                            // of 120.
                            indexforgetinvendorid.Balance = Convert.ToDecimal(indexforgetinvendorid.TotalCost) - Convert.ToDecimal(indexforgetinvendorid.InvoicePayment);
                        }

                    }
                    _detail.ItemID = item.ItemID;
                    _detail.InvoiceID = invoice_id;
                    _detail.UnitID = item.UnitID;
                    // FollowUp and Leave lines carry no charge, so their price, cost and line
                    // total are zero.
                    if (item.ReferenceType == "FollowUp" || item.ReferenceType == "Leave")
                    {
                        _detail.Price = 0;
                        _detail.Cost = 0;
                    }
                    else
                    {
                        _detail.Price = item.Price;
                        _detail.Cost = item.Cost;
                    }

                    _detail.Qty = item.Qty;
                    _detail.DiscountPercentage = item.DiscountPercentage;
                    _detail.Discount = item.Discount;
                    // Discount is read as a percentage of Cost: a cost of 200 with a discount of
                    // 10 gives 200 × (10 / 100) = 20.
                    _detail.DiscountValue = item.Cost * (item.Discount / cwdiscount);

                    if (item.ReferenceType == "FollowUp" || item.ReferenceType == "Leave")
                    {
                        _detail.TotalCost = 0;
                    }
                    else
                    {
                        // Continuing that case, the line total is 200 − 20 = 180.
                        _detail.TotalCost = item.Cost - _detail.DiscountValue;
                    }

                    _detail.Remarks = item.Remarks;
                    _detail.AddedType = item.AddedType;
                    _detail.AddedBy = item.AddedBy;
                    _detail.IsOuterMedicine = item.IsOuterMedicine;
                    _detail.IsOuterService = item.isReferOutside;
                    _detail.OuterServiceClinic = item.ReFerClinicID;
                    _detail.CreatedBy = user_id;
                    _detail.Active = true;
                    _detail.CreatedOn = DateTime.Now;
                    _detail.ModifiedBy = user_id;
                    _detail.ModifiedOn = DateTime.Now;
                    _detail.LastAction = user_id;

                }
                // All inserted lines and header changes go through one SubmitChanges call, so a
                // failure returns Error~ and none of them are saved.
                _db.SubmitChanges();
                return "Success~";

            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }
        
    }
}
