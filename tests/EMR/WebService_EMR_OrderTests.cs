/*
 * Uses the Billing helpers, imported statically, to save an order for a unique visit and type. The
 * order is then read by id, listed by visit, found by type and updated; an unknown id is refused;
 * finally the order is deleted and the visit lists as empty. A second test refuses saving and
 * listing to a user without rights.
 */
using Xunit;
using static BRARETRO.Tests.EMR.Billing;

namespace BRARETRO.Tests.EMR
{
    public class WebService_EMR_OrderTests
    {
        const string S = "WebService_EMR_Order";

        [Fact]
        public void Order_is_saved_found_listed_searched_and_deleted()
        {
            string visit = Api.Unique("V"), type = Api.Unique("Visit"), saved = SaveOrder("", visit, Api.Unique("P"), Api.Admin, type);
            // The save answer is split on the tilde, and its third part is the order number.
            string order = Id(saved), orderNo = saved.Split('~')[2];
            Assert.Contains(orderNo, Api.PostXml(Svc + S + ".asmx", "GetOrder", ("order_id", order), ("RequestID", Api.Admin)).ToString());
            Assert.Contains(order, Post(S, "GetAllOrderDataJSON", ("visit_id", visit)));
            Assert.Equal("1~" + order, Post(S, "do_single_search", ("search_text", type), ("RequestID", Api.Admin)));
            // The update answers with the same id and the same order number, so updating does not
            // renumber the order.
            Assert.Equal("Success~" + order + "~" + orderNo, SaveOrder(order, visit, Api.Unique("P"), Api.Admin, type));
            Assert.Equal("Error~System cannot find the record", SaveOrder("no-such-order", visit, ""));

            Assert.Equal("Success~", Post(S, "DeleteOrder", ("order_id", order), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            // With its only order deleted, the visit lists as an empty array.
            Assert.Equal("[]", Post(S, "GetAllOrderDataJSON", ("visit_id", visit)));
            Assert.Equal("Error~We can't find", Post(S, "DeleteOrder", ("order_id", order), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
        }

        [Fact]
        public void A_user_without_rights_is_refused()
        {
            string none = SYSTEM.SystemTestData.NoRights;
            Assert.Equal("Error~No Access.", SaveOrder("", Api.Unique("V"), "", none));
            // The listing refusal is read through PostFailing, and only its text is checked for
            // "No Access.".
            Assert.Contains("No Access.", Api.PostFailing(Svc + S + ".asmx", "GetAllOrder", ("RequestID", none)));
        }
    }
}
