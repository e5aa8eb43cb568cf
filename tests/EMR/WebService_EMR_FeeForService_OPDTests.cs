/*
 * Follows the same flow as the drug-claim test but for outpatient fee-for-service claims. A
 * specialist invoice is uploaded into a claim once, the claim is listed with its clinic type,
 * saved as checked, and finally the listing is refused to a role without view rights. Items come
 * from the claim request service's OPD item query.
 */
using Xunit;

namespace BRARETRO.Tests.EMR
{
    public class WebService_EMR_FeeForService_OPDTests
    {
        const string S = "WebService_EMR_FeeForService_OPD";

        [Fact]
        public void A_fee_for_service_claim_takes_each_completed_invoice_once_and_is_listed_by_date()
        {
            var (station, location) = Claims.Station("Fee For Service");
            var (_, invoiceNo) = Claims.Invoice(location, "Specialist");
            string claim = Claims.Upload(S, "UploadFeeForServiceDrugClaim", station);
            // A local helper, so the items of both uploads are read with the same OPD query.
            string Items(string id) => Claims.Post("WebService_EMR_ClaimRequest", "GetFFSOPDClaimRequestItem", ("ffs_opd_claim_request_id", id), ("RequestID", Api.Admin));
            Assert.Contains(invoiceNo, Items(claim));
            Assert.DoesNotContain(invoiceNo, Items(Claims.Upload(S, "UploadFeeForServiceDrugClaim", station)));
            // The pattern needs the claim id to be followed, inside the same JSON object (no
            // closing brace in between), by a ClinicType of "Fee For Service".
            Assert.Matches(claim + "\"[^}]*\"ClinicType\": \"Fee For Service\"", Claims.Post(S, "GetAlFeeForServiceDrugClaimJSON", ("RequestID", Api.Admin), ("from_date", "2026-11-15"), ("to_date", ""),
                ("search_date", ""), ("search_period", "false")));

            // A successful update answers with the claim id after "Success~".
            Assert.Equal("Success~" + claim, Claims.Post(S, "SaveFeeForServiceDrugClaim", ("claim_request_id", claim), ("user_id", Api.Admin), ("request_on", Claims.On),
                ("station_id", station), ("remark", "checked"), ("from_date", Claims.From), ("to_date", Claims.To), ("status", "Checked"), ("total_cost", "3000"),
                ("RequestID", Api.Admin)));
            // Same listing query as above but with the no-rights id, which is refused with the
            // view-permission message.
            Assert.Equal("Error : You don't have permission to view this record.", Claims.Post(S, "GetAlFeeForServiceDrugClaimJSON",
                ("RequestID", SYSTEM.SystemTestData.NoRights), ("from_date", "2026-11-15"), ("to_date", ""), ("search_date", ""), ("search_period", "false")));
        }
    }
}
