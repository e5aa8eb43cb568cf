/*
 * Runs the running number settings service, which holds a sequence, digit length, prefix and
 * joining word for each code. The first test creates, updates, reads, lists, searches and deletes
 * a setting. The second test changes the "SupportNo" setting and checks the numbers that new
 * support records receive, and reads that setting back. The last test checks the exact refusal
 * messages.
 */
using Xunit;
using static BRARETRO.Tests.SYSTEM.SystemTestData;

namespace BRARETRO.Tests.SYSTEM
{
    public class WebService_SysRunningNoTests
    {
        const string Svc = "/Modules/SYSTEM/WebServices/WebService_SysRunningNo.asmx";

        static string Save(string id, string code, string seq, string length, string prefix, string word, string requestId = Api.Admin)
        {
            // The settings are seq, seq_length, prefix and seq_word, which is what the number is
            // built from.
            return Api.Post(Svc, "Save_RunNo", ("run_id", id), ("user_id", Api.Admin), ("run_code", code), ("seq", seq), ("seq_length", length),
                ("prefix", prefix), ("seq_word", word), ("RequestID", requestId));
        }

        [Fact]
        public void Running_number_is_saved_found_and_deleted()
        {
            string code = Api.Unique("RN");
            // A setting with every field empty is accepted when creating.
            string id = Id(Save("", code, "", "", "", ""));
            Assert.Equal("Success~" + id, Save(id, code, "12", "6", "INV", "-"));
            var run = Api.PostXml(Svc, "getRunningNo", ("run_id", id), ("RequestID", Api.Admin));
            // The seq of 12 set by the update reads back as RunningSequence "12".
            Assert.Equal("12", run.Elements().First(e => e.Name.LocalName == "RunningSequence").Value);
            Assert.Contains(code, Api.Post(Svc, "GetAllSysRunningNoJSON", ("RequestID", Api.Admin)));
            // Searching by the unique code replies "1~<id>".
            Assert.Equal("1~" + id, Api.Post(Svc, "do_single_search", ("search_text", code), ("RequestID", Api.Admin)));
            Assert.Equal("Success~", Api.Post(Svc, "Delete_RunNo", ("run_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            Assert.Equal("Error~We can't find", Api.Post(Svc, "Delete_RunNo", ("run_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
        }

        // GetNewRunningCode, reached through the support records that number themselves with the "SupportNo" code.
        [Fact]
        public void New_codes_follow_the_running_number_settings()
        {
            // Saves a new support record and returns the number the service gave it, the third "~"
            // field of the reply.
            Func<string> newSupportNo = () => Api.Post("/Modules/SYSTEM/WebServices/WebService_Supports.asmx", "SaveTeamSupport", ("support_id", ""), ("user_id", Api.Admin),
                ("support_no", ""), ("support_date", "2026-01-05"), ("project_id", ""), ("request_by_info", "Caller"), ("support_by_id", Api.Admin), ("module", "EMR"),
                ("support_type", "Call"), ("is_remote", "true"), ("is_site_visit", "false"), ("duration", "15"), ("support_desc", ""), ("support_status", "Open"),
                ("remark", ""), ("approved_by_id", Api.Admin), ("approved_on", "2026/4/12"), ("RequestID", Api.Admin)).Split('~')[2];
            // This first call's number is thrown away.
            newSupportNo();
            // The search reply is "1~<id>", and Substring(2) drops the "1~", which works only
            // while the count is one digit; "1~RN5" gives "RN5".
            string id = Api.Post(Svc, "do_single_search", ("search_text", "SupportNo"), ("RequestID", Api.Admin)).Substring(2);
            // Sets the SupportNo sequence to 41, the length to 5, the prefix to "SP" and the word
            // to "-".
            Assert.StartsWith("Success~", Save(id, "SupportNo", "41", "5", "SP", "-"));
            // The next number is the sequence plus one: 42, padded to 5 digits as "00042" and put
            // behind "SP" and "-".
            Assert.Equal("SP-00042", newSupportNo());
            Assert.Equal("SP-00043", newSupportNo());
            // After two numbers the stored sequence is 43, the last number given out.
            Assert.Equal("43", Api.PostXml(Svc, "getRunningNo", ("run_id", id), ("RequestID", Api.Admin)).Elements().First(e => e.Name.LocalName == "RunningSequence").Value);
        }

        [Fact]
        public void A_role_without_rights_is_refused()
        {
            // Each refusal here is compared exactly, and only the view message says "page" rather
            // than "record".
            Assert.Equal("Error : You don't have permission to create this record.", Save("", Api.Unique("RN"), "1", "1", "", "", NoRights));
            Assert.Equal("Error : You don't have permission to view this page.", Api.Post(Svc, "GetAllSysRunningNoJSON", ("RequestID", NoRights)));
            Assert.Equal("Error : You don't have permission to delete this record.", Api.Post(Svc, "Delete_RunNo", ("run_id", "x"), ("user_id", NoRights), ("RequestID", NoRights)));
        }
    }
}
