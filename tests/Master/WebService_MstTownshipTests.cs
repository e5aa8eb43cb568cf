/*
 * Checks the township web service. The first test is a create, update, read, list, search,
 * duplicate and delete round. The second shows that the region and user-access lists depend on the
 * calling user: it creates a user in department SSBHO and compares its answers with the admin's.
 */
using Xunit;
using static BRARETRO.Tests.Master.MasterTestData;
using static BRARETRO.Tests.SYSTEM.SystemTestData;

namespace BRARETRO.Tests.Master
{
    public class WebService_MstTownshipTests
    {
        const string Svc = "/Modules/Master/WebServices/WebService_MstTownship.asmx";

        /// <summary>
        /// Public so the customer tests can create a township. It always sends the admin as
        /// RequestID, and the second name is the first plus " 2".
        /// </summary>
        public static string Save(string id, string code, string name, string regionId)
        {
            return Api.Post(Svc, "SaveTownship", ("Township_id", id), ("user_id", Api.Admin), ("Township_code", code), ("Township_name", name), ("Township_name2", name + " 2"),
                ("note", "n"), ("region_id", regionId), ("RequestID", Api.Admin));
        }

        [Fact]
        public void Township_is_saved_found_updated_and_deleted()
        {
            string code = Api.Unique("TS");
            string id = Id(Save("", code, "Bahan", "R1"));
            Assert.Equal("Success~" + id, Save(id, code, "Kamayut", "R1"));
            var township = Api.PostXml(Svc, "GetTownship", ("Township_id", id), ("RequestID", Api.Admin));
            Assert.Equal("Kamayut", Field(township, "TownshipName"));
            Assert.Equal("admin", Field(township, "CreatedByCode"));
            Assert.Contains(code, Api.PostXml(Svc, "GetAllTownship", ("RequestID", Api.Admin)).ToString());
            Assert.Contains("Kamayut 2", Api.Post(Svc, "GetAllTownshipJSON", ("RequestID", Api.Admin)));
            Assert.Equal("1~" + id, Api.Post(Svc, "do_single_search", ("search_text", code), ("RequestID", Api.Admin)));
            Assert.Equal("Error~Duplicate Township Code", Save("", code, "Other", "R1"));
            Assert.Equal("Success~", Api.Post(Svc, "DeleteTownship", ("Township_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            Assert.Equal("Error~We can't find", Api.Post(Svc, "DeleteTownship", ("Township_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
        }

        [Fact]
        public void Lists_by_region_follow_the_users_department_and_station()
        {
            // The region is a fresh unique string and no region record is saved, so only this
            // township carries it.
            string region = Api.Unique("RG");
            string code = Api.Unique("TS");
            Id(Save("", code, "Hlaing", region));
            // Creates a user in department SSBHO with no station and role ROLE-NONE. The returned
            // id is then used as RequestID, so the lists below run as that user.
            string headOfficeUser = Id(Api.Post("/Modules/SYSTEM/WebServices/WebService_SysUser.asmx", "Save_User", ("sysuser_id", ""), ("user_id", Api.Admin),
                ("sysuser_code", Api.Unique("U")), ("sysuser_name", "SSB"), ("dept_id", "SSBHO"), ("station_id", ""), ("role_id", "ROLE-NONE"), ("password", "secret"),
                ("email", ""), ("remark", ""), ("RequestID", Api.Admin), ("Addition_ID", ""), ("warehouse", ""), ("mobile", ""), ("is_login", ""),
                ("device_type", ""), ("address", ""), ("NRC", "")));

            Assert.Contains(code, Api.Post(Svc, "GetAllTownshipJSONWithRegion", ("RequestID", headOfficeUser), ("region_id", region)));
            Assert.Contains(code, Api.Post(Svc, "GetAllTownshipJSONByUserAccess", ("RequestID", headOfficeUser)));
            // For the admin, the region list is empty even for this region, while the SSBHO user
            // sees the township. An empty region gives "[]" as well.
            Assert.Equal("[]", Api.Post(Svc, "GetAllTownshipJSONWithRegion", ("RequestID", Api.Admin), ("region_id", region)));
            Assert.DoesNotContain(code, Api.Post(Svc, "GetAllTownshipJSONByUserAccess", ("RequestID", Api.Admin)));
            Assert.Equal("[]", Api.Post(Svc, "GetAllTownshipJSONWithRegion", ("RequestID", Api.Admin), ("region_id", "")));
            Assert.Contains("User Not Found", Api.PostFailing(Svc, "GetAllTownshipJSONByUserAccess", ("RequestID", "no-such-user")));

            // The detail search does find the township for the admin by the prefix "Hla" of
            // "Hlaing", unlike the region list above.
            Assert.Contains("Hlaing", Api.Post(Svc, "SearchAllTownshipDetailJSON", ("RequestID", Api.Admin), ("searchText", "Hla"), ("region_id", region)));
            Assert.Equal("[]", Api.Post(Svc, "SearchAllTownshipDetailJSON", ("RequestID", Api.Admin), ("searchText", "Hla"), ("region_id", "")));
            Assert.Equal("[]", Api.Post(Svc, "SearchAllTownshipOfficeDetailJSON", ("RequestID", Api.Admin), ("searchText", ""), ("township_code", code)));
        }
    }
}
