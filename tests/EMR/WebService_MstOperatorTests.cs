/*
 * Tests the operator master, where codes must be unique. A second operator with the same code is
 * refused as a duplicate, unlike the masters that number a repeated name. The first operator is
 * read, listed in full and by today's date, found by code and deleted twice. A user without rights
 * is refused.
 */
using Xunit;
using static BRARETRO.Tests.EMR.MasterData;

namespace BRARETRO.Tests.EMR
{
    public class WebService_MstOperatorTests
    {
        const string Svc = "WebService_MstOperator";

        /// <summary>
        /// Always sends the fields of an active nurse whose name is derived from the code.
        /// </summary>
        static string Save(string id, string code, string requestId = Api.Admin)
        {
            return Post(Svc, "SaveOperator", ("operator_id", id), ("opt_code", code), ("opt_type", "Nurse"), ("opt_name", "Operator " + code), ("email", "e"),
                ("status", "Active"), ("contact", "c"), ("emergency_contact", "ec"), ("address", "a"), ("title", "Ms"), ("speciality", "s"),
                ("qualification", "q"), ("gender", "false"), ("RequestID", requestId));
        }

        [Fact]
        public void Operator_is_saved_found_and_deleted()
        {
            string code = Api.Unique("O");
            string id = Id(Save("", code));
            Assert.Equal("Error~Duplicate Operator Code", Save("", code));
            Assert.Equal("Operator " + code, Field(Svc, "GetOperator", "OperatorName", ("operator_id", id), ("RequestID", Api.Admin)));
            Assert.Contains(id, Post(Svc, "GetAllOperatorDataJSON", ("RequestID", Api.Admin)));
            // Today in year-month-day form is used as both ends of the date filter, so the
            // operator saved just before falls inside it.
            string today = DateTime.Now.ToString("yyyy-MM-dd");
            Assert.Contains(id, Post(Svc, "GetAllOperatorJSON", ("RequestID", Api.Admin), ("from_date", today), ("to_date", today), ("search_period", "true"), ("search_date", today)));
            Assert.Equal("1~" + id, Post(Svc, "do_single_search", ("search_text", code), ("RequestID", Api.Admin)));
            // Unlike the other masters, delete here takes no user_id.
            Assert.Equal("Success~", Post(Svc, "DeleteOperator", ("operator_id", id), ("RequestID", Api.Admin)));
            Assert.Equal("Error~We can't find", Post(Svc, "DeleteOperator", ("operator_id", id), ("RequestID", Api.Admin)));
        }

        [Fact]
        public void A_role_without_rights_is_refused()
        {
            Assert.Equal("Error~No Access.", Save("", Api.Unique("O"), NoRights));
        }
    }
}
