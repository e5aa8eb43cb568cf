/*
 * Exposes operations on the plain, CapOGOPD, Indent, MMU, FFS drug, FFS OPD, FFS OG OPD and Lab
 * claim requests as ASMX web methods that client script can call. Each method is a one-line
 * forward to a static method of Controller_EMR_ClaimRequest, except the lab upload, which goes to
 * Controller_EMR_LabClaimRequest. The class has no fields and keeps nothing between calls, so each
 * call stands alone and the methods can be called in any order. Every input arrives as a string
 * and is passed on unchanged, with the caller's RequestID last, and any parsing or checking is
 * left to the controllers.
 */
namespace BRARETRO.Modules.EMR.WebServices
{
    using BRARETRO.Modules.EMR.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using System;
    using System.Collections.Generic;
using System.ComponentModel;
using System.Web;
    using System.Web.Script.Serialization;
using System.Web.Script.Services;
using System.Web.Services;

    /// <summary>
    /// ScriptService lets script callers post JSON as well as SOAP. Typed return values are
    /// serialized by the framework. A string return reaches a script caller as a JSON string value,
    /// so any JSON text the controller puts in it needs a second parse on the client. Each method
    /// name is the name callers use for the endpoint, so renaming one breaks every caller of that
    /// name.
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService_EMR_ClaimRequest : WebService
    {
        #region get_full_data_from_sp
        /// <summary>
        /// Returns the controller's list of EMR_ClaimRequestView objects, and the framework
        /// serializes their public members. Changing that view therefore changes what every client
        /// of this method receives.
        /// </summary>
        [WebMethod]
        public List<BRARETRO.Modules.EMR.LINQs.EMR_ClaimRequestView> GetAllClaimRequest(String RequestID)
        {
            return Controller_EMR_ClaimRequest.GetAllClaimRequest(RequestID);
        }

        /// <summary>
        /// This single-record lookup does not check the id here. An empty or unknown
        /// claim_request_id goes straight to the controller, and whatever it returns, including
        /// null, is sent back unchanged.
        /// </summary>
        [WebMethod]
        public BRARETRO.Modules.EMR.LINQs.EMR_ClaimRequestView GetClaimRequest(String claim_request_id, String RequestID)
        {
            return Controller_EMR_ClaimRequest.GetClaimRequest(claim_request_id, RequestID);
        }

        /// <summary>
        /// This and the getters below follow the same pattern but each returns a different view
        /// type. A client must read the fields of the type named in the signature, not those of
        /// EMR_ClaimRequestView.
        /// </summary>
        [WebMethod]
        public BRARETRO.Modules.EMR.LINQs.EMR_Capitation_OG_OPDView GetCapOGOPDClaimRequest(String capi_og_opd_claim_request_id, String RequestID)
        {
            return Controller_EMR_ClaimRequest.GetCapOGOPDClaimRequest(capi_og_opd_claim_request_id, RequestID);
        }

        [WebMethod]
        public EMR_IndentClaimRequestView GetIndentClaimRequest(String indent_claim_request_id, String RequestID)
        {
            return Controller_EMR_ClaimRequest.GetIndentClaimRequest(indent_claim_request_id, RequestID);
        }

        [WebMethod]
        public EMR_MMU_ClaimRequestView GetMMUClaimRequest(String mmu_claim_request_id, String RequestID)
        {
            return Controller_EMR_ClaimRequest.GetMMUClaimRequest(mmu_claim_request_id, RequestID);
        }

        /// <summary>
        /// The FFS drug header is fetched here by ffs_claim_request_id. Its items come from
        /// GetFFSClaimRequestItem, whose name has no Drug in it.
        /// </summary>
        [WebMethod]
        public EMR_FeeForServiceDrugClaimView GetFFSDrugClaimRequest(String ffs_claim_request_id, String RequestID)
        {
            return Controller_EMR_ClaimRequest.GetFFSDrugClaimRequest(ffs_claim_request_id, RequestID);
        }

        [WebMethod]
        public EMR_FeeForService_OPDView GetFFSOPDClaimRequest(String ffs_opd_claim_request_id, String RequestID)
        {
            return Controller_EMR_ClaimRequest.GetFFSOPDClaimRequest(ffs_opd_claim_request_id, RequestID);
        }

        [WebMethod]
        public EMR_FeeForService_OG_OPDView GetFFSOGOPDClaimRequest(String ffs_og_opd_claim_request_id, String RequestID)
        {
            return Controller_EMR_ClaimRequest.GetFFSOGOPDClaimRequest(ffs_og_opd_claim_request_id, RequestID);
        }

        [WebMethod]
        public EMR_LabClaimView GetLabClaimRequest(String lab_claim_id, String RequestID)
        {
            return Controller_EMR_ClaimRequest.GetLabClaimRequest(lab_claim_id, RequestID);
        }
        #endregion

        #region delete_claim_request {date:2025-09-25}
        /// <summary>
        /// The delete methods pass the id and user_id straight on. This layer neither checks that
        /// the id exists nor looks at the user, and the returned string is the controller's own
        /// result.
        /// </summary>
        [WebMethod]
        public String DeleteClaimRequest(String claim_request_id, string user_id, String RequestID)
        {
            return Controller_EMR_ClaimRequest.DeleteClaimRequest(claim_request_id, user_id, RequestID);
        }

        /// <summary>
        /// This removes a whole indent claim request by its claim_request_id. The item deletes
        /// below take claim_request_item_id instead, so a client removing one line must send the
        /// item's id, not the parent's.
        /// </summary>
        [WebMethod]
        public string DeleteIndentClaimRequest(String claim_request_id, string user_id, String RequestID)
        {
            return Controller_EMR_ClaimRequest.DeleteIndentClaimRequest(claim_request_id, user_id, RequestID);
        }

        [WebMethod]
        public String DeleteIndentClaimRequestItem(String claim_request_item_id, string user_id, String RequestID)
        {
            return Controller_EMR_ClaimRequest.DeleteIndentClaimRequestItem(claim_request_item_id, user_id, RequestID);
        }

        /// <summary>
        /// This item delete serves the plain claim request. The indent, MMU and lab items each have
        /// their own method, so the client has to pick the one that matches the item's claim kind.
        /// </summary>
        [WebMethod]
        public String DeleteClaimRequestItem(String claim_request_item_id, string user_id, String RequestID)
        {
            return Controller_EMR_ClaimRequest.DeleteClaimRequestItem(claim_request_item_id, user_id, RequestID);
        }

        [WebMethod]
        public String DeleteMMUClaimRequestItem(String claim_request_item_id, string user_id, String RequestID)
        {
            return Controller_EMR_ClaimRequest.DeleteMMUClaimRequestItem(claim_request_item_id, user_id, RequestID);
        }

        [WebMethod]
        public string DeleteLabClaimRequestItem(String claim_request_item_id, string user_id, String RequestID)
        {
            return Controller_EMR_ClaimRequest.DeleteLabClaimRequestItem(claim_request_item_id, user_id, RequestID);
        }
        #endregion

        #region save_claim_request { date:2025-09-25 }
        /// <summary>
        /// Arguments are forwarded by position and are all strings, so the compiler cannot catch
        /// two swapped fields. Here acc_holder and acc_no follow station_id, while the FFS drug,
        /// MMU, FFS OPD and FFS OG OPD saves put them after total_cost. Dates, status and
        /// total_cost stay as text at this layer, and any parsing happens later.
        /// </summary>
        [WebMethod]
        public String SaveClaimRequest(string claim_request_id, string user_id, string request_on,
            string station_id, string acc_holder, string acc_no, string remark,
            string from_date, string to_date, string status, string total_cost, String RequestID)
        {
            return Controller_EMR_ClaimRequest.SaveClaimRequest(claim_request_id, user_id, request_on, station_id, acc_holder, acc_no,
                remark, from_date, to_date, status, total_cost, RequestID);
        }

        /// <summary>
        /// The indent save carries no account holder or account number, unlike SaveClaimRequest.
        /// The lab save further down has the same shape.
        /// </summary>
        [WebMethod]
        public String SaveIndentClaimRequest(string claim_request_id, string user_id, string request_on, string station_id,
            string remark, string from_date, string to_date, string status, string total_cost, String RequestID)
        {
            return Controller_EMR_ClaimRequest.SaveIndentClaimRequest(claim_request_id, user_id, request_on, station_id,
                remark, from_date, to_date, status, total_cost, RequestID);
        }

        /// <summary>
        /// In this save and the next three, the account fields come after total_cost. Keep that
        /// order in the forwarding call, because a mix-up between string arguments still compiles.
        /// </summary>
        [WebMethod]
        public String SaveFFSDrugClaimRequest(string ffs_claim_request_id, string user_id, string request_on, string station_id,
            string remark, string from_date, string to_date, string status, string total_cost, string acc_holder, string acc_no, String RequestID)
        {
            return Controller_EMR_ClaimRequest.SaveFFSDrugClaimRequest(ffs_claim_request_id, user_id, request_on, station_id,
                remark, from_date, to_date, status, total_cost, acc_holder, acc_no, RequestID);
        }

        /// <summary>
        /// The id parameter is named mmu_claim_request_id. JSON and SOAP callers bind arguments by
        /// name, so clients must send exactly that key.
        /// </summary>
        [WebMethod]
        public String SaveMMUClaimRequest(string mmu_claim_request_id, string user_id, string request_on, string station_id,
            string remark, string from_date, string to_date, string status, string total_cost, string acc_holder, string acc_no, String RequestID)
        {
            return Controller_EMR_ClaimRequest.SaveMMUClaimRequest(mmu_claim_request_id, user_id, request_on, station_id,
                remark, from_date, to_date, status, total_cost, acc_holder, acc_no, RequestID);
        }

        [WebMethod]
        public String SaveFFSOPDClaimRequest(string ffs_opd_claim_request_id, string user_id, string request_on, string station_id,
            string remark, string from_date, string to_date, string status, string total_cost, string acc_holder, string acc_no, String RequestID)
        {
            return Controller_EMR_ClaimRequest.SaveFFSOPDClaimRequest(ffs_opd_claim_request_id, user_id, request_on, station_id,
                remark, from_date, to_date, status, total_cost, acc_holder, acc_no, RequestID);
        }

        [WebMethod]
        public String SaveFFSOGOPDClaimRequest(string ffs_og_opd_claim_request_id, string user_id, string request_on, string station_id,
            string remark, string from_date, string to_date, string status, string total_cost, string acc_holder, string acc_no, String RequestID)
        {
            return Controller_EMR_ClaimRequest.SaveFFSOGOPDClaimRequest(ffs_og_opd_claim_request_id, user_id, request_on, station_id,
                remark, from_date, to_date, status, total_cost, acc_holder, acc_no, RequestID);
        }

        /// <summary>
        /// This method takes lab_claim_request_id and no account fields. It still forwards to
        /// Controller_EMR_ClaimRequest, even though the lab upload further down goes to
        /// Controller_EMR_LabClaimRequest.
        /// </summary>
        [WebMethod]
        public String SaveLabClaimRequest(string lab_claim_request_id, string user_id, string request_on, string station_id,
          string remark, string from_date, string to_date, string status, string total_cost, String RequestID)
        {
            return Controller_EMR_ClaimRequest.SaveLabClaimRequest(lab_claim_request_id, user_id, request_on, station_id,
                remark, from_date, to_date, status, total_cost, RequestID);
        }
        #endregion

        #region search_claim_request { date:2025-09-25 }
        /// <summary>
        /// searchText is forwarded untouched. An empty or null value is handled, if at all, by the
        /// controller.
        /// </summary>
        [WebMethod]
        public String SearchAllClaimRequestDetailJSON(String RequestID, String searchText)
        {
            return Controller_EMR_ClaimRequest.SearchAllClaimRequestDetailJSON(RequestID, searchText);
        }
        #endregion

        #region get_items_jsonFull
        /// <summary>
        /// Item getters return strings rather than typed lists, so the client receives text to
        /// parse. The id sent in is passed to the controller as is, and that id selects whose items
        /// come back.
        /// </summary>
        [WebMethod]
        public String GetClaimRequestItem(String claim_request_id, String RequestID)
        {
            return Controller_EMR_ClaimRequest.GetClaimRequestItem(claim_request_id, RequestID);
        }

        /// <summary>
        /// The parameter is spelled cap_og_opd_claim_request_id here but
        /// capi_og_opd_claim_request_id on the header getter. Callers bind by parameter name, so
        /// each endpoint must be sent its own spelling.
        /// </summary>
        [WebMethod]
        public String GetCapOGOPDClaimRequestItem(String cap_og_opd_claim_request_id, String RequestID)
        {
            return Controller_EMR_ClaimRequest.GetCapOGOPDClaimRequestItem(cap_og_opd_claim_request_id, RequestID);
        }

        [WebMethod]
        public String GetIndentClaimRequestItem(String claim_request_id, String RequestID)
        {
            return Controller_EMR_ClaimRequest.GetIndentClaimRequestItem(claim_request_id, RequestID);
        }

        [WebMethod]
        public String GetMMUClaimRequestItem(String mmu_claim_request_id, String RequestID)
        {
            return Controller_EMR_ClaimRequest.GetMMUClaimRequestItem(mmu_claim_request_id, RequestID);
        }

        [WebMethod]
        public String GetFFSClaimRequestItem(String ffs_claim_request_id, String RequestID)
        {
            return Controller_EMR_ClaimRequest.GetFFSClaimRequestItem(ffs_claim_request_id, RequestID);
        }

        [WebMethod]
        public String GetFFSOPDClaimRequestItem(String ffs_opd_claim_request_id, String RequestID)
        {
            return Controller_EMR_ClaimRequest.GetFFSOPDClaimRequestItem(ffs_opd_claim_request_id, RequestID);
        }

        /// <summary>
        /// This getter's return type is written string and the others' String, which is the same
        /// type. Callers see no difference.
        /// </summary>
        [WebMethod]
        public string GetFFSOGOPDClaimRequestItem(String ffs_og_opd_claim_request_id, String RequestID)
        {
            return Controller_EMR_ClaimRequest.GetFFSOGOPDClaimRequestItem(ffs_og_opd_claim_request_id, RequestID);
        }

        [WebMethod]
        public String GetLabClaimRequestItem(String lab_claim_request_id, String RequestID)
        {
            return Controller_EMR_ClaimRequest.GetLabClaimRequestItem(lab_claim_request_id, RequestID);
        }
        #endregion

        #region get_multiple_json_data
        /// <summary>
        /// Each list getter takes the same four filters: from_date, to_date, search_date and
        /// search_period. All are passed through as text, and how they combine is decided in the
        /// controller.
        /// </summary>
        [WebMethod]
        public String GetAllClaimRequestJSON(String RequestID, string from_date, string to_date, string search_date, string search_period)
        {
            return Controller_EMR_ClaimRequest.GetAllClaimRequestJSON(RequestID, from_date, to_date, search_date, search_period);
        }

        [WebMethod]
        public string GetAllCapOGOPDClaimRequestJSON(String RequestID, string from_date, string to_date, string search_date, string search_period)
        {
            return Controller_EMR_ClaimRequest.GetAllCapOGOPDClaimRequestJSON(RequestID, from_date, to_date, search_date, search_period);
        }

        /// <summary>
        /// Callers must use the name GetAlFeeForServiceDrugClaimJSON exactly as it is spelled.
        /// WebService_EMR_FeeForService_OPD exposes a method with the same name and parameters, but
        /// that one forwards to Controller_EMR_FeeForService_OPD instead.
        /// </summary>
        [WebMethod]
        public String GetAlFeeForServiceDrugClaimJSON(String RequestID, string from_date, string to_date, string search_date, string search_period)
        {
            return Controller_EMR_ClaimRequest.GetAlFeeForServiceDrugClaimJSON(RequestID, from_date, to_date, search_date, search_period);
        }

        [WebMethod]
        public String GetAllMMUClaimRequestJSON(String RequestID, string from_date, string to_date, string search_date, string search_period)
        {
            return Controller_EMR_ClaimRequest.GetAllMMUClaimRequestJSON(RequestID, from_date, to_date, search_date, search_period);
        }

        [WebMethod]
        public String GetAllFFSOPDClaimRequestJSON(String RequestID, string from_date, string to_date, string search_date, string search_period)
        {
            return Controller_EMR_ClaimRequest.GetAllFFSOPDClaimRequestJSON(RequestID, from_date, to_date, search_date, search_period);
        }

        [WebMethod]
        public String GetAllIndentClaimRequestJSON(String RequestID, string from_date, string to_date, string search_date, string search_period)
        {
            return Controller_EMR_ClaimRequest.GetAllIndentClaimRequestJSON(RequestID, from_date, to_date, search_date, search_period);
        }

        [WebMethod]
        public String GetAllFFSOGOPDClaimRequestJSON(String RequestID, string from_date, string to_date, string search_date, string search_period)
        {
            return Controller_EMR_ClaimRequest.GetAllFFSOGOPDClaimRequestJSON(RequestID, from_date, to_date, search_date, search_period);
        }

        [WebMethod]
        public String GetAllLabClaimJSON(String RequestID, string from_date, string to_date, string search_date, string search_period)
        {
            return Controller_EMR_ClaimRequest.GetAllLabClaimJSON(RequestID, from_date, to_date, search_date, search_period);
        }
        #endregion

        #region do_msNote_single_search
        /// <summary>
        /// This method has no [WebMethod] attribute, so it is not published on the service
        /// endpoint. Only server code holding an instance of this class can call it.
        /// </summary>
        public String do_single_search(String search_text, String RequestID)
        {
            return Controller_EMR_ClaimRequest.do_single_search(search_text, RequestID);
        }
        #endregion

        #region upload_claim_request {date:2025-09-26}
        /// <summary>
        /// Each upload method takes a station, a from and to date, and request_on, and forwards
        /// them. This layer builds nothing itself and returns the controller's result string.
        /// </summary>
        [WebMethod]
        public String UploadClaimRequest(string station_id, string from_date, string to_date, string request_on, String RequestID)
        {
            return Controller_EMR_ClaimRequest.UploadClaimRequest(station_id, from_date, to_date, request_on, RequestID);
        }

        [WebMethod]
        public String UploadCapOGOPDClaimRequest(string station_id, string from_date, string to_date, string request_on, String RequestID)
        {
            return Controller_EMR_ClaimRequest.UploadCapOGOPDClaimRequest(station_id, from_date, to_date, request_on, RequestID);
        }

        [WebMethod]
        public String UploadFFSDrugClaimRequest(string station_id, string from_date, string to_date, string request_on, String RequestID)
        {
            return Controller_EMR_ClaimRequest.UploadFFSDrugClaimRequest(station_id, from_date, to_date, request_on, RequestID);
        }

        [WebMethod]
        public String UploadMMUClaimRequest(string station_id, string from_date, string to_date, string request_on, String RequestID)
        {
            return Controller_EMR_ClaimRequest.UploadMMUClaimRequest(station_id, from_date, to_date, request_on, RequestID);
        }

        /// <summary>
        /// The upload names for the OPD and OG OPD kinds have no FFS prefix, unlike the matching
        /// save and get methods. Callers must use these exact names.
        /// </summary>
        [WebMethod]
        public String UploadOPDClaimRequest(string station_id, string from_date, string to_date, string request_on, String RequestID)
        {
            return Controller_EMR_ClaimRequest.UploadOPDClaimRequest(station_id, from_date, to_date, request_on, RequestID);
        }

        [WebMethod]
        public String UploadOGOPDClaimRequest(string station_id, string from_date, string to_date, string request_on, String RequestID)
        {
            return Controller_EMR_ClaimRequest.UploadOGOPDClaimRequest(station_id, from_date, to_date, request_on, RequestID);
        }

        /// <summary>
        /// This is the only method that forwards to Controller_EMR_LabClaimRequest. The lab save,
        /// get and delete methods all go to Controller_EMR_ClaimRequest.
        /// </summary>
        [WebMethod]
        public String UploadLabClaimRequest(string station_id, string from_date, string to_date, string request_on, String RequestID)
        {
            return Controller_EMR_LabClaimRequest.UploadLabClaimRequest(station_id, from_date, to_date, request_on, RequestID);
        }

        [WebMethod]
        public String UploadIndentClaimRequest(string station_id, string from_date, string to_date, string request_on, String RequestID)
        {
            return Controller_EMR_ClaimRequest.UploadIndentClaimRequest(station_id, from_date, to_date, request_on, RequestID);
        }
        #endregion
    }
}
