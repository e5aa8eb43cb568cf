/*
 * Takes one unit conversion through save, duplicate refusal, read-back, factor lookup, two list
 * reads and delete. It then checks that a create with the NoRights id is refused. Both units are
 * made for the same item through the shared helpers before the conversion links them.
 */
using Xunit;
using static BRARETRO.Tests.EMR.MasterData;

namespace BRARETRO.Tests.EMR
{
    public class Webservice_EMRItemUOMConversionTests
    {
        const string Svc = "Webservice_EMRItemUOMConversion";

        /// <summary>
        /// Every conversion saved here is a new record with factor 10 from the first unit to the
        /// second; only the item, units and request id vary.
        /// </summary>
        static string Save(string item, string from, string to, string requestId = Api.Admin)
        {
            return Post(Svc, "SaveUOMConverstion", ("uom_cov_id", ""), ("user_id", Api.Admin), ("item_id", item), ("fromuom", from), ("touom", to),
                ("conversion", "10"), ("status", "Active"), ("seq", "1"), ("name", "Box of ten"), ("RequestID", requestId));
        }

        [Fact]
        public void Conversion_is_saved_found_and_deleted()
        {
            string item = Item(Api.Unique("Item"));
            string box = Unit(item, "Box"), tab = Unit(item, "Tab");
            string id = Id(Save(item, box, tab));
            Assert.Equal("Error~Duplicate Data, Please check!", Save(item, box, tab));
            // The read-back reports the target unit's label, Tab, in the field toUOMlabe.
            Assert.Equal("Tab", Field(Svc, "GetUOMCoverstion", "toUOMlabe", ("uom_cov_id", id), ("RequestID", Api.Admin)));
            // Looked up by the Box unit alone, with no request id, the factor 10 comes back as
            // "10.00".
            Assert.Equal("10.00", Post(Svc, "GetUOMCovByUOM", ("uom_id", box)));
            Assert.Contains(id, Post(Svc, "GetAllUOMCovDataJSONbyUOMID", ("uom_id", box), ("item_id", item), ("RequestID", Api.Admin)));
            Assert.Contains(id, Post(Svc, "GetAllUOMCovDataJSON", ("RequestID", Api.Admin)));
            Assert.Equal("Success~", Post(Svc, "DeleteUOMConvertion", ("uom_cov_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            Assert.Equal("Error~We can't find", Post(Svc, "DeleteUOMConvertion", ("uom_cov_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            // The units are swapped, so this pair is not a duplicate of the saved one.
            Assert.Equal(" Error : You don't have permission to create record", Save(item, tab, box, NoRights));
        }
    }
}
