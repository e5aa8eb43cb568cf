/*
 * Exposes HSA3 letter operations as ASMX web methods: saving, fetching by id or by date range, and
 * deleting. Each method passes its arguments straight to Controller_EMR_HSA3 and returns the
 * result unchanged. The class holds no state, so any parsing or checking of these strings is left
 * to the controller. Script callers send JSON arguments that are matched by parameter name.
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
    /// Summary description for WebService_EMR_HSA3
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService_EMR_HSA3 : System.Web.Services.WebService
    {
        #region """For HSA3"""

        /// <summary>
        /// The twenty-two string parameters are forwarded positionally in exactly this order.
        /// Because they all share one type, a reordering here or in the controller compiles without
        /// error and silently moves values, for example clinicPercentage into hoPercentage.
        /// </summary>
        [WebMethod]
        public string SaveHSA3Letter(string letter_id, string user_id, string visit_id,
            string letter_type_id, string status, string approved_by_id, string approved_on,
            string approval_remark, string dateOfAccident, string claimantStatement, string natureOfInjury,
            string briefClinicalFinding, string clinicPercentage, string clinicPercentageWord, string clinicConfirmDate,
            string hoPercentage, string hoPercentageWord, string hoConfirmDate, string Statement_On, string disablementtype_clinic, string disablementtype_HO, string RequestID)
        {
            return Controller_EMR_HSA3.SaveHSA3Letter(letter_id, user_id, visit_id,
                letter_type_id, status, approved_by_id, approved_on,
                approval_remark, dateOfAccident, claimantStatement, natureOfInjury,
                briefClinicalFinding, clinicPercentage, clinicPercentageWord, clinicConfirmDate,
                hoPercentage, hoPercentageWord, hoConfirmDate, Statement_On, disablementtype_clinic, disablementtype_HO, RequestID);
        }

        /// <summary>
        /// RequestID is first here and letter_id second, while GetHSA3Letter and DeleteHSA3 take
        /// RequestID last. Each call keeps its controller's order.
        /// </summary>
        [WebMethod]
        public string GetHSA3JSON(string RequestID, string letter_id)
        {
            return Controller_EMR_HSA3.GetHSA3JSON(RequestID, letter_id);
        }

        /// <summary>
        /// from_date, to_date and search_period pass through as raw strings, so their accepted
        /// format is set by the controller.
        /// </summary>
        [WebMethod]
        public string GetHSA3JSONByDate(string RequestID, string from_date, string to_date, string search_period)
        {
            return Controller_EMR_HSA3.GetHSA3JSONByDate(RequestID, from_date, to_date, search_period);
        }

        /// <summary>
        /// The controller's EMR_HSA3View object is serialized by the framework before it reaches
        /// the caller.
        /// </summary>
        [WebMethod]
        public EMR_HSA3View GetHSA3Letter(string letter_id, string RequestID)
        {
            return Controller_EMR_HSA3.GetHSA3Letter(letter_id, RequestID);
        }

        [WebMethod]
        public string DeleteHSA3(string letter_id, string user_id, string RequestID)
        {
            return Controller_EMR_HSA3.DeleteHSA3(letter_id, user_id, RequestID);
        }

        #endregion
    }
}
