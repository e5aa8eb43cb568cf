/*
 * Tests claim requests built from invoices: a capitation claim takes a station's primary-care
 * invoice once, each other claim kind takes only its own kind of invoice, and claims are saved,
 * read back and refused for a user without rights. Claims sets up the station, invoices and
 * uploads, and Rows parses a service reply into its array of JSON elements.
 */
using System.Text.Json;
using Xunit;

namespace BRARETRO.Tests.EMR
{
    public class WebService_EMR_ClaimRequestTests
    {
        const string S = "WebService_EMR_ClaimRequest";

        static JsonElement[] Rows(string method, params (string, string)[] fields)
        {
            // The reply must be a JSON array, since EnumerateArray throws on any other kind of
            // value.
            return JsonDocument.Parse(Claims.Post(S, method, fields)).RootElement.EnumerateArray().ToArray();
        }

        [Fact]
        public void A_capitation_claim_gathers_the_completed_primary_care_invoices_once()
        {
            var (station, location) = Claims.Station();
            // Only the primary-care invoice's number is kept; the specialist invoice is made so
            // that the claim has one to leave out.
            var (_, invoiceNo) = Claims.Invoice(location, "Primary Care");
            Claims.Invoice(location, "Specialist");

            string claim = Claims.Upload(S, "UploadClaimRequest", station);
            var items = Rows("GetClaimRequestItem", ("claim_request_id", claim), ("RequestID", Api.Admin));
            // Single fails unless the claim holds exactly one item, so the specialist invoice must
            // not be gathered.
            Assert.Equal(invoiceNo, Assert.Single(items).GetProperty("InvoiceNo").GetString());
            var found = Api.PostXml(Clinic.Svc + S + ".asmx", "GetClaimRequest", ("claim_request_id", claim), ("RequestID", Api.Admin));
            // With this one invoice, the claim's TotalCost must read "3000.00".
            Assert.Equal("3000.00", Billing.Field(found, "TotalCost"));
            string claimNo = Billing.Field(found, "ClaimRequestNo");
            Assert.Contains(claimNo, Claims.Post(S, "GetAllClaimRequestJSON", ("RequestID", Api.Admin), ("from_date", "2026-11-01"), ("to_date", "2026-11-30"),
                ("search_date", ""), ("search_period", "true")));
            Assert.Contains(claim, Claims.Post(S, "SearchAllClaimRequestDetailJSON", ("RequestID", Api.Admin), ("searchText", claimNo)));

            // A second upload for the same station must gather nothing, because an invoice is
            // taken by one claim only.
            string again = Claims.Upload(S, "UploadClaimRequest", station);
            Assert.Empty(Rows("GetClaimRequestItem", ("claim_request_id", again), ("RequestID", Api.Admin)));

            string item = items[0].GetProperty("ClaimRequestItemID").GetString();
            Assert.Equal("Success~", Claims.Post(S, "DeleteClaimRequestItem", ("claim_request_item_id", item), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            // Removing the claim's only item brings its TotalCost down to 0.00.
            Assert.Equal("0.00", Billing.Field(Api.PostXml(Clinic.Svc + S + ".asmx", "GetClaimRequest", ("claim_request_id", claim), ("RequestID", Api.Admin)), "TotalCost"));
            Assert.Equal("Success~", Claims.Post(S, "DeleteClaimRequest", ("claim_request_id", claim), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            Assert.Equal("Error~We can't find", Claims.Post(S, "DeleteClaimRequest", ("claim_request_id", claim), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
        }

        [Fact]
        public void Each_kind_of_claim_takes_its_own_invoices()
        {
            var (station, location) = Claims.Station();
            var (_, primary) = Claims.Invoice(location, "Primary Care");
            var (_, specialist) = Claims.Invoice(location, "Specialist");
            // A third primary-care invoice, made with the extra "Drug", "Brand" and 800 arguments,
            // is the one the FFS drug claim must take.
            var (_, drug) = Claims.Invoice(location, "Primary Care", "Drug", "Brand", 800);

            // Each tuple names an upload method, its item listing, the listing's id field and the
            // invoice number that kind must take.
            foreach (var (upload, list, field, wanted) in new[] {
                ("UploadOPDClaimRequest", "GetFFSOPDClaimRequestItem", "ffs_opd_claim_request_id", primary),
                ("UploadOGOPDClaimRequest", "GetFFSOGOPDClaimRequestItem", "ffs_og_opd_claim_request_id", specialist),
                ("UploadCapOGOPDClaimRequest", "GetCapOGOPDClaimRequestItem", "cap_og_opd_claim_request_id", specialist),
                ("UploadMMUClaimRequest", "GetMMUClaimRequestItem", "mmu_claim_request_id", primary),
                ("UploadFFSDrugClaimRequest", "GetFFSClaimRequestItem", "ffs_claim_request_id", drug) })
            {
                string claim = Claims.Upload(S, upload, station);
                string items = Claims.Post(S, list, (field, claim), ("RequestID", Api.Admin));
                // The message carries the upload name and the listing, so a failure shows which
                // kind went wrong.
                Assert.True(items.Contains(wanted), upload + ": " + items);
                // A second upload of the same kind must not take the invoice again.
                Assert.DoesNotContain(wanted, Claims.Post(S, list, (field, Claims.Upload(S, upload, station)), ("RequestID", Api.Admin)));
            }
            // The lab claim is checked only for taking the primary-care invoice.
            Assert.Contains(primary, Claims.Post(S, "GetLabClaimRequestItem", ("lab_claim_request_id", Claims.Upload(S, "UploadLabClaimRequest", station)),
                ("RequestID", Api.Admin)));
        }

        [Fact]
        public void Claims_are_saved_found_and_refused()
        {
            var (station, _) = Claims.Station();
            string user = Clinic.User("ROLE-ADMIN");
            // The new admin-role user is linked to the station, and the calls below then run with
            // that user as RequestID.
            Clinic.Id(Claims.Post("WebService_EMR_StationRelation", "SaveStationUser", ("stationuser_id", ""), ("station_id", station), ("user_id", user),
                ("RequestID", user)));
            // Saving with an empty mmu_claim_request_id creates a claim; its account holder and
            // its total of 120 are read back as stored, the total with two decimals.
            string saved = Claims.Post(S, "SaveMMUClaimRequest", ("mmu_claim_request_id", ""), ("user_id", user), ("request_on", Claims.On),
                ("station_id", station), ("remark", "first"), ("from_date", Claims.From), ("to_date", Claims.To), ("status", "New"), ("total_cost", "120"),
                ("acc_holder", "U Ba"), ("acc_no", "123"), ("RequestID", user));
            string id = Clinic.Id(saved);
            var found = Api.PostXml(Clinic.Svc + S + ".asmx", "GetMMUClaimRequest", ("mmu_claim_request_id", id), ("RequestID", user));
            Assert.Equal("U Ba", Billing.Field(found, "AccountHolder"));
            Assert.Equal("120.00", Billing.Field(found, "TotalCost"));
            Assert.Contains(id, Claims.Post(S, "GetAllMMUClaimRequestJSON", ("RequestID", user), ("from_date", "2026-11-15"), ("to_date", "2026-11-15"),
                ("search_date", ""), ("search_period", "false")));
            // An unknown claim_request_id in SaveClaimRequest is refused rather than created.
            Assert.Equal("Error~System cannot find the record", Claims.Post(S, "SaveClaimRequest", ("claim_request_id", "no-such-claim"), ("user_id", user),
                ("request_on", Claims.On), ("station_id", station), ("acc_holder", ""), ("acc_no", ""), ("remark", ""), ("from_date", Claims.From),
                ("to_date", Claims.To), ("status", "New"), ("total_cost", "0"), ("RequestID", user)));

            string none = SYSTEM.SystemTestData.NoRights;
            // A user without rights gets permission messages for viewing and deleting, and the
            // upload call, read through PostFailing, must mention "No Access.".
            Assert.Equal("Error : You don't have permission to view this record.", Claims.Post(S, "GetClaimRequestItem", ("claim_request_id", id), ("RequestID", none)));
            Assert.Equal("Error : You don't have permission to delete this record.", Claims.Post(S, "DeleteClaimRequest", ("claim_request_id", id),
                ("user_id", none), ("RequestID", none)));
            Assert.Contains("No Access.", Api.PostFailing(Clinic.Svc + S + ".asmx", "UploadClaimRequest", ("station_id", station), ("from_date", Claims.From),
                ("to_date", Claims.To), ("request_on", Claims.On), ("RequestID", none)));
        }
    }
}
