/*
 * Tests stock-exception lines. A line is added to a new "Expired" exception and re-saved with a
 * new quantity. It is then read back and deleted, and the exception's list must end up empty.
 * SaveItem is public so the stock-exception tests can add lines.
 */
using Xunit;
using static BRARETRO.Tests.EMR.Stock;

namespace BRARETRO.Tests.EMR
{
    public class WebService_INVStockExceptionItemTests
    {
        const string Ws = "WebService_INVStockExceptionItem";

        /// <summary>
        /// Unlike the other line helpers, the id comes first. An empty id creates a line, and the
        /// line's id updates it. Price and cost are fixed.
        /// </summary>
        public static string SaveItem(string id, string exception, string item, string qty)
        {
            return Post(Ws, "SaveStockExceptionItem", ("exception_item_id", id), ("exception_id", exception), ("generic_id", ""), ("item_id", item), ("unit", ""),
                ("qty", qty), ("price", "100"), ("cost", "500"), ("remark", ""), ("RequestID", Api.Admin));
        }

        [Fact]
        public void Exception_items_are_listed_and_deleted()
        {
            string exception = Id(WebService_INVStockExceptionTests.Save("", "New", "Expired", Location())), item = Api.Unique("I");
            string line = Id(SaveItem("", exception, item, "2"));
            // Re-saving with the line id changes the quantity from 2 to 3 and replies with that
            // id.
            Assert.Equal("Success~" + line, SaveItem(line, exception, item, "3"));
            var row = Json(Post(Ws, "GetAllStockExceptionItemJson", ("exception_id", exception), ("RequestID", Api.Admin)))[0];
            Assert.Equal(item, row.GetProperty("ItemID").GetString());
            // QTY is read as a JSON string, so it is compared with "3" and not with a number.
            Assert.Equal("3", row.GetProperty("QTY").GetString());
            // The line's id is sent in the parameter named exception_id.
            Assert.Equal("Success~", Post(Ws, "DeleteStockExceptionItem", ("exception_id", line), ("RequestID", Api.Admin)));
            // The exception has no lines left after the deletion.
            Assert.Equal(0, Json(Post(Ws, "GetAllStockExceptionItemJson", ("exception_id", exception), ("RequestID", Api.Admin))).GetArrayLength());
        }
    }
}
