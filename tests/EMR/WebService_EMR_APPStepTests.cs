/*
 * Saves approval steps under a new HSA1 appointment configuration and checks that the same state
 * cannot be saved twice for it, that an empty state is refused, and that deleting the step leaves
 * the configuration's list empty.
 */
using Xunit;

namespace BRARETRO.Tests.EMR
{
    public class WebService_EMR_APPStepTests
    {
        /// <summary>
        /// Post routes every call to the APPStep service through Clinic.Post.
        /// </summary>
        static string Post(string method, params (string, string)[] f) { return Clinic.Post("WebService_EMR_APPStep", method, f); }

        /// <summary>
        /// Save always creates a new step, with an empty approvalStepID, for the admin role with
        /// IsEnd false; only configuration and state vary.
        /// </summary>
        static string Save(string config, string state)
        {
            return Post("SaveAPPStep", ("approvalStepID", ""), ("user_id", Api.Admin), ("appconfig_id", config), ("appuserid", "ROLE-ADMIN"), ("State", state), ("IsEnd", "false"), ("RequestID", Api.Admin));
        }

        [Fact]
        public void Steps_of_a_configuration_take_distinct_states()
        {
            string config = Clinic.Id(Clinic.Post("Webservice_EMR_AppointmentConfig", "SaveAppConfig", ("appConfig_id", ""), ("app_config_type", "HSA1"),
                ("app_config_sub_type", "Due Date Leave"), ("remark", ""), ("RequestID", Api.Admin)));
            string step = Clinic.Id(Save(config, "1"));
            Assert.Equal("Error~This State is already in use. Please choose a different one.", Save(config, "1"));
            Assert.StartsWith("Error~", Save(config, ""));
            Assert.Contains(step, Post("GetAllAPPStepDataJSONbyAppConfig", ("appConfig_id", config), ("RequestID", Api.Admin)));
            Assert.Contains("\"ApprovalStepID\":\"" + step + "\"", Post("GetAllAPPStepDataJSONbyAPPStep", ("approvalStepID", step), ("RequestID", Api.Admin)));

            // The delete takes the step id in a field named stationapprovalStepID.
            Assert.Equal("Success~", Post("DeleteAPPStep", ("stationapprovalStepID", step), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            Assert.Equal("[]", Post("GetAllAPPStepDataJSONbyAppConfig", ("appConfig_id", config), ("RequestID", Api.Admin)));
            Assert.Equal("Error~We can't find", Post("DeleteAPPStep", ("stationapprovalStepID", step), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
        }
    }
}
