/*
 * Follows a store issue from draft to posted stock. Ten of an item go into a location, and 4 are
 * issued against a request for 5. After the issue is saved as Issued and its stock transaction is
 * posted, the location holds 6. The issue is then listed for the day and deleted twice.
 */
using Xunit;
using static BRARETRO.Tests.EMR.Stock;

namespace BRARETRO.Tests.EMR
{
    public class WebService_INVStoreIssueTests
    {
        const string Ws = "WebService_INVStoreIssue";

        [Fact]
        public void An_issued_store_issue_takes_its_quantities_out_of_the_location()
        {
            string loc = Location(), item = Api.Unique("I");
            StockIn(loc, item, "10");
            var (issue, issueItem, mrItem) = Issue(loc, item, "5");
            Id(WebService_INVStoreIssueItemTests.SaveItem(issueItem, mrItem, issue, item, "4"));
            Assert.Equal("Success", Post("WebService_Stock", "check_all_stock_balance", ("date", Now), ("issue_id", issue), ("location_id", loc)));
            var found = Api.PostXml(Svc + Ws + ".asmx", "GetIssueDetail", ("issue_id", issue), ("RequestID", Api.Admin));
            // Saving the issue again as Issued needs the material request id that the issue
            // already carries.
            string mr = found.Elements().First(e => e.Name.LocalName == "MRID").Value, station = Api.Unique("ST");
            Id(SaveIssue(issue, mr, "Issued", loc, station));
            Assert.Equal("Success", Post("WebService_Stock", "update_stock_transaction", ("transactionType", "store_issue"), ("transactionID", issue)));
            // 10 in minus 4 issued leaves 6.
            Assert.Equal(6m, Balance(item, loc));
            Assert.Contains(issue, Post(Ws, "GetAllIssueJSON", ("RequestID", Api.Admin), ("from_date", Today), ("to_date", Today), ("search_date", Today), ("search_period", "true")));
            Assert.Equal("Success~", Post(Ws, "DeleteIssue", ("issue_id", issue), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            Assert.Equal("Error~We can't find", Post(Ws, "DeleteIssue", ("issue_id", issue), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
        }
    }
}
