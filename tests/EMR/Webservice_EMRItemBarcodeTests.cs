/*
 * Takes one barcode for an item and unit through save, duplicate refusal, read-back, two list
 * reads, single search and delete. It then checks that a create with the NoRights id is refused.
 * The item and unit come from the shared Item and Unit helpers and must exist before the barcode
 * is saved.
 */
using Xunit;
using static BRARETRO.Tests.EMR.MasterData;

namespace BRARETRO.Tests.EMR
{
    public class Webservice_EMRItemBarcodeTests
    {
        const string Svc = "Webservice_EMRItemBarcode";

        /// <summary>
        /// Every save asks for a new record with an empty barcode_id; only the item, unit, barcode
        /// number and request id vary.
        /// </summary>
        static string Save(string item, string unit, string barcode, string requestId = Api.Admin)
        {
            return Post(Svc, "SaveBarcode", ("barcode_id", ""), ("user_id", Api.Admin), ("item_id", item), ("barcode_no", barcode), ("uom_id", unit),
                ("remark", "r"), ("status", "Active"), ("RequestID", requestId));
        }

        [Fact]
        public void Barcode_is_saved_found_and_deleted()
        {
            string item = Item(Api.Unique("Item"));
            // The unit is created for this item, because the barcode is saved against an item and
            // unit pair.
            string unit = Unit(item, "Tab");
            string barcode = Api.Unique("88");
            string id = Id(Save(item, unit, barcode));
            // The same item, unit and number a second time must be refused as a duplicate.
            Assert.Equal("Error~Duplicate Data, Please check!", Save(item, unit, barcode));
            Assert.Equal(barcode, Field(Svc, "GetlBarcode", "BarcodeNo", ("barcode_id", id), ("RequestID", Api.Admin)));
            // The list read by unit is filtered by both uom_id and item_id.
            Assert.Contains(id, Post(Svc, "GetAllbarcodeDataJSONbyUOMID", ("uom_id", unit), ("item_id", item), ("RequestID", Api.Admin)));
            Assert.Contains(id, Post(Svc, "GetAllBarcodeDataJSON", ("RequestID", Api.Admin)));
            Assert.Equal("1~" + id, Post(Svc, "do_single_search", ("search_text", barcode), ("RequestID", Api.Admin)));
            Assert.Equal("Success~", Post(Svc, "DeleteBarcode", ("barcode_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            Assert.Equal("Error~We can't find", Post(Svc, "DeleteBarcode", ("barcode_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            // The expected refusal text begins with a space, so the comparison includes it; a
            // fresh number keeps this save from being a duplicate.
            Assert.Equal(" Error : You don't have permission to create record", Save(item, unit, Api.Unique("88"), NoRights));
        }
    }
}
