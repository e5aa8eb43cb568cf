/*
 * Checks that uploading a drug claim for a fee-for-service station picks up a completed drug
 * invoice, that a second upload leaves that invoice out, that the claim appears in a date-range
 * listing, and that saving an unknown claim id is refused. Claim items are read through the claim
 * request service, not through the drug claim service.
 */
using Xunit;

namespace BRARETRO.Tests.EMR
{
    public class WebService_EMR_FeeForServiceDrugClaimTests
    {
        const string S = "WebService_EMR_FeeForServiceDrugClaim";

        [Fact]
        public void A_drug_claim_takes_each_completed_invoice_once_and_is_listed_by_date()
        {
            var (station, location) = Claims.Station("Fee For Service");
            var (_, invoiceNo) = Claims.Invoice(location, "Primary Care", "Drug", "Brand", 800);
            string claim = Claims.Upload(S, "UploadFeeForServiceDrugClaim", station);
            // A local helper, so that both uploads are inspected with the same item query.
            string Items(string id) => Claims.Post("WebService_EMR_ClaimRequest", "GetFFSClaimRequestItem", ("ffs_claim_request_id", id), ("RequestID", Api.Admin));
            Assert.Contains(invoiceNo, Items(claim));
            // The second upload runs after the first has already taken the invoice, so the invoice
            // must be absent from it.
            Assert.DoesNotContain(invoiceNo, Items(Claims.Upload(S, "UploadFeeForServiceDrugClaim", station)));
            // With search_period "true" the listing covers the range from from_date to to_date,
            // and the claim must be inside that range.
            Assert.Contains(claim, Claims.Post(S, "GetAlFeeForServiceDrugClaimJSON", ("RequestID", Api.Admin), ("from_date", "2026-11-01"), ("to_date", "2026-11-30"),
                ("search_date", ""), ("search_period", "true")));
            Assert.Equal("Error~System cannot find the record", Claims.Post(S, "SaveFeeForServiceDrugClaim", ("claim_request_id", "no-such-claim"), ("user_id", Api.Admin),
                ("request_on", Claims.On), ("station_id", station), ("remark", ""), ("from_date", Claims.From), ("to_date", Claims.To), ("status", "New"),
                ("total_cost", "0"), ("RequestID", Api.Admin)));
        }
    }
}
