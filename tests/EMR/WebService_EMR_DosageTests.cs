/*
 * Runs one dosage record through save, lookup, listing, search, single search and a double delete,
 * and checks the rights refusal in a separate test. The id taken from the first save feeds every
 * later request, and the unique name keeps each run's record apart from earlier ones.
 */
using Xunit;
using static BRARETRO.Tests.EMR.MasterData;

namespace BRARETRO.Tests.EMR
{
    public class WebService_EMR_DosageTests
    {
        const string Svc = "WebService_EMR_Dosage";

        /// <summary>
        /// count is always sent as "3". The GetDosage check expects it back with two decimals, as
        /// "3.00".
        /// </summary>
        static string Save(string id, string name, string requestId = Api.Admin)
        {
            return Post(Svc, "SaveDosage", ("dosage_id", id), ("user_id", Api.Admin), ("dosage_name", name), ("status", "Active"), ("count", "3"), ("remark", "r"), ("RequestID", requestId));
        }

        [Fact]
        public void Dosage_is_saved_found_and_deleted()
        {
            string name = Api.Unique("D");
            string id = Id(Save("", name));
            Assert.Equal("3.00", Field(Svc, "GetDosage", "Count", ("dosage_id", id), ("RequestID", Api.Admin)));
            Assert.Contains(id, Post(Svc, "GetAllDosageJSON", ("RequestID", Api.Admin)));
            Assert.Contains(id, Post(Svc, "SearchAllDosageDetailJSON", ("RequestID", Api.Admin), ("searchText", name)));
            // The unique name lets the single search answer "1~" followed by this record's id.
            Assert.Equal("1~" + id, Post(Svc, "do_single_search", ("search_text", name), ("RequestID", Api.Admin)));
            Assert.Equal("Success~", Post(Svc, "DeleteDosage", ("dosage_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            // Deleting again must fail, which proves that the first delete removed the row.
            Assert.Equal("Error~We can't find", Post(Svc, "DeleteDosage", ("dosage_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
        }

        [Fact]
        public void A_role_without_rights_is_refused()
        {
            // The refusal is checked on create only, in its own test, so no record is needed
            // beforehand.
            Assert.Equal("Error : You don't have permission to create this record.", Save("", Api.Unique("D"), NoRights));
        }
    }
}
