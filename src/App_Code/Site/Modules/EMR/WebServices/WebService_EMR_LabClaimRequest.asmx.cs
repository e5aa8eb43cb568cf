/*
 * Wraps lab claim requests and their items as ASMX web methods. These cover fetching a request,
 * listing its items, saving, uploading for a station and date range, and deleting either a whole
 * request or a single item. Each method forwards its strings unchanged to
 * Controller_EMR_LabClaimRequest and returns its result. The class keeps nothing between calls,
 * and script callers bind JSON arguments by parameter name.
 */
using System.ComponentModel;
using System.Web;
using System.Web.Services;
using System.Web.Script.Serialization;

using BRARETRO.Modules.EMR.Controllers;
using BRARETRO.Modules.EMR.LINQs;

namespace BRARETRO.Modules.EMR.WebServices
{
    /// <summary>
    /// Summary description for WebService_EMR_LabClaimRequest
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService_EMR_LabClaimRequest : System.Web.Services.WebService
    {
        #region """For EMR Lab Claim Request"""
        /// <summary>
        /// The returned EMR_LabClaimView is serialized by the framework for the caller.
        /// </summary>
        [WebMethod]
        //Get Lab Claim By Request ID 
        public EMR_LabClaimView GetLabClaimRequest(string lab_claim_request_id, string RequestID)
        {
            return Controller_EMR_LabClaimRequest.GetLabClaimRequest(lab_claim_request_id, RequestID);
        }

        //Delete Claim Request
        [WebMethod]
        public string DeleteClaimRequest(string claim_request_id, string user_id, string RequestID)
        {
            // This method acts on a whole request id, while DeleteClaimRequestItem below acts on
            // one item id. Both pass user_id on to the controller.
            return Controller_EMR_LabClaimRequest.DeleteClaimRequest(claim_request_id, user_id, RequestID);
        }

        [WebMethod]
        //Delete Claim Request Item
        public string DeleteClaimRequestItem(string claim_request_item_id, string user_id, string RequestID)
        {
            return Controller_EMR_LabClaimRequest.DeleteClaimRequestItem(claim_request_item_id, user_id, RequestID);
        }

        //Save Lab Claim Request
        [WebMethod]
        public string SaveLabClaimRequest(string lab_claim_request_id, string user_id, string request_on,
            string station_id, string remark, string from_date, string to_date, string status, string total_cost,
             string acc_holder, string acc_no, string RequestID)
        {
            // total_cost and the dates arrive as strings and are not parsed here, so any numeric
            // or date check belongs to the controller. The twelve arguments must stay in the
            // controller's order.
            return Controller_EMR_LabClaimRequest.SaveLabClaimRequest(lab_claim_request_id, user_id, request_on,
            station_id, remark, from_date, to_date, status, total_cost,
            acc_holder, acc_no, RequestID);
        }

        //Get Claim Request Item By Request ID
        [WebMethod]
        public string GetLabClaimRequestItem(string lab_claim_request_id, string RequestID)
        {
            // Item rows come back as a string rather than as a typed view, unlike
            // GetLabClaimRequest above.
            return Controller_EMR_LabClaimRequest.GetLabClaimRequestItem(lab_claim_request_id, RequestID);
        }

        //Upload lab claim Request
        [WebMethod]
        public string UploadLabClaimRequest(string station_id, string from_date, string to_date, string request_on, string RequestID)
        {
            // This call takes a station, a date range and a request date, but no request id or
            // user id. What it produces from these is decided in the controller.
            return Controller_EMR_LabClaimRequest.UploadLabClaimRequest(station_id, from_date, to_date, request_on, RequestID);
        }
        #endregion
    }
}
