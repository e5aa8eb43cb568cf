/*
 * Serves store issue records: date-filtered listing, detail, save, delete, search, resetting issue
 * items, and an average patient count for a station. Every method forwards to a static method of
 * Controller_INVStoreIssue and returns its result unchanged. No state is kept, and no argument is
 * parsed or checked at this layer.
 */
using System;
using System.Data.Linq;
using System.Linq;
using System.Web.Services;
using System.Web.Script.Serialization;
using BRARETRO.Modules.EMR.Controllers;
using BRARETRO.Modules.EMR.LINQs;

namespace BRARETRO.Modules.EMR.WebServices
{
    /// <summary>
    /// Summary description for WebService_INVStoreIssue
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    // To allow this Web Service to be called from script, using ASP.NET AJAX, uncomment the following line. 
    [System.Web.Script.Services.ScriptService]
    public class WebService_INVStoreIssue : System.Web.Services.WebService
    {
        /// <summary>
        /// RequestID leads here, followed by the date range, a search date and a search period, all
        /// passed on as strings.
        /// </summary>
        [WebMethod]
        public String GetAllIssueJSON(String RequestID, String from_date, String to_date, String search_date, String search_period)
        {

            return Controller_INVStoreIssue.GetAllIssueJSON(RequestID, from_date, to_date, search_date, search_period);

        }

        [WebMethod]
        public INV_StoreIssueView GetIssueDetail(String issue_id, String RequestID)
        {

            return Controller_INVStoreIssue.GetIssueDetail(issue_id, RequestID);

        }

        /// <summary>
        /// Takes only StationID, with no RequestID, and returns an Int32 rather than a string.
        /// </summary>
        [WebMethod]
        public Int32 GetAveragePatientCount(String StationID)
        {

            return Controller_INVStoreIssue.GetAveragePatientCount(StationID);

        }

        /// <summary>
        /// user_id is forwarded together with the issue id being deleted.
        /// </summary>
        [WebMethod]
        public String DeleteIssue(string issue_id, string user_id, String RequestID) 
        {
            return Controller_INVStoreIssue.DeleteIssue(issue_id, user_id, RequestID);

        }

        /// <summary>
        /// Both issue_id and Issue_item_id are forwarded; all of the reset work is done by the
        /// controller call.
        /// </summary>
        [WebMethod]
        public string ResetIssueItemAndMrItem(String issue_id, String Issue_item_id, String RequestID)
        {
            return Controller_INVStoreIssue.ResetIssueItemAndMrItem(issue_id, Issue_item_id, RequestID);

        }

        /// <summary>
        /// Eleven strings, including mr_id and issue_by, go on in declared order, so the order here
        /// must match the controller's.
        /// </summary>
        [WebMethod]
        public string SaveIssue(string issue_id, string user_id, string issue_no, string mr_id, string issue_on, string status, string issue_by
            ,string location_id, string station, string remark, String RequestID)
        {
            return Controller_INVStoreIssue.SaveIssue(issue_id, user_id, issue_no, mr_id, issue_on, status, issue_by
            , location_id, station, remark, RequestID);

        }

        /// <summary>
        /// search_text is forwarded unchanged.
        /// </summary>
        [WebMethod]
        public string do_single_search(string search_text, String RequestID)
        {
            return Controller_INVStoreIssue.do_single_search(search_text, RequestID);

        }

    }
}
