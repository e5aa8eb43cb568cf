/*
 * Publishes recommendation operations as script-callable web methods, each forwarding its string
 * arguments unchanged to a static method on Controller_EMR_Recommendation. Two methods return view
 * objects, a list and a single item, which the framework serializes for the caller. The others
 * return the controller's string. Nothing is stored between calls, and every method except
 * CheckAllergy passes a RequestID through.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.Services;
using System.Web.Script.Serialization;
using System.Web.Configuration;
using System.Data.SqlClient;

using BRARETRO.Modules.EMR.Controllers;
using BRARETRO.Modules.EMR.LINQs;

namespace BRARETRO.Modules.EMR.WebServices
{
    /// <summary>
    /// Summary description for WebService_EMR_Recommendation
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService_EMR_Recommendation : System.Web.Services.WebService
    {
        [WebMethod]
        public List<EMR_RecommendationView> GetAllRecommendation(string RequestID)
        {
            return Controller_EMR_Recommendation.GetAllRecommendation(RequestID);
        }

        /// <summary>
        /// Returns one EMR_RecommendationView, which the framework serializes for the caller.
        /// </summary>
        [WebMethod]
        public EMR_RecommendationView GetRecommendationDetail(string recom_id, string RequestID)
        {
            return Controller_EMR_Recommendation.GetRecommendationDetail(recom_id, RequestID);
        }

        [WebMethod]
        public string DeleteRecommendation(string recom_id, string user_id, string RequestID)
        {
            return Controller_EMR_Recommendation.DeleteRecommendation(recom_id, user_id, RequestID);
        }

        /// <summary>
        /// Forwards nine fields plus RequestID in the declared order. record_id and parent_type,
        /// and item_id and secondary_type, travel as separate strings.
        /// </summary>
        [WebMethod]
        public string SaveRecommendation(string recom_id, string user_id, string record_id, string parent_type, string item_id, string secondary_type, string unit_id, string level, string info, string RequestID)
        {
            return Controller_EMR_Recommendation.SaveRecommendation(recom_id, user_id, record_id, parent_type, item_id, secondary_type, unit_id, level, info, RequestID);
        }

        /// <summary>
        /// The argument named allergy_id is forwarded as the controller's first argument, so
        /// clients must send that key name.
        /// </summary>
        [WebMethod]
        public string GetAllRecommendationDataJSONbyOrder(string allergy_id, string RequestID)
        {
            return Controller_EMR_Recommendation.GetAllRecommendationDataJSONbyOrder(allergy_id, RequestID);
        }

        /// <summary>
        /// The only method here without a RequestID. Just allergy_type_id and item_id reach the
        /// controller.
        /// </summary>
        [WebMethod]
        public string CheckAllergy(string allergy_type_id, string item_id)
        {
            return Controller_EMR_Recommendation.CheckAllergy(allergy_type_id, item_id);
        }

        /// <summary>
        /// JSON-text counterpart of GetAllRecommendation, returned as a string.
        /// </summary>
        [WebMethod]
        public string GetAllRecommendationJSON(string RequestID)
        {
            return Controller_EMR_Recommendation.GetAllRecommendationJSON(RequestID);
        }

        /// <summary>
        /// Forwards search_text then RequestID, unchanged.
        /// </summary>
        [WebMethod]
        public string do_single_search(string search_text, string RequestID)
        {
            return Controller_EMR_Recommendation.do_single_search(search_text, RequestID);
        }
    }
}
