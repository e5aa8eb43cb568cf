/*
 * Tests store receipts raised from purchase orders. Completing an order for 12 of a fresh item
 * leads to a receipt whose reference number is the order number. Once that receipt's line is
 * filled, the receipt is marked Received and posted, and the location then holds 12. SaveReceipt
 * is public and reused by the receipt item tests.
 */
using Xunit;
using static BRARETRO.Tests.EMR.Stock;

namespace BRARETRO.Tests.EMR
{
    public class WebService_INVStoreReceiptTests
    {
        const string Ws = "WebService_INVStoreReceipt";

        /// <summary>
        /// An empty id creates a receipt, and passing an existing id with a new status updates it.
        /// </summary>
        public static string SaveReceipt(string id, string status, string refType, string refNo, string location)
        {
            return Post(Ws, "SaveReceipt", ("receipt_id", id), ("user_id", Api.Admin), ("receipt_no", ""), ("receipt_on", Now), ("status", status), ("ref_type", refType),
                ("ref_id", ""), ("ref_no", refNo), ("reason", "Purchase"), ("supplier_id", ""), ("receipt_by", Api.Admin), ("location_id", location), ("remark", ""), ("RequestID", Api.Admin));
        }

        [Fact]
        public void A_received_purchase_order_comes_into_the_location()
        {
            string loc = Location(), item = Api.Unique("I");
            string saved = WebService_Fin_POTests.SavePO("", "New");
            // The third '~'-separated field of the save reply is the order number, which the
            // receipt later carries as its reference.
            string po = Id(saved), poNo = saved.Split('~')[2];
            Id(WebService_Fin_POItemTests.SaveItem(po, item, "12", "1200"));
            // The test never saves this receipt itself; it looks the receipt up only after the
            // order is saved as Completed.
            Id(WebService_Fin_POTests.SavePO(po, "Completed", "1200"));
            string receipt = null;
            // The receipt is picked from the day's list by its reference number. If none matches,
            // receipt stays null.
            foreach (var r in Json(Post(Ws, "GetAllReceiptJSON", ("RequestID", Api.Admin), ("from_date", Today), ("to_date", Today), ("search_date", Today), ("search_period", "true"))).EnumerateArray())
                if (r.GetProperty("SRRefNo").GetString() == poNo) receipt = r.GetProperty("ReceiptID").GetString();
            var line = Json(Post("WebService_INVStoreReceiptItem", "GetAllReceiptItemDataJSON", ("receipt_id", receipt)))[0];
            Assert.Equal(12m, line.GetProperty("RefQty").GetDecimal());
            Id(WebService_INVStoreReceiptItemTests.SaveItem(line.GetProperty("ReceiptItemID").GetString(), receipt, item, "12", "12", loc));
            Id(SaveReceipt(receipt, "Received", "PurchaseOrder", poNo, loc));
            Assert.Equal("Success", Post("WebService_Stock", "update_stock_transaction", ("transactionType", "store_receipt"), ("transactionID", receipt)));
            // The 12 received become the location's balance once the receipt is posted.
            Assert.Equal(12m, Balance(item, loc));
            Assert.Equal("Success~", Post(Ws, "DeleteReceipt", ("receipt_id", receipt), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            Assert.Equal("Error~We can't find", Post(Ws, "DeleteReceipt", ("receipt_id", receipt), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
        }
    }
}
