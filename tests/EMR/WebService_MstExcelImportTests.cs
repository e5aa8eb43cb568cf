/*
 * Tests the Excel import service, which takes sheet rows as '~'-separated cells joined by '^'. One
 * service row must create a service item with its price and clinic types, while a row with a
 * non-numeric price must create nothing. Rows for four letter sheets, one row per visit, must each
 * create a letter of that sheet's type on the visit named in the first cell. The letter's fields
 * must hold the referral station code, the ward id and the other cells.
 */
using Xunit;
using static BRARETRO.Tests.EMR.MasterData;

namespace BRARETRO.Tests.EMR
{
    public class WebService_MstExcelImportTests
    {
        const string Svc = "WebService_MstExcelImport";

        // Rows split by '^', cells by '~': category, name, service code, SSB clinic, fee for service, capitation,
        // mobile medical unit, enterprise clinic, workers' hospital, laboratory, price, remark.
        static string Import(string name, string price) => Post(Svc, "Do_Service_Excel_Import", ("ExcelRowData",
            "Services~" + name + "~" + Api.Unique("SV") + "~No~Yes~Yes~No~No~No~No~" + price + "~imported"), ("companyid", ""), ("RequestID", Api.Admin));

        [Fact]
        public void A_service_row_becomes_a_service_item_with_its_price()
        {
            string name = Api.Unique("Service ");
            // A successful import answers with an empty string, while a failed one starts with
            // 'Error : '.
            Assert.Equal("", Import(name, "2500"));
            // Single search answers count~id, so the second field is the new item's id.
            string id = Post("WebService_Mst_Item", "do_single_search", ("search_text", name), ("RequestID", Api.Admin)).Split('~')[1];
            Assert.Equal("Service", Field("WebService_Mst_Item", "GetItem", "ItemType", ("item_id", id), ("RequestID", Api.Admin)));
            Assert.Equal("2500.00", Field("WebService_Mst_Item", "GetItem", "DefaultItemPrice", ("item_id", id), ("RequestID", Api.Admin)));
            // The row's Yes cells fall in the fee-for-service and capitation columns, so those two
            // clinic type names come back joined by '~'.
            Assert.Equal("Fee For Service~Capitation", Field("WebService_Mst_Item", "GetItem", "ClinicTypeName", ("item_id", id), ("RequestID", Api.Admin)));
        }

        [Fact]
        public void A_row_with_a_bad_price_creates_nothing()
        {
            string name = Api.Unique("Service ");
            Assert.StartsWith("Error : ", Import(name, "abc"));
            // The failed row leaves no item of that name, so single search finds zero.
            Assert.Equal("0~Found 0 record(s).", Post("WebService_Mst_Item", "do_single_search", ("search_text", name), ("RequestID", Api.Admin)));
        }

        // Letter sheets: a row per letter, the visit number first (cells as each import reads them); the letter is read back by its visit and type.
        static Dictionary<string, string> Letter(string visit, string type) => Api.PostXml(VisitRecords.Path + "WebService_EMR_PatientLetter.asmx", "GetPatientLetter",
            ("letter_id", Api.Post(VisitRecords.Path + "WebService_EMR_PatientLetter.asmx", "CheckVisitID", ("visit_id", visit), ("letter_type_id", type))),
            ("RequestID", Api.Admin)).Elements().ToDictionary(e => e.Name.LocalName, e => e.Value);

        [Fact]
        public void Letter_sheet_rows_become_letters_of_their_type_on_the_visits_named()
        {
            var (_, location) = Claims.Station();
            // The referral station and the ward are created fresh so that their code and id can be
            // recognised in the letters.
            string referral = Clinic.Id(Clinic.Station(Api.Unique("Referral clinic "))), ward = Api.Unique("Ward "), wardId = Clinic.Location(ward);
            string code = Field("WebService_EMR_Station", "GetStation", "StationCode", ("station_id", referral), ("RequestID", Api.Admin)), on = "2026/12/01 09:30:00 AM";
            // Two visits show that every row of a sheet is imported, not just the first.
            var visits = Enumerable.Range(0, 2).Select(_ => Claims.Visit(location)).ToList();
            // Each sheet gets one row per visit, led by the visit number (the tuple's second item)
            // and followed by the same cells, so both visits should receive identical letters.
            string Import(string sheet, string cells) => Post(Svc, "Do_" + sheet + "_Excel_Import", ("ExcelRowData", string.Join("^", visits.Select(v => v.Item2 + "~" + cells))),
                ("companyid", ""), ("RequestID", Api.Admin));

            Assert.Equal("", Import("HSA2B", "1~~~" + on + "~01/12/2026~28/11/2026~~01/12/2026~paternity"));
            Assert.Equal("", Import("HSA6", on + "~car~~" + on + "~" + code + "~~malaria~ok"));
            Assert.Equal("", Import("HSA9", "walk~note~~" + on + "~" + code + "~~" + ward + "~fever~" + on + "~ok"));
            Assert.Equal("", Import("KHAYA1", "~~~" + on + "~Yes~U Hla~H1~Car~Bus~ok"));
            foreach (var (v, _) in visits)
            {
                var paternity = Letter(v, "d027e5c7-6d0f-428f-8e61-eb2528d3b255");
                // Only the letter number's prefix is checked.
                Assert.StartsWith("HSA-2B-", paternity["LetterNo"]);
                Assert.Equal("paternity", paternity["ApprovalRemark"]);
                var hsa6 = Letter(v, "f965f3ae-c95e-4540-8abb-a6f4cdb32d26");
                Assert.Equal((code, "malaria"), (hsa6["ReferalStationCode"], hsa6["ProvisionalDiagnosis"]));
                var hsa9 = Letter(v, "70a90acb-375b-4281-95ad-23b1ff05bd4a");
                // The ward named in the HSA9 row is stored as the ward's location id, not its
                // name.
                Assert.Equal((code, wardId, "fever"), (hsa9["ReferalStationCode"], hsa9["Ward_HSA6_ID"], hsa9["ClinicalFindings"]));
                var khaya1 = Letter(v, "7d29f1fe-c066-46fc-9293-9a5971e315d4");
                Assert.Equal(("U Hla", "Bus"), (khaya1["HelperName"], khaya1["FromHelperTransport"]));
            }
        }
    }
}
