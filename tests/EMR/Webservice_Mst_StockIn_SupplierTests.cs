/*
 * Takes one supplier through save, read-back, two list reads, single search and delete. It then
 * checks that a create with the NoRights id is refused. Save fixes every field except id, name and
 * request id.
 */
using Xunit;
using static BRARETRO.Tests.EMR.MasterData;

namespace BRARETRO.Tests.EMR
{
    public class Webservice_Mst_StockIn_SupplierTests
    {
        const string Svc = "Webservice_Mst_StockIn_Supplier";

        /// <summary>
        /// The supplier code is left empty and the other fields are fixed placeholders.
        /// </summary>
        static string Save(string id, string name, string requestId = Api.Admin)
        {
            return Post(Svc, "SaveSupplier", ("Supplier_id", id), ("user_id", Api.Admin), ("Supplier_code", ""), ("Supplier_name", name), ("email", "e"),
                ("contact_info", "c"), ("contact_person", "p"), ("source", "s"), ("start_date", "2026/12/01"), ("description", "d"), ("RequestID", requestId));
        }

        [Fact]
        public void Supplier_is_saved_found_and_deleted()
        {
            string name = Api.Unique("S");
            string id = Id(Save("", name));
            // GetSupplier returns the saved Supplier_name in its SupplierName field.
            Assert.Equal(name, Field(Svc, "GetSupplier", "SupplierName", ("Supplier_id", id), ("RequestID", Api.Admin)));
            Assert.Contains(id, Post(Svc, "GetAllSupplierJSON", ("RequestID", Api.Admin)));
            Assert.Contains(id, Post(Svc, "GetAllSupplierDataJSON", ("RequestID", Api.Admin)));
            Assert.Equal("1~" + id, Post(Svc, "do_single_search", ("search_text", name), ("RequestID", Api.Admin)));
            Assert.Equal("Success~", Post(Svc, "DeleteSupplier", ("Supplier_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            Assert.Equal("Error~We can't find", Post(Svc, "DeleteSupplier", ("Supplier_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            // The name is reused on purpose, and the NoRights id must get the create-permission
            // message.
            Assert.Equal("Error: You don't have permission to create this record.", Save("", name, NoRights));
        }
    }
}
