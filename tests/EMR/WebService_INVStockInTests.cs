/*
 * Exercises the stock-in web service end to end. A stock-in is saved at a fresh location, read
 * back with that location, found in the day's list and deleted. A save by a user without rights is
 * refused. The save and lookup helpers come from the shared Stock class, imported statically.
 */
using Xunit;
using static BRARETRO.Tests.EMR.Stock;

namespace BRARETRO.Tests.EMR
{
    public class WebService_INVStockInTests
    {
        const string Ws = "WebService_INVStockIn";

        [Fact]
        public void Stock_in_is_saved_listed_found_and_deleted()
        {
            string loc = Location();
            string id = Id(SaveStockIn("", "New", loc));
            var detail = Api.PostXml(Svc + Ws + ".asmx", "GetStockInDetail", ("stockIn_id", id), ("RequestID", Api.Admin));
            Assert.Equal(loc, detail.Elements().First(e => e.Name.LocalName == "LocationID").Value);
            Assert.Contains(id, Post(Ws, "GetAllStockInJSON", ("RequestID", HeadOffice), ("from_date", Today), ("to_date", Today), ("search_date", Today), ("search_period", "true")));
            Assert.Equal("Success~" + id, Post(Ws, "DeleteStockIn", ("stockIn_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            // Deleting an id that was never saved gets the not-found error in place of a success
            // reply.
            Assert.Equal("Error~We can't find", Post(Ws, "DeleteStockIn", ("stockIn_id", Api.Unique("X")), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
        }

        [Fact]
        public void Stock_in_needs_the_right_to_create()
        {
            Assert.Contains("You don't have permission", SaveStockIn("", "New", Location(), "", BRARETRO.Tests.SYSTEM.SystemTestData.NoRights));
        }
    }
}
