/*
 * Tests stock exceptions. A "FOC (In)" exception with one line of 5 is saved as New, which must
 * leave the balance untouched. Saving it again as Completed must bring the 5 in with no separate
 * stock-service call. The exception is then read, listed and deleted, and an unknown id gets this
 * service's own not-found text. Save is public for the exception-line tests.
 */
using Xunit;
using static BRARETRO.Tests.EMR.Stock;

namespace BRARETRO.Tests.EMR
{
    public class WebService_INVStockExceptionTests
    {
        const string Ws = "WebService_INVStockException";

        public static string Save(string id, string status, string type, string location)
        {
            return Post(Ws, "SaveStockException", ("exception_id", id), ("exception_date", Now), ("exception_status", status), ("user_name", "Store keeper"),
                ("exception_type", type), ("request_by_id", Api.Admin), ("request_on", Now), ("status_by_id", Api.Admin), ("status_on", Now), ("from_location_id", location),
                ("to_location_id", ""), ("from_station_id", ""), ("to_station_id", ""), ("exception_desp", "found in store"), ("RequestID", Api.Admin));
        }

        [Fact]
        public void A_completed_free_stock_exception_comes_into_the_location()
        {
            string loc = Location(), item = Api.Unique("I");
            string saved = Save("", "New", "FOC (In)", loc);
            string id = Id(saved);
            Id(WebService_INVStockExceptionItemTests.SaveItem("", id, item, "5"));
            // While the exception is New, nothing has entered the location.
            Assert.Equal(0m, Balance(item, loc));
            // Saving it as Completed echoes the creation reply and adds the 5 units at once.
            Assert.Equal(saved, Save(id, "Completed", "FOC (In)", loc));
            Assert.Equal(5m, Balance(item, loc));
            var found = Api.PostXml(Svc + Ws + ".asmx", "GetStockException", ("exception_id", id), ("RequestID", Api.Admin));
            Assert.Equal("Completed", found.Elements().First(e => e.Name.LocalName == "Status").Value);
            Assert.Contains(id, Post(Ws, "GetAllStockExceptionJSON", ("RequestID", Api.Admin), ("from_date", Today), ("to_date", Today), ("search_date", Today), ("search_period", "true")));
            Assert.Equal("Success~", Post(Ws, "DeleteStockException", ("exception_id", id), ("RequestID", Api.Admin)));
            // A random id is refused with "The record is not found.", which is worded differently
            // from the other services.
            Assert.Equal("Error~The record is not found.", Post(Ws, "DeleteStockException", ("exception_id", Api.Unique("X")), ("RequestID", Api.Admin)));
        }
    }
}
