/*
 * Checks that a lab claim uploaded for a fee-for-service station costs the service items of a
 * completed invoice only once. The invoice's item row must carry the invoice amount, and a second
 * upload must find nothing left to claim. The claim is then saved as checked, deleted, shown as
 * empty, refused a second delete, and refused deletion to a role without rights. JSON answers are
 * parsed with System.Text.Json.
 */
using System.Text.Json;
using Xunit;

namespace BRARETRO.Tests.EMR
{
    public class WebService_EMR_LabClaimRequestTests
    {
        const string S = "WebService_EMR_LabClaimRequest";

        [Fact]
        public void A_lab_claim_costs_the_service_items_of_each_completed_invoice_once()
        {
            var (station, location) = Claims.Station("Fee For Service");
            var (_, invoiceNo) = Claims.Invoice(location, "Primary Care", "Service", "Service", 1200);
            string claim = Claims.Upload(S, "UploadLabClaimRequest", station);
            // Single picks the one item whose InvoiceNo matches. It throws if the invoice is
            // missing or listed more than once, so this line is part of the check.
            var item = JsonDocument.Parse(Claims.Post(S, "GetLabClaimRequestItem", ("lab_claim_request_id", claim), ("RequestID", Api.Admin)))
                .RootElement.EnumerateArray().Single(r => r.GetProperty("InvoiceNo").GetString() == invoiceNo);
            // The invoice was created with an amount of 1200, so the item's TotalCost must be
            // exactly 1200.
            Assert.Equal(1200m, item.GetProperty("TotalCost").GetDecimal());
            // Newlines and spaces are stripped so that an empty array spread over several lines
            // still compares equal to "[]".
            Assert.Equal("[]", Claims.Post(S, "GetLabClaimRequestItem", ("lab_claim_request_id", Claims.Upload(S, "UploadLabClaimRequest", station)),
                ("RequestID", Api.Admin)).Replace("\n", "").Replace(" ", ""));

            string saved = Claims.Post(S, "SaveLabClaimRequest", ("lab_claim_request_id", claim), ("user_id", Api.Admin), ("request_on", Claims.On),
                ("station_id", station), ("remark", "checked"), ("from_date", Claims.From), ("to_date", Claims.To), ("status", "Checked"), ("total_cost", "1200"),
                ("acc_holder", "U Ba"), ("acc_no", "1"), ("RequestID", Api.Admin));
            // Only the prefix is fixed, because the answer carries more text after the second
            // tilde.
            Assert.StartsWith("Success~" + claim + "~", saved);
            Assert.Equal("Success~", Claims.Post(S, "DeleteClaimRequest", ("claim_request_id", claim), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            // After deletion the claim has no items; whitespace is stripped as above before
            // comparing.
            Assert.Equal("[]", Claims.Post(S, "GetLabClaimRequestItem", ("lab_claim_request_id", claim), ("RequestID", Api.Admin)).Replace("\n", "").Replace(" ", ""));
            Assert.Equal("Error~We can't find", Claims.Post(S, "DeleteClaimRequest", ("claim_request_id", claim), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            // The claim is already deleted at this point, yet the no-rights id is expected to get
            // the permission refusal.
            Assert.Equal("Error : You don't have permission to delete this record.", Claims.Post(S, "DeleteClaimRequest", ("claim_request_id", claim),
                ("user_id", Api.Admin), ("RequestID", SYSTEM.SystemTestData.NoRights)));
        }
    }
}
