/*
 * Tests an order from creation to invoice. The test first builds a group, two items and a customer
 * through the other tests' Save methods. It saves an order with two lines and replaces them with
 * one line. After checking the order views, it converts the order to an invoice and reads that
 * invoice through the sale invoice service. Finally it deletes the order and checks that later
 * calls on it report a missing record.
 */
using Xunit;

namespace BRARETRO.Tests.Zalmefen
{
    public class WebService_OrderTests
    {
        static readonly string Svc = Zal.Svc("WebService_Order");

        /// <summary>
        /// order_no is sent empty, and the service returns the number it assigns as the third "~"
        /// field of the reply. The order amount is fixed at 3000, and that figure later reappears
        /// as the invoice total.
        /// </summary>
        static string Save(string id, string customer, string items) => Api.Post(Svc, "SaveOrder", ("order_ID", id), ("order_no", ""),
            ("order_date", "2024/07/01"), ("customer_id", customer), ("order_status", "New"), ("order_amount", "3000"), ("order_note", "urgent"),
            ("user_id", Api.Admin), ("itemNotes", items), ("RequestID", Api.Admin));

        /// <summary>
        /// Splitting on a string gives one more piece than there are occurrences. For example,
        /// "a&lt;X&gt;b&lt;X&gt;" split on "&lt;X&gt;" gives 3 pieces, so the count is 2.
        /// </summary>
        static int Count(string text, string part) { return text.Split(part).Length - 1; }

        [Fact]
        public void Order_with_items_is_saved_converted_to_an_invoice_and_deleted()
        {
            string group = Zal.Id(WebService_MstItemGroupTests.Save("", Api.Unique("IG")));
            string item1 = Zal.Id(WebService_MstItemTests.Save("", Api.Unique("Item"), group, "1000"));
            string item2 = Zal.Id(WebService_MstItemTests.Save("", Api.Unique("Item"), group, "1000"));
            string customerName = Api.Unique("Buyer");
            string customer = Zal.Id(WebService_MstCustomerTests.Save("", customerName));

            // Each order line is a "^"-separated record ending in "~", and the third field is the
            // quantity, as the OrderQty check after the update shows. This save carries two lines.
            string saved = Save("", customer, "1^" + item1 + "^2^1000^800^first~2^" + item2 + "^1^1000^900^second~");
            string id = Zal.Id(saved);
            // The reply has the form "Success~id~number", so index 2 is the assigned order number.
            string orderNo = saved.Split('~')[2];
            Assert.NotEqual("", orderNo);
            Assert.Equal(2, Count(Api.PostXml(Svc, "GetOrderItemJSON", ("OrderID", id), ("RequestID", Api.Admin)).ToString(), "<OrderItemID>"));
            // Resaving with a single line replaces the earlier lines rather than adding to them.
            // The line count drops from 2 to 1, and the order keeps its number.
            Assert.Equal("Success~" + id + "~" + orderNo, Save(id, customer, "1^" + item1 + "^3^1000^800^only~"));
            var items = Api.PostXml(Svc, "GetOrderItemJSON", ("OrderID", id), ("RequestID", Api.Admin));
            Assert.Equal(1, Count(items.ToString(), "<OrderItemID>"));
            // The one remaining line was sent with quantity 3, which is read back as "3.00".
            Assert.Equal("3.00", Zal.Field(items.Elements().First(), "OrderQty"));
            Assert.Equal(customerName, Zal.Field(Api.PostXml(Svc, "GetOrder", ("OrderID", id), ("RequestID", Api.Admin)), "CustomerName"));
            Assert.Contains(customerName, Api.Post(Svc, "GetAllOrderJSON", ("RequestID", Api.Admin), ("from_date", "2024-07-01"), ("to_date", "2024-07-01"),
                ("search_date", ""), ("search_period", "true")));
            Assert.Equal("1~" + id, Api.Post(Svc, "do_single_search", ("search_text", customerName), ("RequestID", Api.Admin)));
            // The item was saved with price "1000", and this lookup returns it with two decimals.
            Assert.Equal("1000.00", Zal.Field(Api.PostXml(Svc, "GetPriceByItemID", ("ItemID", item1), ("RequestID", Api.Admin)), "Price"));

            // Before conversion, no invoice is linked to the order.
            Assert.Equal("Error~We can't find", Api.Post(Svc, "GetInvoiceDetailByOrderID", ("OrderID", id), ("RequestID", Api.Admin)));
            // The conversion creates the invoice that the next call finds by order id.
            Assert.Equal("Success~", Api.Post(Svc, "ConvertOrderToInvoice", ("OrderID", id), ("RequestID", Api.Admin)));
            string invoice = Zal.Id(Api.Post(Svc, "GetInvoiceDetailByOrderID", ("OrderID", id), ("RequestID", Api.Admin)));
            // After conversion the order's status reads "Invoiced".
            Assert.Equal("Invoiced", Zal.Field(Api.PostXml(Svc, "GetOrder", ("OrderID", id), ("RequestID", Api.Admin)), "OrdeStatus"));
            string invoiceSvc = Zal.Svc("WebService_SaleInvoice");
            var sale = Api.PostXml(invoiceSvc, "GetSaleInvoice", ("InvoiceID", invoice), ("RequestID", Api.Admin));
            // The converted invoice is of type Credit and carries the order amount as its total.
            // It also has the order's customer name and one invoice line for the one order line.
            Assert.Equal("Credit", Zal.Field(sale, "InvoiceType"));
            Assert.Equal("3000.00", Zal.Field(sale, "TotalCost"));
            Assert.Equal(customerName, Zal.Field(sale, "CustomerName"));
            Assert.Equal(1, Count(Api.PostXml(invoiceSvc, "GetInvoiceItemJSON", ("InvoiceID", invoice), ("RequestID", Api.Admin)).ToString(), "<InvoiceItemID>"));

            Assert.Equal("Success~", Api.Post(Svc, "DeleteOrder", ("OrderID", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            Assert.Equal("Error~We can't find", Api.Post(Svc, "DeleteOrder", ("OrderID", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            // Once the order is deleted, converting it again reports a missing record.
            Assert.Equal("Error~We can't find", Api.Post(Svc, "ConvertOrderToInvoice", ("OrderID", id), ("RequestID", Api.Admin)));
            // A save with a non-empty id that does not exist is handled as an update. It fails
            // with its own message, which differs from the delete message.
            Assert.Equal("Error~System cannot find the record.", Save("no-such-order", customer, ""));
        }
    }
}
