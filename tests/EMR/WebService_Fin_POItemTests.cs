/*
 * Tests purchase-order lines. A line is saved on a new order, read back with its remaining
 * quantity, and deleted. Deleting it must bring the order's item cost back to zero. SaveItem is
 * public so the purchase-order tests can price an order, and Post, Id, Json and Svc come from the
 * static Stock import.
 */
using Xunit;
using static BRARETRO.Tests.EMR.Stock;

namespace BRARETRO.Tests.EMR
{
    public class WebService_Fin_POItemTests
    {
        const string Ws = "WebService_Fin_POItem";

        /// <summary>
        /// The unit price is fixed at 100, and the given cost is sent as the total cost, the
        /// balance and the final price. A quantity of 4 with a cost of 400 is therefore consistent.
        /// </summary>
        public static string SaveItem(string po, string item, string qty, string cost, string id = "")
        {
            return Post(Ws, "SavePOItem", ("po_item_id", id), ("user_id", Api.Admin), ("po_id", po), ("generic_id", ""), ("item_id", item), ("po_qty", qty), ("unit", ""),
                ("unit_qty", "1"), ("total_qty", qty), ("total_unit_qty", qty), ("price", "100"), ("currency", ""), ("total_cost", cost), ("remark", ""), ("foc_qty", "0"),
                ("discount", "0"), ("discount_percent", "0"), ("balance_item", cost), ("final_price", cost), ("RequestID", Api.Admin));
        }

        [Fact]
        public void Items_are_listed_and_their_removal_takes_their_cost_off_the_order()
        {
            string po = Id(WebService_Fin_POTests.SavePO("", "New")), item = Api.Unique("I");
            string line = Id(SaveItem(po, item, "4", "400"));
            // The order's first and only row carries the item id.
            var row = Json(Post(Ws, "GetAllPOItemDataJSON", ("po_id", po)))[0];
            Assert.Equal(item, row.GetProperty("ItemID").GetString());
            // Nothing has been received, so the remaining quantity equals the ordered 4.
            Assert.Equal(4m, row.GetProperty("RemainingQty").GetDecimal());
            Assert.Equal("Success~", Post(Ws, "DeletePOItem", ("po_item_id", line), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            // With its only line deleted, the order's TotalItemCost reads "0.00", formatted to two
            // decimals.
            Assert.Equal("0.00", Api.PostXml(Svc + "WebService_Fin_PO.asmx", "GetPO", ("po_id", po), ("RequestID", Api.Admin)).Elements().First(e => e.Name.LocalName == "TotalItemCost").Value);
            // A second deletion of the same line is refused.
            Assert.Equal("Error~We can't find", Post(Ws, "DeletePOItem", ("po_item_id", line), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
        }
    }
}
