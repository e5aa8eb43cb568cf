/*
 * Drives the insurance service through one record keyed by a unique code. The test covers create,
 * a rejected second create with the same code, a lookup of the derived name, three listings (one
 * filtered by date), a single search and a double delete. A second test refuses creation to a role
 * without rights.
 */
using Xunit;
using static BRARETRO.Tests.EMR.MasterData;

namespace BRARETRO.Tests.EMR
{
    public class WebService_EMR_InsuranceTests
    {
        const string Svc = "WebService_EMR_Insurance";

        static string Save(string id, string code, string requestId = Api.Admin)
        {
            // The name is built from the code, so the lookup can expect "Insurer " plus the code.
            // The other fields are fixed values.
            return Post(Svc, "SaveInsurance", ("insurance_id", id), ("insurance_code", code), ("insurance_name", "Insurer " + code), ("dis_medicine", "10"),
                ("person", "p"), ("info", "i"), ("email", "e"), ("status", "Active"), ("remark", "r"), ("RequestID", requestId));
        }

        [Fact]
        public void Insurance_is_saved_found_and_deleted()
        {
            string code = Api.Unique("I");
            string id = Id(Save("", code));
            // The same code is sent again, so the service refuses to store a second row.
            Assert.Equal("Error~Duplicate Insurance Code", Save("", code));
            Assert.Equal("Insurer " + code, Field(Svc, "GetInsurance", "InsuranceName", ("insurance_id", id), ("RequestID", Api.Admin)));
            Assert.Contains(id, Post(Svc, "GetAllInsuranceDataJSON", ("RequestID", Api.Admin)));
            Assert.Contains(id, Post(Svc, "SearchAllInsuranceDetailJSON", ("RequestID", Api.Admin), ("searchText", code)));
            // Today, in year-month-day form, is used as the from, to and search date with
            // search_period "true", so the range covers only the day the record was created.
            string today = DateTime.Now.ToString("yyyy-MM-dd");
            Assert.Contains(id, Post(Svc, "GetAllInsuranceJSON", ("RequestID", Api.Admin), ("from_date", today), ("to_date", today), ("search_date", today), ("search_period", "true")));
            Assert.Equal("1~" + id, Post(Svc, "do_single_search", ("search_text", code), ("RequestID", Api.Admin)));
            // Unlike the other master-data deletes in these tests, this one sends no user_id.
            Assert.Equal("Success~", Post(Svc, "DeleteInsurance", ("insurance_id", id), ("RequestID", Api.Admin)));
            Assert.Equal("Error~We can't find", Post(Svc, "DeleteInsurance", ("insurance_id", id), ("RequestID", Api.Admin)));
        }

        [Fact]
        public void A_role_without_rights_is_refused()
        {
            // This service refuses with "No Access." rather than the permission wording.
            Assert.Equal("Error~No Access.", Save("", Api.Unique("I"), NoRights));
        }
    }
}
