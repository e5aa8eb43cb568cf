/*
 * Exercises the invoice service in three ways: an invoice pulls in the service items ordered for
 * its visit, the invoice-item report filters and sums by period, and a user with no rights is
 * refused. Billing supplies the save helpers, Item and the Invoice read-back, and Field is used to
 * read a named value from each read-back.
 */
using System.Text.Json;
using Xunit;
using static BRARETRO.Tests.EMR.Billing;

namespace BRARETRO.Tests.EMR
{
    public class WebService_EMRInvoiceTests
    {
        const string S = "WebService_EMRInvoice";

        [Fact]
        public void An_invoice_takes_the_service_items_ordered_for_its_visit()
        {
            string visit = Api.Unique("V"), patient = Api.Unique("P"), order = Id(SaveOrder("", visit, patient));
            string name = Api.Unique("Lab");
            var (service, unit) = Item("Service", name);
            Id(SaveOrderItem("", order, service, unit, 1500, 2));

            // Pulling ordered items needs an existing invoice, so an unknown invoice id is refused
            // before any invoice is saved.
            Assert.Equal("Error~Please save the invoice first.", Post(S, "GetServiceOrderItem", ("visit_id", visit), ("user_id", Api.Admin),
                ("invoice_id", "no-such-invoice"), ("RequestID", Api.Admin)));
            // The save answer is split on '~', and its third part is the invoice number that the
            // search below must return.
            string status = Api.Unique("New"), saved = SaveInvoice("", visit, patient, status), invoice = Id(saved), invoiceNo = saved.Split('~')[2];
            Assert.Equal("Success~", Post(S, "GetServiceOrderItem", ("visit_id", visit), ("user_id", Api.Admin), ("invoice_id", invoice), ("RequestID", Api.Admin)));

            var found = Invoice(invoice);
            // One ordered service line of 1500 and 2 becomes 3000.00, and Balance starts equal to
            // that total.
            Assert.Equal("3000.00", Field(found, "TotalCost"));
            Assert.Equal("3000.00", Field(found, "Balance"));
            Assert.Equal(invoice, Field(Api.PostXml(Svc + S + ".asmx", "GetInvoiceByVisit", ("visit_id", visit), ("RequestID", Api.Admin)), "InvoiceID"));
            Assert.Contains(status, Post(S, "GetAllInvoiceDataJSON", ("visit_id", visit)));
            // The unique status text finds exactly this invoice, answered as "1~" and its invoice
            // number.
            Assert.Equal("1~" + invoiceNo, Post(S, "do_single_search", ("search_text", status), ("RequestID", Api.Admin)));
            Assert.Contains(name, JsonDocument.Parse(Post(S, "GetInvoiceReport", ("invoice_id", invoice))).RootElement.GetProperty("Item").GetString());
            Assert.Equal("Error~System cannot find the record", SaveInvoice("no-such-invoice", visit, patient));

            Assert.Equal("Success~", Post(S, "DeleteInvoice", ("invoice_id", invoice), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            Assert.Equal("Error~We can't find", Post(S, "DeleteInvoice", ("invoice_id", invoice), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
        }

        [Fact]
        public void The_invoice_item_report_counts_and_sums_the_items_of_the_period()
        {
            string visit = Api.Unique("V"), invoice = Id(SaveInvoice("", visit, Api.Unique("P"))), name = Api.Unique("Drug");
            var (drug, tab) = Item("Brand", name);
            Id(SaveInvoiceItem("", invoice, drug, tab, 100, 4));
            Id(SaveInvoiceItem("", invoice, drug, tab, 100, 1));

            // The report may hold rows from other tests, so only rows with this test's unique item
            // name are kept; lines of 100 and 4 plus 100 and 1 give two rows summing to 400 + 100
            // = 500.
            var rows = JsonDocument.Parse(Post(S, "GetAllInvoiceItemJSON", ("RequestID", Api.Admin), ("from_date", "2026-12-01"), ("to_date", "2026-12-01"),
                ("search_period", "true"), ("station_id", ""))).RootElement.EnumerateArray().Where(r => r.GetProperty("ItemName").GetString() == name).ToList();
            Assert.Equal(2, rows.Count);
            Assert.Equal(500m, rows.Sum(r => r.GetProperty("TotalCost").GetDecimal()));
            // With search_period false and a different day given, the item name must not appear.
            Assert.DoesNotContain(name, Post(S, "GetAllInvoiceItemJSON", ("RequestID", Api.Admin), ("from_date", "2026-11-30"), ("to_date", "2026-11-30"),
                ("search_period", "false"), ("station_id", "")));
        }

        [Fact]
        public void A_user_without_rights_is_refused()
        {
            string none = SYSTEM.SystemTestData.NoRights;
            Assert.Equal("Error~No Access.", SaveInvoice("", Api.Unique("V"), "", "New", none));
            Assert.Contains("No Access.", Api.PostFailing(Svc + S + ".asmx", "GetAllInvoice", ("RequestID", none)));
        }
    }
}
