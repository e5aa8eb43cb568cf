/*
 * Tests the leader service by saving a leader, renaming it, reading its English name back, and
 * then listing, searching and deleting it twice. Save always derives the English name by adding "
 * Eng" to the name.
 */
using Xunit;

namespace BRARETRO.Tests.Zalmefen
{
    public class WebService_OrdLeaderTests
    {
        static readonly string Svc = Zal.Svc("WebService_OrdLeader");

        static string Save(string id, string name) => Api.Post(Svc, "SaveLeader", ("leader_id", id), ("name", name), ("engname", name + " Eng"),
            ("desc", "d"), ("note", "n"), ("RequestID", Api.Admin));

        [Fact]
        public void Leader_is_saved_updated_found_and_deleted()
        {
            string name = Api.Unique("Leader");
            string id = Zal.Id(Save("", name));
            // The rename appends "B", so Save also changes the English name to the new name
            // followed by " Eng".
            Assert.Equal("Success~" + id, Save(id, name + "B"));
            Assert.Equal(name + "B Eng", Zal.Field(Api.PostXml(Svc, "GetLeader", ("leader_id", id), ("RequestID", Api.Admin)), "LeaderNameEnglish"));
            Assert.Contains(name + "B", Api.Post(Svc, "GetAllLeaderJSON", ("RequestID", Api.Admin)));
            // The search uses the old name, and still finds exactly one record because the new
            // name begins with it.
            Assert.Equal("1~" + id, Api.Post(Svc, "do_single_search", ("search_text", name), ("RequestID", Api.Admin)));
            // Deletion goes through the DeleteOrder operation with leader_id. The repeat must then
            // report a missing record.
            Assert.Equal("Success~", Api.Post(Svc, "DeleteOrder", ("leader_id", id), ("RequestID", Api.Admin)));
            Assert.Equal("Error~We can't find", Api.Post(Svc, "DeleteOrder", ("leader_id", id), ("RequestID", Api.Admin)));
        }
    }
}
