/*
 * Checks that invoice lines drive the invoice's figures: lines are added, changed and removed, and
 * after each step the invoice is read back through Billing to compare TotalCost or Balance.
 */
using Xunit;
using static BRARETRO.Tests.EMR.Billing;

namespace BRARETRO.Tests.EMR
{
    public class WebService_EMRInvoiceItemTests
    {
        const string S = "WebService_EMRInvoiceItem";

        [Fact]
        public void Items_change_the_invoice_total_and_balance()
        {
            string visit = Api.Unique("V"), invoice = Id(SaveInvoice("", visit, Api.Unique("P"))), name = Api.Unique("Drug");
            var (drug, tab) = Item("Brand", name);
            string line = Id(SaveInvoiceItem("", invoice, drug, tab, 200, 5));
            Id(SaveInvoiceItem("", invoice, drug, tab, 300, 1));
            // Two lines, 200 and 5 then 300 and 1, give 1000 + 300 = 1300.00.
            Assert.Equal("1300.00", Field(Invoice(invoice), "TotalCost"));

            Assert.Equal("Success~" + line, SaveInvoiceItem(line, invoice, drug, tab, 200, 2));
            // Changing the first line to 200 and 2 gives 400 + 300 = 700.00, so Balance follows
            // the edited total.
            Assert.Equal("700.00", Field(Invoice(invoice), "Balance"));
            Assert.Contains(name, Api.PostXml(Svc + S + ".asmx", "GetItem", ("item_id", line), ("RequestID", Api.Admin)).ToString());
            Assert.Contains(name, Post(S, "GetAllInvoiceItemDataJSONbyVisitID", ("visit_id", visit), ("RequestID", Api.Admin)));
            Assert.Equal("Error~System cannot find the record", SaveInvoiceItem("no-such-line", invoice, drug, tab, 1, 1));

            Assert.Equal("Success~", Post(S, "DeleteInvoiceItem", ("invoice_item_id", line), ("invoice_id", invoice), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            // Deleting that line leaves only the 300 and 1 line, hence 300.00.
            Assert.Equal("300.00", Field(Invoice(invoice), "TotalCost"));
            Assert.Equal("Error~We can't find", Post(S, "DeleteInvoiceItem", ("invoice_item_id", line), ("invoice_id", invoice), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
        }
    }
}
