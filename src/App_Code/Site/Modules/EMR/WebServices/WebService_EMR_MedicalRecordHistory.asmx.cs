/*
 * Serves complaint and physical-examination lookups as ASMX web methods. Each one forwards to
 * Controller_EMR_MedicalRecordHistory and returns the result untouched, and no state is held here.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.Services;
using System.Web.Script.Serialization;

using BRARETRO.Modules.EMR.Controllers;
using BRARETRO.Modules.EMR.LINQs;

namespace BRARETRO.Modules.EMR.WebServices
{
    /// <summary>
    /// Summary description for WebService_EMR_MedicalRecordHistory
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService_EMR_MedicalRecordHistory : System.Web.Services.WebService
    {
        #region """For EMR Medical Record History"""

        [WebMethod]
        public string GetAllComplaint(string RequestID)
        {
            return Controller_EMR_MedicalRecordHistory.GetAllComplaint(RequestID);
        }

        [WebMethod]
        public string searchComplaint(string ComplaintDesc, string RequestID)
        {
            return Controller_EMR_MedicalRecordHistory.searchComplaint(ComplaintDesc, RequestID);
        }

        /// <summary>
        /// Unlike GetAllComplaint, this method returns typed EMR_MedicalRecordHistory objects
        /// rather than a string, so the framework serializes the list.
        /// </summary>
        [WebMethod]
        public List<EMR_MedicalRecordHistory> GetAllPhysicalExam(string RequestID)
        {
            return Controller_EMR_MedicalRecordHistory.GetAllPhysicalExam(RequestID);
        }

        /// <summary>
        /// The description text comes first and RequestID second, matching the controller's order.
        /// </summary>
        [WebMethod]
        public string searchPhysicalExam(string PhysicalExamDesc, string RequestID)
        {
            return Controller_EMR_MedicalRecordHistory.searchPhysicalExam(PhysicalExamDesc, RequestID);
        }

        #endregion
    }
}
