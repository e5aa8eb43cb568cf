/*
 * Tests purchase orders. An order is created, a line is added, and its totals are read back. The
 * order is then completed, and completion must open exactly one store receipt that quotes the
 * order number. The order can then be found by that number and deleted once. SavePO fixes every
 * field but the id, status and item cost, with commercial tax at 10 percent. It is public so that
 * the order-line tests can make an order.
 */
using Xunit;
using static BRARETRO.Tests.EMR.Stock;

namespace BRARETRO.Tests.EMR
{
    public class WebService_Fin_POTests
    {
        const string Ws = "WebService_Fin_PO";

        /// <summary>
        /// An empty id creates an order. The item cost is empty on creation and is passed only when
        /// completing.
        /// </summary>
        public static string SavePO(string id, string status, string totalItemCost = "")
        {
            return Post(Ws, "SavePO", ("po_id", id), ("po_date", Now), ("CreditDueDate", Now), ("supplier_id", ""), ("InternalPONo", "IN-1"), ("Status", status),
                ("TotalItemCost", totalItemCost), ("Other1Title", ""), ("Other1Amount", ""), ("Other2Title", ""), ("Other2Amount", ""), ("Currency", "MMK"), ("TotalCost", ""),
                ("CommercialTaxPercent", "10"), ("CommercialTax", ""), ("VoucherPayAmount", "0"), ("CreditPaidAmount", "0"), ("Balance", ""), ("PaymentStatus", "Unpaid"),
                ("remark", "order"), ("approve_by", Api.Admin), ("RequestID", Api.Admin));
        }

        /// <summary>
        /// Reads one element of GetPO's XML reply by its local name.
        /// </summary>
        static string Field(string po, string name)
        {
            return Api.PostXml(Svc + Ws + ".asmx", "GetPO", ("po_id", po), ("RequestID", Api.Admin)).Elements().First(e => e.Name.LocalName == name).Value;
        }

        [Fact]
        public void Purchase_order_with_items_totals_them_and_its_completion_opens_one_store_receipt()
        {
            string saved = SavePO("", "New");
            // The reply's third part is the order number, which the receipt lookup and the search
            // use.
            string po = Id(saved), no = saved.Split('~')[2];
            Id(WebService_Fin_POItemTests.SaveItem(po, Api.Unique("I"), "10", "1000"));
            // One line of 10 units costing 1000 gives an item cost of 1000.00, and adding 10
            // percent commercial tax gives a total of 1100.00.
            Assert.Equal("1000.00", Field(po, "TotalItemCost"));
            Assert.Equal("1100.00", Field(po, "TotalCost"));
            // Remain equals the ordered quantity of 10.
            Assert.Equal("10.00", Field(po, "Remain"));
            // Completing the order echoes the same reply as its creation, with the same id and
            // number.
            Assert.Equal(saved, SavePO(po, "Completed", "1000"));
            // the order's number is of its own series, so the receipt quoting it is the order's alone
            Assert.Matches(@"^FIN_PO-\d+$", no);
            // Exactly one receipt in today's list has this order's number as its reference and
            // PurchaseOrder as its type.
            Assert.Single(Json(Post("WebService_INVStoreReceipt", "GetAllReceiptJSON", ("RequestID", Api.Admin), ("from_date", Today), ("to_date", Today),
                ("search_date", Today), ("search_period", "true"))).EnumerateArray(), r => r.GetProperty("SRRefNo").GetString() == no && r.GetProperty("SRRefType").GetString() == "PurchaseOrder");
            // Opening a second receipt for the same order is refused while the first receipt is
            // still New.
            Assert.Equal("Error~This PO is already opened with new status in receive form. Pls complete first voucher.",
                WebService_INVStoreReceiptTests.SaveReceipt("", "New", "PurchaseOrder", no, ""));
            Assert.Equal("1~" + po, Post(Ws, "do_single_search", ("search_text", no), ("RequestID", Api.Admin)));
            Assert.Equal("Success~", Post(Ws, "DeletePO", ("po_id", po), ("RequestID", Api.Admin)));
            Assert.Equal("Error~We can't find", Post(Ws, "DeletePO", ("po_id", po), ("RequestID", Api.Admin)));
        }
    }
}
