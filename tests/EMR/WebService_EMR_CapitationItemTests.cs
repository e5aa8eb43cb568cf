/*
 * Walks a capitation item through its life: it is saved with a price, read back, listed for the
 * user, linked to a station, ordered on a visit's order with quantity 6, and then its order line
 * and the item are deleted. The last checks cover an invalid quantity, an unknown id and a caller
 * without rights. SaveOrderItem sends constant values for every order-line field except the line
 * id, item, order and quantity.
 */
using System.Text.Json;
using Xunit;

namespace BRARETRO.Tests.EMR
{
    public class WebService_EMR_CapitationItemTests
    {
        const string S = "WebService_EMR_CapitationItem";

        static string SaveOrderItem(string id, string item, string order, string qty)
        {
            return Claims.Post(S, "SaveOrderCapitationItem", ("order_capitationitem_id", id), ("user_id", Api.Admin), ("capitationitem_id", item),
                ("capitation_no", ""), ("capitation_name", ""), ("capitation_unit", ""), ("dosage_id", ""), ("order_id", order), ("qty", qty),
                ("dosage_days", "3"), ("dosage_time", "morning"), ("dosage_amount", "1"), ("dosage_instruction", "after meal"), ("addby", Api.Admin),
                ("addon", Billing.On), ("addtype", "Doctor"), ("RequestID", Api.Admin));
        }

        [Fact]
        public void Capitation_items_are_saved_ordered_for_a_visit_and_deleted()
        {
            string name = Api.Unique("Cap");
            string item = Clinic.Id(Claims.Post(S, "SaveCapitationItem", ("capitationitem_id", ""), ("capitationitem_name", name), ("capitationitem_unit", "Tab"),
                ("capitationitem_price", "250"), ("RequestID", Api.Admin)));
            // GetItem is read as XML from the service path, and the price comes back with two
            // decimals.
            var found = Api.PostXml(Clinic.Svc + S + ".asmx", "GetItem", ("item_id", item), ("RequestID", Api.Admin));
            Assert.Equal("250.00", Billing.Field(found, "CapitationItemPrice"));
            Assert.Contains(name, Claims.Post(S, "GetAllCapItemJSONByUser", ("RequestID", Api.Admin)));
            var (station, _) = Claims.Station();
            Clinic.Id(Claims.Post(S, "SaveStationCapitationItem", ("stationcapitationitem_id", ""), ("user_id", Api.Admin), ("station_id", station),
                ("capitationitem_id", item), ("RequestID", Api.Admin)));

            string visit = Api.Unique("V"), order = Clinic.Id(Billing.SaveOrder("", visit, Api.Unique("P")));
            string ordered = Clinic.Id(SaveOrderItem("", item, order, "6"));
            // Exactly one row must be listed for the visit, carrying the item name and quantity 6.
            var row = Assert.Single(JsonDocument.Parse(Claims.Post(S, "GetAllCapItemfromViewJSONByVisitID", ("visit_id", visit), ("RequestID", Api.Admin))).RootElement.EnumerateArray());
            Assert.Equal(name, row.GetProperty("CapitationItemName").GetString());
            Assert.Equal(6, row.GetProperty("Qty").GetInt32());
            // Resaving the existing line with "six" as quantity is refused with an
            // invalid-quantity error.
            Assert.Equal("Error~Invalid Quantity", SaveOrderItem(ordered, item, order, "six"));

            Assert.Equal("Success~", Claims.Post(S, "DeleteOrderCapItem", ("Ordercapitationitem_id", ordered), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            // Newlines and spaces are stripped before comparing, so any layout of an empty array
            // passes.
            Assert.Equal("[]", Claims.Post(S, "GetAllCapItemfromViewJSONByVisitID", ("visit_id", visit), ("RequestID", Api.Admin)).Replace("\n", "").Replace(" ", ""));
            Assert.Equal("Success~", Claims.Post(S, "DeleteCapItem", ("capitationitem_id", item), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            Assert.Equal("Error~We can't find", Claims.Post(S, "DeleteCapItem", ("capitationitem_id", item), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            // Appending "x" to a real id makes an id that does not exist, so the save is refused.
            Assert.Equal("Error~System cannot find the record", Claims.Post(S, "SaveCapitationItem", ("capitationitem_id", item + "x"), ("capitationitem_name", name),
                ("capitationitem_unit", "Tab"), ("capitationitem_price", "1"), ("RequestID", Api.Admin)));
            // The expected permission text starts with a space, which the exact comparison
            // requires.
            Assert.Equal(" Error : You don't have permission to create record", Claims.Post(S, "SaveCapitationItem", ("capitationitem_id", ""),
                ("capitationitem_name", name), ("capitationitem_unit", "Tab"), ("capitationitem_price", "1"), ("RequestID", SYSTEM.SystemTestData.NoRights)));
        }
    }
}
