/*
 * Drives the visit service through MasterData's static helpers. Save registers a new patient with
 * each call. One fact saves, finds, changes and deletes a visit. The other checks the refusals,
 * the employee lookup by SSNO, and the region and township calls.
 */
using Xunit;
using static BRARETRO.Tests.EMR.MasterData;

namespace BRARETRO.Tests.EMR
{
    public class WebService_EMR_VisitTests
    {
        const string Svc = "WebService_EMR_Visit";

        /// <summary>
        /// Each call sends a fresh unique patient id. The visit number is left blank and the
        /// service fills it in. The visit type is always OPD.
        /// </summary>
        static string Save(string id, string location, string service, string remark, string requestId = Api.Admin) => Post(Svc, "SaveVisit", ("visit_id", id),
            ("user_id", Api.Admin), ("patient_id", Api.Unique("P")), ("visit_on", Claims.On), ("visit_no", ""), ("remark", remark), ("status", "New"),
            ("location_id", location), ("doctor_id", ""), ("special_id", ""), ("sec_special_id", ""), ("ter_special_id", ""), ("visit_type", "OPD"),
            ("service_type", service), ("procedure_type", ""), ("RequestID", requestId));

        [Fact]
        public void Visit_is_saved_found_and_deleted()
        {
            var (_, location) = Claims.Station();
            // A create reply carries the id as its second tilde field and the generated visit
            // number as its third.
            string remark = Api.Unique("visit "), saved = Save("", location, "Primary Care", remark), id = Id(saved), no = saved.Split('~')[2];
            // The visit number is text without spaces, then a dash, then digits.
            Assert.Matches(@"^\S+-\d+$", no);
            Assert.Equal("1~" + id, Post(Svc, "do_single_search", ("search_text", remark), ("RequestID", Api.Admin)));
            // StartsWith is used because the update reply may carry more fields after the id.
            Assert.StartsWith("Success~" + id, Save(id, location, "Specialist", remark + " changed"));
            Assert.Equal("1~" + id, Post(Svc, "do_single_search", ("search_text", remark + " changed"), ("RequestID", Api.Admin)));
            Assert.Equal(no, Field(Svc, "GetVisitDetail", "VisitNo", ("visit_id", id), ("RequestID", Api.Admin)));
            Assert.Contains(id, Post(Svc, "GetAllVisitDataJSON", ("RequestID", Api.Admin), ("searchText", no)));
            Assert.Equal("Success~", Post(Svc, "DeleteVisit", ("visit_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            // With no match, the reply is "0~Found 0 record(s)." and not an id.
            Assert.Equal("0~Found 0 record(s).", Post(Svc, "do_single_search", ("search_text", remark), ("RequestID", Api.Admin)));
        }

        [Fact]
        public void Refusals_and_the_SSB_look_ups()
        {
            var (_, location) = Claims.Station();
            // The station's location does not offer Dental, so the visit is refused before
            // anything is saved.
            Assert.Equal("Error~Sorry, this service is not available at this clinic.", Save("", location, "Dental", "r"));
            Assert.Equal("Error~System cannot find the record", Save("no-such-id", location, "Primary Care", "r"));
            Assert.Equal("Error~We can't find", Post(Svc, "DeleteVisit", ("visit_id", "no-such-id"), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            // The caller is passed only as requestId, and it is refused with No Access.
            Assert.Equal("Error~No Access.", Save("", location, "Primary Care", "r", Clinic.User("ROLE-NONE")));

            // the SSB stand-in's employee (data.json): registered as a patient, entitled after 60 months of contributions
            string known = Post(Svc, "getZALVADOREmployeeData", ("SSNO", "12-0001-2019-0001"), ("RequestID", Api.Admin));
            // A known SSNO gives a Success reply that carries the employee's details as tilde
            // fields.
            Assert.StartsWith("Success~", known);
            Assert.Contains("~Aung Ko Ko~09-4500111~U Ba Hla~No. 8, Hledan Street, ", known);
            Assert.Contains("~Machine operator~New~~Success~", known);
            // An SSNO nobody holds gives the plain string "false", not an Error reply.
            Assert.Equal("false", Post(Svc, "getZALVADOREmployeeData", ("SSNO", Api.Unique("99-")), ("RequestID", Api.Admin)));

            // GetallRegion and GetallTownship reply only "Success". The codes they are expected to
            // supply are then looked up through the country and township listings.
            Assert.Equal("Success", Post(Svc, "GetallRegion", ("RequestID", Api.Admin)));
            Assert.Contains("SR-YGN", Post("WebService_EMR_Country", "GetAllCountryJSON", ("RequestID", Api.Admin)));
            Assert.Equal("Success", Post(Svc, "GetallTownship", ("RequestID", Api.Admin)));
            Assert.Contains("TS-KMY", Api.Post("/Modules/Master/WebServices/WebService_MstTownship.asmx", "GetAllTownshipJSON", ("RequestID", Api.Admin)));
        }
    }
}
