/*
 * Tests the sale invoice service with a fully linked invoice. It builds a city, a township in it,
 * a customer in that township and an item with no group. It then saves a cash invoice with one
 * line, resaves it, and checks how the discount, remark, date and line fields are stored. Filtered
 * listings by customer and township are checked, and the invoice is deleted twice.
 */
using Xunit;

namespace BRARETRO.Tests.Zalmefen
{
    public class WebService_SaleInvoiceTests
    {
        static readonly string Svc = Zal.Svc("WebService_SaleInvoice");

        /// <summary>
        /// The invoice number is sent empty, and the service returns the number it assigns as the
        /// third "~" field. The remark ends in a URL-encoded apostrophe (%27), other_amount1 is
        /// empty, and the discount and item lines vary per call.
        /// </summary>
        static string Save(string id, string customer, string discount, string items) => Api.Post(Svc, "SaveSaleInvoice", ("invoice_ID", id),
            ("way_ID", ""), ("customer_id", customer), ("invoice_Date", "2024/08/01 10:30:00 AM"), ("print_date", "2024/08/01 11:00:00 AM"),
            ("invoice_no", ""), ("invoice_type", "Cash"), ("remark", "r%27"), ("discount", discount), ("other_amount1", ""), ("other_note1", ""),
            ("other_amount2", "50"), ("other_note2", "delivery"), ("invoice_amount", "5000"), ("total_cost", "4900"), ("user_id", Api.Admin),
            ("itemNotes", items), ("RequestID", Api.Admin));

        [Fact]
        public void Sale_invoice_with_items_is_saved_listed_by_customer_and_deleted()
        {
            string cityCode = Api.Unique("CT");
            // Here the city name equals its code. Only the township name, "Township " followed by
            // its code, is checked later.
            string city = Zal.Id(Api.Post(Zal.Svc("WebService_MstCity"), "SaveCity", ("City_id", ""), ("user_id", Api.Admin), ("City_code", cityCode),
                ("City_name", cityCode), ("note", ""), ("RequestID", Api.Admin)));
            string township = Zal.Id(WebService_MstTownshipTests.Save("", Api.Unique("TS"), city));
            string customerName = Api.Unique("Buyer");
            string customer = Zal.Id(WebService_MstCustomerTests.Save("", customerName, township));
            // The item is saved with an empty group id and price "2500".
            string item = Zal.Id(WebService_MstItemTests.Save("", Api.Unique("Item"), "", "2500"));

            // Each invoice line is one "^"-separated record ending in "~". The test checks only
            // that one line is stored and that its QtyFoc reads "1.00".
            string saved = Save("", customer, "100", "1^" + item + "^1^2500^2^1^2000^free one^0~");
            string id = Zal.Id(saved);
            string invoiceNo = saved.Split('~')[2];
            // The resave sends the discount as the text "undefined" together with the same line,
            // and must echo the id and invoice number.
            Assert.Equal("Success~" + id + "~" + invoiceNo, Save(id, customer, "undefined", "1^" + item + "^1^2500^2^1^2000^free one^0~"));
            var invoice = Api.PostXml(Svc, "GetSaleInvoice", ("InvoiceID", id), ("RequestID", Api.Admin));
            // The "undefined" discount from the resave is stored as zero.
            Assert.Equal("0.00", Zal.Field(invoice, "Discount"));
            Assert.Equal("50.00", Zal.Field(invoice, "OtherAmount2"));
            // The remark was sent as "r" plus an encoded apostrophe, and only "r" is expected
            // back.
            Assert.Equal("r", Zal.Field(invoice, "Remark"));
            // The 12-hour time 10:30 AM is read back in ISO form as 10:30:00.
            Assert.StartsWith("2024-08-01T10:30:00", Zal.Field(invoice, "InvoiceDate"));
            Assert.StartsWith("Township TS", Zal.Field(invoice, "TownshipName"));
            var items = Api.PostXml(Svc, "GetInvoiceItemJSON", ("InvoiceID", id), ("RequestID", Api.Admin));
            // Resaving the same line still leaves one line, so the update replaces the lines
            // instead of adding to them.
            Assert.Single(items.Elements());
            Assert.Equal("1.00", Zal.Field(items.Elements().First(), "QtyFoc"));
            // Filtering by this customer within the invoice day must include the invoice number.
            Assert.Contains(invoiceNo, Api.Post(Svc, "GetAllInvoiceJSON", ("RequestID", Api.Admin), ("from_date", "2024-08-01"), ("to_date", "2024-08-01"),
                ("search_date", ""), ("search_period", "true"), ("Township_ID", ""), ("Customer_ID", customer)));
            // Filtering by this township from the following day on, with search_period "false",
            // must return an empty JSON array. No invoice for the new township is dated that late.
            Assert.Equal("[]", Api.Post(Svc, "GetAllInvoiceJSON", ("RequestID", Api.Admin), ("from_date", "2024-08-02"), ("to_date", ""),
                ("search_date", ""), ("search_period", "false"), ("Township_ID", township), ("Customer_ID", "")));
            // The township was given to the customer at save, so the township-filtered customer
            // list includes it.
            Assert.Contains(customerName, Api.Post(Svc, "GetAllCustomerJSONselected", ("RequestID", Api.Admin), ("township_id", township)));
            Assert.Equal("2500.00", Zal.Field(Api.PostXml(Svc, "GetUnitAndPriceByItemID", ("ItemID", item), ("RequestID", Api.Admin)), "Price"));
            Assert.Equal("1~" + id, Api.Post(Svc, "do_single_search", ("search_text", customerName), ("RequestID", Api.Admin)));

            Assert.Equal("Success~", Api.Post(Svc, "DeleteInvoice", ("InvoiceID", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            Assert.Equal("Error~We can't find", Api.Post(Svc, "DeleteInvoice", ("InvoiceID", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            // A save with a non-empty id that does not exist fails as an update, with its own
            // message distinct from the delete message.
            Assert.Equal("Error~System cannot find the record.", Save("no-such-invoice", customer, "", ""));
        }
    }
}
