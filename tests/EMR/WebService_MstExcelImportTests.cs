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
            Assert.Equal("", Import(name, "2500"));
            string id = Post("WebService_Mst_Item", "do_single_search", ("search_text", name), ("RequestID", Api.Admin)).Split('~')[1];
            Assert.Equal("Service", Field("WebService_Mst_Item", "GetItem", "ItemType", ("item_id", id), ("RequestID", Api.Admin)));
            Assert.Equal("2500.00", Field("WebService_Mst_Item", "GetItem", "DefaultItemPrice", ("item_id", id), ("RequestID", Api.Admin)));
            Assert.Equal("Fee For Service~Capitation", Field("WebService_Mst_Item", "GetItem", "ClinicTypeName", ("item_id", id), ("RequestID", Api.Admin)));
        }

        [Fact]
        public void A_row_with_a_bad_price_creates_nothing()
        {
            string name = Api.Unique("Service ");
            Assert.StartsWith("Error : ", Import(name, "abc"));
            Assert.Equal("0~Found 0 record(s).", Post("WebService_Mst_Item", "do_single_search", ("search_text", name), ("RequestID", Api.Admin)));
        }
    }
}
