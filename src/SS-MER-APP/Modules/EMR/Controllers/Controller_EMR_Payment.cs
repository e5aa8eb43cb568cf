/*
 * Records payments against invoices and keeps each invoice's paid total and balance in step with
 * them, using LINQ to SQL contexts for billing data and for master currency rates. Reads come from
 * the payment view filtered to active rows, while writes go to the payment and invoice tables and
 * are committed by SubmitChanges. Invoice amounts are kept as payment amount times the payment
 * currency's exchange rate, so saving or deleting a payment adds or removes that converted sum.
 * Write methods report results as text with a "Success~" or "Error~" prefix rather than throwing.
 */
using BRARETRO.Modules.EMR.LINQs;
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Globalization;
using System.Linq;

namespace BRARETRO.Modules.EMR.Controllers
{
    public class Controller_EMR_Payment
    {
        public static List<EMR_PaymentView> GetAllPayment(string RequestID)
        {
            LINQ_BillingDataContext easpital = new LINQ_BillingDataContext();

            // Active payments only, newest CreatedOn first.
            List<EMR_PaymentView> result = easpital.EMR_PaymentViews.Where(c => c.Active == true).OrderByDescending(c => c.CreatedOn).ToList();
            return result;
        }

        public static EMR_PaymentView GetPayment(string payment_id, string RequestID)
        {
            LINQ_BillingDataContext easpital = new LINQ_BillingDataContext();

            EMR_PaymentView result = easpital.EMR_PaymentViews.Where(c => c.PaymentID == payment_id && c.Active == true).FirstOrDefault();
            return result;
        }

        /// <summary>
        /// Soft-deletes a payment and takes its converted amount back out of the invoice. For
        /// example, a payment of 100 at rate 1.5 lowers InvoicePayment by 150 and raises Balance by
        /// 150.
        /// </summary>
        public static string DeletePayment(string payment_id, string invoice_id, string user_id, string RequestID)
        {
            LINQ_BillingDataContext easpital = new LINQ_BillingDataContext();
            LINQ_MasterDataContext db = new LINQ_MasterDataContext();

            try
            {
                EMR_Payment the_record = new EMR_Payment();
                the_record = easpital.EMR_Payments.Where(c => c.PaymentID == payment_id && c.Active == true).FirstOrDefault();

                if (the_record == null)
                    return "Error~We can't find";

                the_record.Active = false;
                the_record.ModifiedOn = DateTime.Now;
                the_record.ModifiedBy = user_id;
                the_record.LastAction = Guid.NewGuid().ToString();

                EMR_Invoice get_invoice = easpital.EMR_Invoices.Where(c => c.InvoiceID == invoice_id && c.Active == true).FirstOrDefault();
                // The rate is looked up by the currency stored on the payment, so the reversal
                // matches the currency it was recorded in.
                decimal? CurrencyExchangeRate = db.Mst_CurrencyExchanges.Where(c => c.CurrencyExchangeID == the_record.CurrencyExchangeID).Select(c => c.CurrencyExchangeRate).FirstOrDefault();

                // If no rate is found, the product is null and Convert.ToDecimal turns it into 0,
                // leaving the invoice totals unchanged.
                get_invoice.InvoicePayment -= Convert.ToDecimal(the_record.PaymentAmount * CurrencyExchangeRate);
                get_invoice.Balance += Convert.ToDecimal(the_record.PaymentAmount * CurrencyExchangeRate);
                
                // One submit commits the payment flag and the invoice totals together;
                // ContinueOnConflict tries every change before reporting any conflicts.
                easpital.SubmitChanges(ConflictMode.ContinueOnConflict);

                return "Success~";
            }
            catch (Exception e)
            {
                return "Error~" + e.Message;
            }
        }

