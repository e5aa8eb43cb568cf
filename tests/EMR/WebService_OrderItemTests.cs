/*
 * Builds one order for a new visit with two lines, a drug item and a service item. It then checks
 * that each listing splits the lines by type and that a line can be deleted. The Billing helpers
 * run in this order because each needs an id that an earlier call returned: SaveOrder, then Item,
 * then SaveOrderItem.
 */
using Xunit;
using static BRARETRO.Tests.EMR.Billing;

namespace BRARETRO.Tests.EMR
{
    public class WebService_OrderItemTests
    {
        const string S = "WebService_OrderItem";

        [Fact]
        public void Items_of_an_order_are_saved_listed_by_type_and_deleted()
        {
            // The visit id is generated here and the order is linked to it, so the visit-based
            // reads below cover only this test's lines.
            string visit = Api.Unique("V"), order = Id(SaveOrder("", visit, Api.Unique("P")));
            string drugName = Api.Unique("Drug"), serviceName = Api.Unique("Xray");
            var (drug, tab) = Item("Brand", drugName);
            var (service, unit) = Item("Service", serviceName);
            // The drug line's id is kept for the read, the repeated save and the delete; the
            // service line's id is only checked to be returned.
            string drugLine = Id(SaveOrderItem("", order, drug, tab, 100, 3));
            Id(SaveOrderItem("", order, service, unit, 2000, 1));

            Assert.Contains(drugName, Api.PostXml(Svc + S + ".asmx", "GetItem", ("item_id", drugLine), ("RequestID", Api.Admin)).ToString());
            string all = Post(S, "GetAllOrderItemDataJSONbyVisitID", ("visit_id", visit), ("RequestID", Api.Admin));
            Assert.Contains(drugName, all);
            Assert.Contains(serviceName, all);
            // The service read by order must contain the service line and must not contain the
            // drug line.
            string services = Post(S, "GetServiceOrderItemDataJSONbyOrder", ("order_id", order), ("RequestID", Api.Admin));
            Assert.Contains(serviceName, services);
            Assert.DoesNotContain(drugName, services);
            // The prescription read by visit must label the drug's group as "Brand ( Medication )"
            // and leave out the service line.
            string drugs = Post(S, "GetPrescriptionItemDataJSONbyVisitID", ("visit_id", visit), ("RequestID", Api.Admin));
            Assert.Contains("Brand ( Medication )", drugs);
            Assert.DoesNotContain("Service", drugs);
            // Saving with an order_item_id that names no line must be refused instead of creating
            // a line.
            Assert.Equal("Error~System cannot find the record", SaveOrderItem("no-such-line", order, drug, tab, 1, 1));

            Assert.Equal("Success~", Post(S, "DeleteOrderItem", ("order_item_id", drugLine), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            // After the delete the visit listing must no longer show the drug.
            Assert.DoesNotContain(drugName, Post(S, "GetAllOrderItemDataJSONbyVisitID", ("visit_id", visit), ("RequestID", Api.Admin)));
            Assert.Equal("Error~We can't find", Post(S, "DeleteOrderItem", ("order_item_id", drugLine), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
        }
    }
}
