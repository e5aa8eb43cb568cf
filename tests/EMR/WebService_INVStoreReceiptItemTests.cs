/*
 * Tests receipt items that come from a store issue. After 6 of an item are issued, a receipt that
 * names the issue by its number gets a line for that item, with the issued 6 as its reference
 * quantity. That line is then saved with 5 received and deleted twice.
 */
using Xunit;
using static BRARETRO.Tests.EMR.Stock;

namespace BRARETRO.Tests.EMR
{
    public class WebService_INVStoreReceiptItemTests
    {
        const string Ws = "WebService_INVStoreReceiptItem";

        /// <summary>
        /// Saves one receipt item line. The reference quantity and the received quantity are sent
        /// separately, and a unit quantity of 1 makes the total equal the received quantity.
        /// </summary>
        public static string SaveItem(string id, string receipt, string item, string refQty, string qty, string location)
        {
            return Post(Ws, "SaveReceiptItem", ("receipt_item_id", id), ("user_id", Api.Admin), ("receipt_id", receipt), ("generic_id", ""), ("item_id", item), ("unit_id", ""),
                ("ref_qty", refQty), ("receipt_qty", qty), ("unit_qty", "1"), ("total_qty", qty), ("location_id", location), ("remark", ""), ("RequestID", Api.Admin));
        }

        [Fact]
        public void A_receipt_of_a_store_issue_lists_the_issued_items()
        {
            string loc = Location(), item = Api.Unique("I");
            StockIn(loc, item, "10");
            var (issue, issueItem, mrItem) = Issue(loc, item, "6");
            Id(WebService_INVStoreIssueItemTests.SaveItem(issueItem, mrItem, issue, item, "6"));
            // The receipt refers to the issue by its issue number, which is read from the issue's
            // item rows.
            string issueNo = Json(Post("WebService_INVStoreIssueItem", "GetAllIssueItemDataJSON", ("issue_id", issue), ("RequestID", Api.Admin)))[0].GetProperty("IssueNo").GetString();
            // The receipt is made at a second new location, so only the issue number ties it to
            // the issue.
            string receipt = Id(WebService_INVStoreReceiptTests.SaveReceipt("", "New", "StoreIssue", issueNo, Location()));
            var line = Json(Post(Ws, "GetAllReceiptItemDataJSON", ("receipt_id", receipt)))[0];
            Assert.Equal(item, line.GetProperty("ItemID").GetString());
            Assert.Equal(6m, line.GetProperty("RefQty").GetDecimal());
            string id = line.GetProperty("ReceiptItemID").GetString();
            // Receiving 5 of the 6 referenced is accepted and answered with the line's own id.
            Assert.Equal("Success~" + id, SaveItem(id, receipt, item, "6", "5", loc));
            Assert.Equal("Success~", Post(Ws, "DeleteReceiptItem", ("receipt_item_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            Assert.Equal("Error~We can't find", Post(Ws, "DeleteReceiptItem", ("receipt_item_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
        }
    }
}