        /// <summary>
        /// Inserts a payment when payment_id is null or empty, otherwise updates it, then changes
        /// InvoicePayment by the difference in converted amount and recomputes Balance. Returns
        /// "Success~" plus the payment ID.
        /// </summary>
        public static string SavePayment(string payment_id, string user_id, string invoice_id, string payment_on, string amount, string remark, string currency, string RequestID)
        {
            try
            {
                LINQ_BillingDataContext easpital = new LINQ_BillingDataContext();
                LINQ_MasterDataContext db = new LINQ_MasterDataContext();

                EMR_Payment the_record = new EMR_Payment();
                EMR_Payment OldValue = new EMR_Payment();

                EMR_Invoice get_invoice = easpital.EMR_Invoices.Where(c => c.InvoiceID == invoice_id && c.Active == true).FirstOrDefault();

                /***** Insert/Update mode *****/
                if (payment_id == "" || payment_id == null)
                {
                    // A new record starts at amount 0 with no currency, so the currency-switch
                    // step is skipped and the difference step adds the full new amount.
                    the_record = new EMR_Payment()
                    {
                        CreatedBy = user_id,
                        CreatedOn = DateTime.Now,
                        Active = true,
                        PaymentAmount = 0,
                        PaymentID = Guid.NewGuid().ToString(),
                        LastAction = Guid.NewGuid().ToString(),
                    };
                    easpital.EMR_Payments.InsertOnSubmit(the_record);
                    payment_id = the_record.PaymentID;
                    // A null InvoicePayment is set to 0 first so the additions below do not yield
                    // null.
                    if (get_invoice.InvoicePayment == null)
                        get_invoice.InvoicePayment = 0;
                }
                else
                {
                    the_record = easpital.EMR_Payments.Where(c => c.PaymentID == payment_id).FirstOrDefault();
                    if (the_record == null)
                        throw new Exception("System cannot find the record");
                };

                var culture = new CultureInfo("en-US");
                the_record.ModifiedBy = user_id;
                the_record.ModifiedOn = DateTime.Now;
                the_record.LastAction = Guid.NewGuid().ToString();
                the_record.InvoiceID = invoice_id;
                DateTime payment_date = DateTime.Today;
                // Expects year/month/day with 12-hour time and an AM/PM designator, read with
                // en-US rules.
                DateTime.TryParseExact(payment_on, "yyyy/MM/dd hh:mm:ss tt", culture, DateTimeStyles.None, out payment_date);
                the_record.PaymentDate = payment_date;
                the_record.Remark = remark == "undefined" ? "" : remark;
                decimal duy_amount = 0;
                // An amount that does not parse becomes 0.
                decimal.TryParse(amount, out duy_amount);

                decimal amount_total = 0;

                decimal? currency_rate = db.Mst_CurrencyExchanges.Where(c => c.CurrencyExchangeID == currency).Select(c => c.CurrencyExchangeRate).FirstOrDefault();
                decimal? CurrencyExchangeRate = db.Mst_CurrencyExchanges.Where(c => c.CurrencyExchangeID == the_record.CurrencyExchangeID).Select(c => c.CurrencyExchangeRate).FirstOrDefault();
                // When an existing payment changes currency, its old amount is first moved from
                // the old rate to the new one, so the step below only has to apply the amount
                // difference at the new rate.
                if (the_record.CurrencyExchangeID != currency && the_record.CurrencyExchangeID != null)
                {
                    get_invoice.InvoicePayment -= the_record.PaymentAmount * CurrencyExchangeRate;
                    get_invoice.InvoicePayment += the_record.PaymentAmount * currency_rate;
                }
                // Worked case: old 100 at rate 1.5 (150 credited), new 80 at rate 2. The switch
                // gives 150 - 150 + 200 = 200, then 20 * 2 is subtracted, giving 160, which is 80
                // * 2.
                if (the_record.PaymentAmount > duy_amount)
                {
                    amount_total = Convert.ToDecimal(the_record.PaymentAmount) - duy_amount;
                    get_invoice.InvoicePayment = get_invoice.InvoicePayment - Convert.ToDecimal(amount_total * currency_rate);
                }
                else
                {
                    amount_total = duy_amount - Convert.ToDecimal(the_record.PaymentAmount);
                    get_invoice.InvoicePayment = get_invoice.InvoicePayment + Convert.ToDecimal(amount_total * currency_rate);
                }

                // Balance is recomputed from TotalCost rather than adjusted, and null values count
                // as 0.
                get_invoice.Balance = Convert.ToDecimal(get_invoice.TotalCost) - Convert.ToDecimal(get_invoice.InvoicePayment);

                the_record.PaymentAmount = duy_amount;
                the_record.CurrencyExchangeID = currency;

                // Must run before SubmitChanges, while the change set still holds the pending
                // edits. Inserts are not listed under Updates, so only the update path writes a
                // log entry of the changed members.
                OldValue = easpital.GetChangeSet().Updates.OfType<EMR_Payment>().FirstOrDefault();
                if (OldValue != null)
                {
                    if (!BRARETRO.Controllers.Controller_SystemLog.WirteUpdateLog(easpital.EMR_Payments.GetModifiedMembers(OldValue).ToList(), payment_id, user_id))
                    { }
                }
                easpital.SubmitChanges();
                return "Success~" + the_record.PaymentID;

            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }

        /// <summary>
        /// Returns the active payments of one invoice as a JSON array string. An empty searchText
        /// matches all of them; otherwise the invoice number or remark must contain it.
        /// </summary>
        public static string SearchAllPaymentJSON(string RequestID, string searchText, string invoice_id)
        {
            LINQ_BillingDataContext easpital = new LINQ_BillingDataContext();

            // The filter runs in the database, and the ordering by PaymentAmount, largest first,
            // runs in memory after ToList.
            var record = easpital.EMR_PaymentViews.Where(c => c.Active == true
                && c.InvoiceID == invoice_id
                && (searchText == "" || (searchText != "" && (c.InvoiceNo.Contains(searchText) || c.Remark.Contains(searchText))))
            ).ToList().OrderByDescending(c => c.PaymentAmount);

            // Dynamic member assignment on JObject creates a JSON property of the same name for
            // each field.
            dynamic jsonObjects = new Newtonsoft.Json.Linq.JArray();

            foreach (EMR_PaymentView res in record)
            {
                dynamic json = new Newtonsoft.Json.Linq.JObject();
                json.PaymentID = res.PaymentID; 
                json.PatientID = res.PatientID; 
                json.PaymentAmount = res.PaymentAmount;
                json.PaymentDate = res.PaymentDate; 
                json.CurrencyExchangeCode = res.CurrencyExchangeCode; 
                json.CurrencyExchangeID = res.CurrencyExchangeID;
                json.VisitID = res.VisitID; 
                json.InvoiceID = res.InvoiceID; 
                json.Remark = res.Remark;
                json.CreatedOn = res.CreatedOn;
                jsonObjects.Add(json);
            };

            return jsonObjects.ToString();
        }

        /// <summary>
        /// Searches active payments across all invoices by invoice number or remark.
        /// </summary>
        public static string do_single_search(string search_text, string RequestID)
        {
            LINQ_BillingDataContext easpital = new LINQ_BillingDataContext();

            List<string> records = easpital.EMR_PaymentViews.Where(c => (c.InvoiceNo.Contains(search_text) || c.Remark.Contains(search_text)) && c.Active == true).Select(c => c.PaymentAmount.ToString()).ToList();
            // Exactly one match returns "1~" and its amount; zero or several return "0~" and a
            // count message such as "Found 1,234 record(s)." using N0 grouping.
            if (records.Count == 1)
            {
                return "1~" + records[0];
            }
            else
            {
                return string.Format("0~Found {0} record(s).", records.Count.ToString("N0"));
            };
        }
    }
}
