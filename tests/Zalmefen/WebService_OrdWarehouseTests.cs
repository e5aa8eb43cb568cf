/*
 * Tests the warehouse service by saving a warehouse and then updating only its address. It reads
 * the new address back, lists and searches by name, and deletes the warehouse twice.
 */
using Xunit;

namespace BRARETRO.Tests.Zalmefen
{
    public class WebService_OrdWarehouseTests
    {
        static readonly string Svc = Zal.Svc("WebService_OrdWarehouse");

        static string Save(string id, string name, string address) => Api.Post(Svc, "SaveWarehouse", ("warehouse_id", id), ("name", name),
            ("address", address), ("RequestID", Api.Admin));

        [Fact]
        public void Warehouse_is_saved_updated_found_and_deleted()
        {
            string name = Api.Unique("WH");
            string id = Zal.Id(Save("", name, "Mandalay"));
            // The name stays the same and only the address changes, so the lookup below must show
            // the second address.
            Assert.Equal("Success~" + id, Save(id, name, "Yangon"));
            Assert.Equal("Yangon", Zal.Field(Api.PostXml(Svc, "GetWarehouse", ("warehouse_id", id), ("RequestID", Api.Admin)), "WarehouseAddress"));
            Assert.Contains(name, Api.Post(Svc, "GetAllWarehouseJSON", ("RequestID", Api.Admin)));
            Assert.Equal("1~" + id, Api.Post(Svc, "do_single_search", ("search_text", name), ("RequestID", Api.Admin)));
            Assert.Equal("Success~", Api.Post(Svc, "DeleteWarehouse", ("warehouse_id", id), ("RequestID", Api.Admin)));
            Assert.Equal("Error~We can't find", Api.Post(Svc, "DeleteWarehouse", ("warehouse_id", id), ("RequestID", Api.Admin)));
        }
    }
}
