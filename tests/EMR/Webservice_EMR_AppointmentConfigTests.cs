/*
 * Takes one approval configuration through save, list, single search and delete, using a local
 * Post wrapper bound to the appointment config service. The unique remark is the value that both
 * the list and the search use to find the record.
 */
using Xunit;

namespace BRARETRO.Tests.EMR
{
    public class Webservice_EMR_AppointmentConfigTests
    {
        static string Post(string method, params (string, string)[] f) { return Clinic.Post("Webservice_EMR_AppointmentConfig", method, f); }

        [Fact]
        public void Approval_configuration_is_saved_and_deleted()
        {
            string remark = Api.Unique("Config");
            string id = Clinic.Id(Post("SaveAppConfig", ("appConfig_id", ""), ("app_config_type", "HSA1"), ("app_config_sub_type", "Due Date Leave"), ("remark", remark), ("RequestID", Api.Admin)));
            Assert.Contains(remark, Post("GetAllAppConfigDataJSON", ("RequestID", Api.Admin)));
            Assert.Equal("1~" + id, Post("do_single_search", ("search_text", remark), ("RequestID", Api.Admin)));

            // The delete takes the id as AppConfig_id, with a capital A, while the save uses
            // appConfig_id.
            Assert.Equal("Success~", Post("DeleteAppConfig", ("AppConfig_id", id), ("RequestID", Api.Admin)));
            Assert.DoesNotContain(remark, Post("GetAllAppConfigDataJSON", ("RequestID", Api.Admin)));
            // A second delete of the same id must report the record as missing.
            Assert.Equal("Error~We can't find", Post("DeleteAppConfig", ("AppConfig_id", id), ("RequestID", Api.Admin)));
        }
    }
}
