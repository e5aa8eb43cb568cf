/*
 * Exercises the unit web service over one unit's life: create, rename under the same id, read
 * back, list, search and delete, with a repeated delete expected to fail.
 */
using Xunit;

namespace BRARETRO.Tests.Zalmefen
{
    public class WebService_UnitTests
    {
        static readonly string Svc = Zal.Svc("WebService_Unit");

        public static string Save(string id, string name) => Api.Post(Svc, "SaveUnit", ("unit_id", id), ("unit_name", name),
            ("unit_name_uni", name + " uni"), ("remark", "r"), ("RequestID", Api.Admin));

        [Fact]
        public void Unit_is_saved_updated_found_and_deleted()
        {
            string name = Api.Unique("Bag");
            string id = Zal.Id(Save("", name));
            Assert.Equal("Success~" + id, Save(id, name + "B"));
            // Save(id, name + "B") sets unit_name_uni to name + "B uni", so this proves the second
            // save replaced the first.
            Assert.Equal(name + "B uni", Zal.Field(Api.PostXml(Svc, "GetUnit", ("unit_id", id), ("RequestID", Api.Admin)), "UnitName_Uni"));
            Assert.Contains(name + "B", Api.Post(Svc, "GetAllUnitJSON", ("RequestID", Api.Admin)));
            // The old name still matches, since the new name contains it.
            Assert.Equal("1~" + id, Api.Post(Svc, "do_single_search", ("search_text", name), ("RequestID", Api.Admin)));
            Assert.Equal("Success~", Api.Post(Svc, "DeleteUnit", ("unit_id", id), ("RequestID", Api.Admin)));
            Assert.Equal("Error~We can't find", Api.Post(Svc, "DeleteUnit", ("unit_id", id), ("RequestID", Api.Admin)));
        }
    }
}
