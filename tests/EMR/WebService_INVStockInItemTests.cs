/*
 * Tests stock-in lines, using the stock-in helpers from the static Stock import. One line is saved
 * against a new stock-in. The same item again and a quantity above the reference quantity are both
 * refused. The list holds only the first line, and deleting it empties the list.
 */
using Xunit;
using static BRARETRO.Tests.EMR.Stock;

namespace BRARETRO.Tests.EMR
{
    public class WebService_INVStockInItemTests
    {
        const string Ws = "WebService_INVStockInItem";

        [Fact]
        public void Items_are_listed_and_a_repeated_item_or_a_quantity_beyond_the_invoice_is_refused()
        {
            string item = Api.Unique("I");
            string stockIn = Id(SaveStockIn("", "New", Location(), "INV-1"));
            string line = Id(SaveStockInItem(stockIn, item, "5", "5"));
            // The same item on the same stock-in is refused.
            Assert.Equal("Error~This item is already listed", SaveStockInItem(stockIn, item, "5", "5"));
            // A quantity of 6 against a reference quantity of 5 is refused, even for a new item.
            Assert.Equal("Error~Please check Qty and Ref Qty.", SaveStockInItem(stockIn, Api.Unique("I"), "6", "5"));
            var rows = Json(Post(Ws, "GetAllStockInItemDataJSON", ("stockIn_id", stockIn)));
            // Neither refused save added a row, so one line remains.
            Assert.Equal(1, rows.GetArrayLength());
            Assert.Equal(line, rows[0].GetProperty("StockInItemID").GetString());
            Assert.Equal(5m, rows[0].GetProperty("TotalInQty").GetDecimal());
            Assert.Equal("Success~", Post(Ws, "DeleteStockInItem", ("stockIn_item_id", line), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            Assert.Equal(0, Json(Post(Ws, "GetAllStockInItemDataJSON", ("stockIn_id", stockIn))).GetArrayLength());
        }
    }
}
