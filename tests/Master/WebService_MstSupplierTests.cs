/*
 * Checks the supplier web service, focusing on how the start date is parsed. A supplier is saved
 * with a year/month/day date, then updated with a day-month-year date, and each stored date is
 * read back. The supplier is then listed, searched and deleted. A second test covers a duplicate
 * code, an empty start date and the NoRights role.
 */
using Xunit;
using static BRARETRO.Tests.Master.MasterTestData;
using static BRARETRO.Tests.SYSTEM.SystemTestData;

namespace BRARETRO.Tests.Master
{
    public class WebService_MstSupplierTests
    {
        const string Svc = "/Modules/Master/WebServices/WebService_MstSupplier.asmx";

        static string Save(string id, string code, string name, string startDate, string requestId = Api.Admin)
        {
            return Api.Post(Svc, "SaveSupplier", ("Supplier_id", id), ("user_id", Api.Admin), ("Supplier_code", code), ("Supplier_name", name), ("email", "s@x.org"),
                ("contact_info", "09"), ("contact_person", "Ko Ko"), ("source", "Local"), ("start_date", startDate), ("description", "d"), ("RequestID", requestId));
        }

        [Fact]
        public void Supplier_is_saved_found_updated_and_deleted()
        {
            string code = Api.Unique("SU");
            // A year/month/day start date is read back in year-month-day form. It is checked only
            // as a prefix of the stored value.
            string id = Id(Save("", code, "Alpha", "2024/03/15"));
            Assert.StartsWith("2024-03-15", Field(Api.PostXml(Svc, "GetSupplier", ("Supplier_id", id), ("RequestID", Api.Admin)), "StartDate"));
            // A day-month-year start date is accepted without error, but the read-back below finds
            // today's date in its place.
            Assert.Equal("Success~" + id, Save(id, code, "Beta", "15-03-2024"));
            var supplier = Api.PostXml(Svc, "GetSupplier", ("Supplier_id", id), ("RequestID", Api.Admin));
            Assert.Equal("Beta", Field(supplier, "SupplierName"));
            Assert.StartsWith(DateTime.Today.ToString("yyyy-MM-dd"), Field(supplier, "StartDate"));
            Assert.Contains(code, Api.PostXml(Svc, "GetAllSupplier", ("RequestID", Api.Admin)).ToString());
            Assert.Contains("Ko Ko", Api.Post(Svc, "GetAllSupplierJSON", ("RequestID", Api.Admin)));
            Assert.Equal("1~" + id, Api.Post(Svc, "do_single_search", ("search_text", code), ("RequestID", Api.Admin)));
            Assert.Equal("Success~", Api.Post(Svc, "DeleteSupplier", ("Supplier_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            Assert.Equal("Error~We can't find", Api.Post(Svc, "DeleteSupplier", ("Supplier_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
        }

        [Fact]
        public void A_duplicate_code_and_a_role_without_rights_are_refused()
        {
            string code = Api.Unique("SU");
            // An empty start date is accepted on save.
            Id(Save("", code, "Alpha", ""));
            Assert.Equal("Error~Duplicate Supplier Code", Save("", code, "Other", ""));
            Assert.Equal("Error~No Access.", Save("", Api.Unique("SU"), "X", "", NoRights));
            // A list read without rights goes through Api.PostFailing and is checked only for the
            // "No Access." text.
            Assert.Contains("No Access.", Api.PostFailing(Svc, "GetAllSupplier", ("RequestID", NoRights)));
        }
    }
}
