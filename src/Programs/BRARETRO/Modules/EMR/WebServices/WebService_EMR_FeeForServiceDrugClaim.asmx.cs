/*
 * Exposes the fee-for-service drug claim operations as an ASMX web service reachable by SOAP and,
 * through ScriptService, by JSON. Each web method passes its string arguments unchanged to the
 * static method of the same name on Controller_EMR_FeeForServiceDrugClaim and returns its string
 * result. Dates, status and total cost arrive as text and are not parsed here.
 */
using BRARETRO.Modules.EMR.Controllers;
using System;
using System.Web.Services;

namespace BRARETRO.Modules.EMR.WebServices
{
    /// <summary>
    /// Summary description for WebService_EMR_FeeForServiceDrugClaim
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService_EMR_FeeForServiceDrugClaim : System.Web.Services.WebService
    {
        [WebMethod]
        public String UploadFeeForServiceDrugClaim(string station_id, string from_date, string to_date, string request_on, String RequestID)
        {
            return Controller_EMR_FeeForServiceDrugClaim.UploadFeeForServiceDrugClaim(station_id, from_date, to_date, request_on, RequestID);
        }

        /// <summary>
        /// Ten string arguments go to the controller by position. total_cost and the dates are
        /// neither checked nor converted before the call.
        /// </summary>
        [WebMethod]
        public string SaveFeeForServiceDrugClaim(string claim_request_id, string user_id, string request_on, string station_id,
            string remark, string from_date, string to_date, string status, string total_cost, String RequestID)
        {
            return Controller_EMR_FeeForServiceDrugClaim.SaveFeeForServiceDrugClaim(claim_request_id, user_id, request_on, station_id,
                remark, from_date, to_date, status, total_cost, RequestID);
        }

        [WebMethod]
        public String GetAlFeeForServiceDrugClaimJSON(String RequestID,
            string from_date, string to_date, string search_date, string search_period)
        {
            return Controller_EMR_FeeForServiceDrugClaim.GetAlFeeForServiceDrugClaimJSON(RequestID,
                from_date, to_date, search_date, search_period);
        }
    }
}
