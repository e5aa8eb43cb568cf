/*
 * Saves, edits, lists and deletes an expiry entry on a line of a new stock-in. It also checks that
 * a user with no rights is refused. The helpers come from Stock.
 */
using Xunit;
using static BRARETRO.Tests.EMR.Stock;

namespace BRARETRO.Tests.EMR
{
    public class WebService_ExpireInTests
    {
        const string Ws = "WebService_ExpireIn";

        /// <summary>
        /// Sends an expiry date and quantity for one stock-in line. The remark is always "lot".
        /// </summary>
        static string Save(string id, string line, string date, string qty, string requestId = Api.Admin)
        {
            return Post(Ws, "SaveExpireIn", ("expirein_id", id), ("user_id", Api.Admin), ("expiredate", date), ("qty", qty), ("Remark", "lot"), ("stockInItemID", line), ("RequestID", requestId));
        }

        [Fact]
        public void Expiry_dates_of_a_stock_in_line_are_saved_listed_and_deleted()
        {
            string stockIn = Id(SaveStockIn("", "New", Location()));
            // The stock-in line holds 10, and the expiry entry is 4 at first and 6 after the edit.
            string line = Id(SaveStockInItem(stockIn, Api.Unique("I"), "10"));
            string expire = Id(Save("", line, "2030-01-31", "4"));
            Assert.Equal("Success~" + expire, Save(expire, line, "2030-02-28", "6"));
            // The first row of the line's expiry listing, parsed as JSON.
            var row = Json(Post(Ws, "GetAllExpireInJSONByStockIntem", ("RequestID", Api.Admin), ("StockInItemID", line)))[0];
            // The edit replaced both the quantity and the date, so the row shows 6 and the later
            // date.
            Assert.Equal(6m, row.GetProperty("Qty").GetDecimal());
            Assert.StartsWith("2030-02-28", row.GetProperty("ExpireDate").GetString());
            Assert.Equal("Success~", Post(Ws, "DeleteExpireIn", ("expirein_id", expire), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            Assert.Equal("Error~We can't find", Post(Ws, "DeleteExpireIn", ("expirein_id", expire), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            // Only part of the refusal text is checked, because the reply has more around it.
            Assert.Contains("You don't have permission", Save("", line, "2030-01-31", "1", BRARETRO.Tests.SYSTEM.SystemTestData.NoRights));
        }
    }
}
