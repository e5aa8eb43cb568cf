/*
 * Checks that a payment lowers an invoice balance by its amount times its currency's rate. It uses
 * the Billing helpers to build an invoice with one item and two currencies, then records, edits,
 * finds and deletes a payment against that invoice.
 */
using Xunit;
using static BRARETRO.Tests.EMR.Billing;

namespace BRARETRO.Tests.EMR
{
    public class WebService_EMR_PaymentTests
    {
        const string S = "WebService_EMR_Payment";

        static string SavePayment(string id, string invoice, string amount, string currency, string remark)
        {
            // The payment date is always Billing.On. The currency is a currency id, not a code.
            return Post(S, "SavePayment", ("payment_id", id), ("user_id", Api.Admin), ("invoice_id", invoice), ("payment_on", On), ("amount", amount),
                ("remark", remark), ("currency", currency), ("RequestID", Api.Admin));
        }

        [Fact]
        public void Payments_in_a_currency_reduce_the_invoice_balance()
        {
            string invoice = Id(SaveInvoice("", Api.Unique("V"), Api.Unique("P"))), name = Api.Unique("Drug"), remark = Api.Unique("paid ");
            var (drug, tab) = Item("Brand", name);
            Id(SaveInvoiceItem("", invoice, drug, tab, 1000, 5));
            // Two currencies with unique codes: one with rate 1 and one with rate 2000.
            string mmk = Id(Post("WebService_Mst_CurrencyExchange", "SaveCurrency", ("currency_id", ""), ("currency_code", Api.Unique("K")),
                ("currency_name", "Kyat"), ("currency_rate", "1"), ("RequestID", Api.Admin)));
            string usd = Id(Post("WebService_Mst_CurrencyExchange", "SaveCurrency", ("currency_id", ""), ("currency_code", Api.Unique("D")),
                ("currency_name", "Dollar"), ("currency_rate", "2000"), ("RequestID", Api.Admin)));

            string payment = Id(SavePayment("", invoice, "1000", mmk, remark));
            // The invoice starts at 5000.00, as the balance after deletion shows. Paying 1000 at
            // rate 1 leaves 4000.00.
            Assert.Equal("4000.00", Field(Invoice(invoice), "Balance"));
            // Editing replaces the earlier payment instead of adding to it. Here 1 at rate 2000
            // counts as 2000, so the balance is 5000 − 2000 = 3000.00.
            Assert.Equal("Success~" + payment, SavePayment(payment, invoice, "1", usd, remark));
            Assert.Equal("3000.00", Field(Invoice(invoice), "Balance"));
            Assert.Equal("2000.00", Field(Invoice(invoice), "InvoicePayment"));

            Assert.Contains(remark, Api.PostXml(Svc + S + ".asmx", "GetPayment", ("payment_id", payment), ("RequestID", Api.Admin)).ToString());
            Assert.Contains(payment, Post(S, "SearchAllPaymentJSON", ("RequestID", Api.Admin), ("searchText", ""), ("invoice_id", invoice)));
            // The search reply carries the amount as stored in its own currency, 1.00, not the
            // converted 2000.
            Assert.Equal("1~1.00", Post(S, "do_single_search", ("search_text", remark), ("RequestID", Api.Admin)));
            Assert.Equal("Error~System cannot find the record", SavePayment("no-such-payment", invoice, "1", mmk, ""));

            Assert.Equal("Success~", Post(S, "DeletePayment", ("payment_id", payment), ("invoice_id", invoice), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            // Deleting the payment restores the full 5000.00.
            Assert.Equal("5000.00", Field(Invoice(invoice), "Balance"));
            Assert.Equal("Error~We can't find", Post(S, "DeletePayment", ("payment_id", payment), ("invoice_id", invoice), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
        }
    }
}
