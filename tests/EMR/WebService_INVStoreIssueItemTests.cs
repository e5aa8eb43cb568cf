/*
 * Tests the item lines of a store issue. Stock of 9 is brought into a new location, and an issue
 * is raised against a request for 12. Its item row must show both the requested quantity and the
 * stock in hand. A quantity of 7 is then saved and read back.
 */
using Xunit;
using static BRARETRO.Tests.EMR.Stock;

namespace BRARETRO.Tests.EMR
{
    public class WebService_INVStoreIssueItemTests
    {
        const string Ws = "WebService_INVStoreIssueItem";

        /// <summary>
        /// Saves one issue item line. Unit quantity is 1, so the total equals the issue quantity.
        /// It is public and reused by the store issue and receipt item tests.
        /// </summary>
        public static string SaveItem(string id, string mrItem, string issue, string item, string qty)
        {
            return Post(Ws, "SaveIssueItem", ("issue_item_id", id), ("refId", mrItem), ("user_id", Api.Admin), ("issue_id", issue), ("generic_id", ""), ("item_id", item),
                ("issue_qty", qty), ("issue_barcode", ""), ("issue_uom", ""), ("unit_qty", "1"), ("total_qty", qty), ("otherIssueqty", "0"), ("totalotherIssueqty", "0"),
                ("remark", ""), ("RequestID", Api.Admin));
        }

        [Fact]
        public void Issue_items_come_from_the_request_with_the_stock_in_hand()
        {
            string loc = Location(), item = Api.Unique("I");
            StockIn(loc, item, "9");
            var (issue, issueItem, mrItem) = Issue(loc, item, "12");
            var row = Json(Post(Ws, "GetAllIssueItemDataJSON", ("issue_id", issue), ("RequestID", Api.Admin)))[0];
            Assert.Equal(12m, row.GetProperty("RequestQty").GetDecimal());
            Assert.Equal(9m, row.GetProperty("StockInHand").GetDecimal());
            Assert.Equal("Success~" + issueItem, SaveItem(issueItem, mrItem, issue, item, "7"));
            var saved = Api.PostXml(Svc + Ws + ".asmx", "GetItem", ("item_id", issueItem), ("ref_id", mrItem), ("RequestID", Api.Admin));
            // The saved total comes back with two decimals.
            Assert.Equal("7.00", saved.Elements().First(e => e.Name.LocalName == "TotalIssueQty").Value);
        }
    }
}
