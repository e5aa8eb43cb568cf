/*
 * Exercises the system-setting web service over HTTP. One test creates a setting, updates it,
 * reads it back and saves against an unknown id; the other checks that a caller without rights is
 * refused. Both tests save through Save, which posts a full fixed form and varies only the id,
 * name, version and caller.
 */
using Xunit;
using static BRARETRO.Tests.SYSTEM.SystemTestData;

namespace BRARETRO.Tests.SYSTEM
{
    public class WebService_SysSettingTests
    {
        const string Svc = "/Modules/SYSTEM/WebServices/WebService_SysSetting.asmx";

        /// <summary>
        /// An empty id asks the service to create a record, and any other id updates that record.
        /// RequestID picks the caller whose rights are checked; it defaults to the admin account.
        /// </summary>
        static string Save(string id, string name, string version, string requestId = Api.Admin)
        {
            return Api.Post(Svc, "Save_Setting", ("setting_id", id), ("close_date", "2026/01/31"), ("software_name", name), ("version", version),
                ("update_path", "u"), ("bk_location", "/bk"), ("bk_database", "db"), ("bk_connection", "c"), ("bk_initial", ""), ("warn_row", "10"),
                ("warn_size", ""), ("actual_row", "1"), ("actual_size", "2"), ("force_update", "true"), ("enable_update", "false"), ("db_size", "false"),
                ("row_size", "true"), ("chkclose_date", "true"), ("cloudservice", "false"), ("excelupload", "true"), ("RequestID", requestId));
        }

        /// <summary>
        /// Matches on the local name, so the reply's XML namespace does not matter. If the element
        /// is missing, First throws and the test fails.
        /// </summary>
        static string Field(System.Xml.Linq.XElement x, string name) => x.Elements().First(e => e.Name.LocalName == name).Value;

        [Fact]
        public void Setting_is_saved_updated_and_read()
        {
            string name = Api.Unique("S");
            // The empty version and id make this a create; the update on the next line reuses the
            // returned id and sets version 2.5.
            string id = Id(Save("", name, ""));
            Assert.Equal("Success~" + id, Save(id, name, "2.5"));
            var setting = Api.PostXml(Svc, "GetSetting", ("setting_id", id), ("RequestID", Api.Admin));
            Assert.Equal(name, Field(setting, "SoftwareName"));
            // Parsing with the invariant culture lets 2.5 compare equal whatever the machine's
            // decimal separator is.
            Assert.Equal(2.5m, decimal.Parse(Field(setting, "Version"), System.Globalization.CultureInfo.InvariantCulture));
            // The close date is posted as 2026/01/31 and comes back in ISO form at midnight.
            Assert.Equal("2026-01-31T00:00:00", Field(setting, "CloseDate"));
            Assert.Equal("true", Field(setting, "IsRowSizeLimit"));
            Assert.NotEmpty(Field(Api.PostXml(Svc, "GetAllSettingJSON", ("RequestID", Api.Admin)), "SettingID"));
            Assert.Equal("Error~System cannot find the record", Save("no-such-setting", name, "1"));
        }

        [Fact]
        public void A_role_without_rights_is_refused()
        {
            Assert.Equal("Error~No Access.", Save("", "X", "1", NoRights));
            Assert.Contains("No Access.", Api.PostFailing(Svc, "GetAllSettingJSON", ("RequestID", NoRights)));
        }
    }
}
