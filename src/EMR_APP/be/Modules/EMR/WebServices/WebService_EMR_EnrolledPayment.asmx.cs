/*
 * Lets client script look up, delete, save, list and search enrolled payments, read a monthly
 * enroll summary, and call five payment-request steps named first through last. Each method
 * forwards its string arguments and RequestID unchanged to the static method of the same name on
 * Controller_EMR_EnrolledPayment and returns its result. The service keeps no state, so nothing
 * here enforces the order of the payment-request steps, and any such rule lies beyond this layer.
 */
using BRARETRO.Modules.EMR.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using System;
using System.Web;
using System.Web.Script.Services;
using System.Web.Services;

namespace BRARETRO.Modules.EMR.WebServices
{
    /// <summary>
    /// Summary description for WebService_EMR_EnrolledPayment
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService_EMR_EnrolledPayment : System.Web.Services.WebService
    {
        /// <summary>
        /// This is the only method here that returns a typed view, which the framework serializes.
        /// The other methods return strings that the client parses itself.
        /// </summary>
        [WebMethod]
        public EMR_EnrolledPaymentView GetEnrolledPayment(String enrolled_id, String RequestID)
        {
            return Controller_EMR_EnrolledPayment.GetEnrolledPayment(enrolled_id, RequestID);
        }

        [WebMethod]
        public string DeleteEnrolledPayment(String enrolled_id, String user_id, String RequestID)
        {
            return Controller_EMR_EnrolledPayment.DeleteEnrolledPayment(enrolled_id, user_id, RequestID);
        }

        [WebMethod]
        public String GetAllEnrolledPaymentDataJSON(String RequestID)
        {
            return Controller_EMR_EnrolledPayment.GetAllEnrolledPaymentDataJSON(RequestID);
        }

        [WebMethod]
        public String do_single_search(String search_text, String RequestID)
        {
            return Controller_EMR_EnrolledPayment.do_single_search(search_text, RequestID);
        }

        #region get_full_data
        /// <summary>
        /// Unlike the claim list getters, this one has no search_date, only from_date, to_date and
        /// search_period.
        /// </summary>
        [WebMethod]
        public String GetAllEnrolledPaymentJSON(String RequestID, string from_date, string to_date, string search_period)
        {
            return Controller_EMR_EnrolledPayment.GetAllEnrolledPaymentJSON(RequestID, from_date, to_date, search_period);
        }

        /// <summary>
        /// The five do_request_payment_ methods share one signature: enrolled_id plus a from and to
        /// date. Each call stands alone, and this layer does not track which step ran before.
        /// </summary>
        [WebMethod]
        public String do_request_payment_first(String enrolled_id, string from_date, string to_date, String RequestID)
        {
            return Controller_EMR_EnrolledPayment.do_request_payment_first(enrolled_id, from_date, to_date, RequestID);
        }

        [WebMethod]
        public String do_request_payment_second(String enrolled_id, string from_date, string to_date, String RequestID)
        {
            return Controller_EMR_EnrolledPayment.do_request_payment_second(enrolled_id, from_date, to_date, RequestID);
        }

        [WebMethod]
        public String do_request_payment_third(String enrolled_id, string from_date, string to_date, String RequestID)
        {
            return Controller_EMR_EnrolledPayment.do_request_payment_third(enrolled_id, from_date, to_date, RequestID);
        }

        [WebMethod]
        public String do_request_payment_fourth(String enrolled_id, string from_date, string to_date, String RequestID)
        {
            return Controller_EMR_EnrolledPayment.do_request_payment_fourth(enrolled_id, from_date, to_date, RequestID);
        }

        [WebMethod]
        public String do_request_payment_last(String enrolled_id, string from_date, string to_date, String RequestID)
        {
            return Controller_EMR_EnrolledPayment.do_request_payment_last(enrolled_id, from_date, to_date, RequestID);
        }
        #endregion

        /// <summary>
        /// All budget figures arrive as strings and go on unchanged. total_budget and final_payment
        /// are not worked out here from enrolled_person, budget_per_person or the two percentages,
        /// so the caller's figures reach the controller even if they disagree. Keep the positional
        /// order when editing the call, since swapped strings still compile.
        /// </summary>
        [WebMethod]
        public string SaveEnrolledPayment(string enrolled_id, string user_id, string clinic_id, string enrolled_person, string budget_year, 
            string budget_per_person, string sf_percent_budget, string tf_percent_budget, string total_budget, 
            string final_payment, string remark, String RequestID)
        {
            return Controller_EMR_EnrolledPayment.SaveEnrolledPayment(enrolled_id, user_id, clinic_id, enrolled_person, budget_year, 
                budget_per_person, sf_percent_budget, tf_percent_budget, total_budget, 
                final_payment, remark, RequestID);
        }

        [WebMethod]
        public String GetMonthlyEnrollJSONData(String RequestID)
        {
            return Controller_EMR_EnrolledPayment.GetMonthlyEnrollJSONData(RequestID);
        }
    }
}
