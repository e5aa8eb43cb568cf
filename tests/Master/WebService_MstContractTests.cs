/*
 * Exercises the contract web service. Its save takes a clinic, a period, a comma-separated service
 * list and a township office id, alongside many fixed fields. The first test asks for township
 * office data for state YGN and township KMY, takes the single office then listed for TS-KMY, and
 * saves a contract against it. It then checks reading, listing, searching, the rule against
 * repeating a service in an overlapping period, and deletion. The second test checks the answers
 * for a missing contract, a non-numeric enrolled count and a request id without rights.
 */
using System.Text.Json;
using Xunit;

namespace BRARETRO.Tests.Master
{
    public class WebService_MstContractTests
    {
        const string Svc = "/Modules/Master/WebServices/WebService_MstContract.asmx";

        /// <summary>
        /// Every field except id, clinic, period, services, office, enrolled count and request id
        /// is fixed. The contract name is the clinic value followed by " contract".
        /// </summary>
        static string Save(string id, string clinic, string start, string end, string services, string office = "", string count = "120", string requestId = Api.Admin)
        {
            return Api.Post(Svc, "SaveContract", ("Contract_ID", id), ("Contract_Name", clinic + " contract"), ("Clinic_ID", clinic), ("Contract_Start", start),
                ("Contract_End", end), ("Enrolled_Count", count), ("services", services), ("birth_services", ""), ("Tsp_Office_Code", "KMY.01"),
                ("Payment_Method", "Bank"), ("Acc_Holder_Name", "Daw Hla"), ("Acc_No", "001-234"), ("Representative_Name", "U Mya"), ("status", "Active"),
                ("clinic_type", ""), ("region_id", "SR-YGN"), ("township_id", "TS-KMY"), ("township_office_id", office), ("duration", "12"), ("RequestID", requestId));
        }

        static string Field(string id, string name)
        {
            // Reads one child of the GetContract XML by its local name, so namespaces do not
            // matter. First throws if no such element is present.
            return Api.PostXml(Svc, "GetContract", ("contract_id", id), ("RequestID", Api.Admin)).Elements().First(e => e.Name.LocalName == name).Value;
        }

        [Fact]
        public void Contract_is_saved_with_the_township_office_from_the_SSB_server_and_deleted()
        {
            Assert.Equal("Success", Api.Post(Svc, "GetTownshipOfficeData", ("userID", Api.Admin), ("userCode", "admin"), ("stateCode", "YGN"), ("districtCode", ""),
                ("townshipCode", "KMY"), ("officeCode", ""), ("roleID", ""), ("requestID", Api.Admin)));
            string offices = Api.Post("/Modules/Master/WebServices/WebService_MstTownship.asmx", "SearchAllTownshipOfficeDetailJSON", ("RequestID", Api.Admin), ("searchText", ""), ("township_code", "TS-KMY"));
            // Single fails the test unless exactly one office is listed for TS-KMY after the call
            // above.
            var office = JsonDocument.Parse(offices).RootElement.EnumerateArray().Single();
            Assert.Equal("Kamayut Township SSB Office", office.GetProperty("OfficeName").GetString());

            string clinic = Api.Unique("CL");
            string saved = Save("", clinic, "2025/01/01 12:00:00 AM", "2025/12/31 12:00:00 AM", "OPD, Birth", office.GetProperty("TownshipOfficeID").GetString());
            Assert.StartsWith("Success~", saved);
            string id = saved.Substring(8);
            // The two expected codes match the parts on either side of the dot in the fixed
            // Tsp_Office_Code "KMY.01".
            Assert.Equal("KMY", Field(id, "TownshipCode"));
            Assert.Equal("01", Field(id, "OfficeCode"));
            Assert.Contains(id, Api.Post(Svc, "GetAllContractJSON", ("RequestID", Api.Admin)));
            Assert.Equal("1~" + id, Api.Post(Svc, "do_single_search", ("search_text", clinic), ("RequestID", Api.Admin)));

            // a second contract of the clinic in the same period may not repeat a service
            Assert.StartsWith("Error~ This Clinic Already Has Contracted with OPD between", Save("", clinic, "2025/06/01 12:00:00 AM", "2026/05/31 12:00:00 AM", "OPD"));
            // Same clinic and an overlapping period, but Dental is not among the first contract's
            // "OPD, Birth", so this contract is accepted.
            Assert.StartsWith("Success~", Save("", clinic, "2025/06/01 12:00:00 AM", "2026/05/31 12:00:00 AM", "Dental"));

            Assert.Equal("Success~", Api.Post(Svc, "DeleteContract", ("contract_id", id), ("RequestID", Api.Admin)));
            Assert.Equal("Error~We can't find", Api.Post(Svc, "DeleteContract", ("contract_id", id), ("RequestID", Api.Admin)));
        }

        [Fact]
        public void Wrong_input_missing_contract_and_missing_rights_get_the_code_own_answers()
        {
            Assert.Equal("Error~System cannot find the record", Save("no-such-contract", Api.Unique("CL"), "2025/01/01 12:00:00 AM", "2025/12/31 12:00:00 AM", "OPD"));
            // An enrolled count of "many" is not a number. Only the "Error~" prefix of the answer
            // is checked.
            Assert.StartsWith("Error~", Save("", Api.Unique("CL"), "2025/01/01 12:00:00 AM", "2025/12/31 12:00:00 AM", "OPD", "", "many"));
            Assert.Equal("Error~No Access.", Save("", Api.Unique("CL"), "2025/01/01 12:00:00 AM", "2025/12/31 12:00:00 AM", "OPD", "", "1", "NOBODY"));
            // Delete words a lack of rights as "Error : ..." rather than the "Error~No Access."
            // that save returns.
            Assert.Equal("Error : You don't have permission to delete this record.", Api.Post(Svc, "DeleteContract", ("contract_id", "x"), ("RequestID", "NOBODY")));
            Assert.Contains("No Access.", Api.PostFailing(Svc, "GetAllContractJSON", ("RequestID", "NOBODY")));
        }
    }
}
