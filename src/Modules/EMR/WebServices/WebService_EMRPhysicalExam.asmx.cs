/*
 * Exposes physical examination entries for visits as script-callable web methods. Every method
 * hands its strings to the same-named static method of Controller_EMRPhysicalExam and returns the
 * result unchanged. No state or checks live here. The list and detail methods return view objects
 * that the framework serializes; the others return strings.
 */
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Web;
using System.Web.UI;
using System.Web.Services;
using System.Web.UI.WebControls;
using Newtonsoft.Json;
using System.Data.SqlClient;
using Newtonsoft.Json.Linq;
using BRARETRO.Modules.EMR.Controllers;
using BRARETRO.Modules.EMR.LINQs;

namespace BRARETRO.Modules.EMR.WebServices
{
    /// <summary>
    /// Summary description for WebService_EMRPhysicalExam
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService_EMRPhysicalExam : System.Web.Services.WebService
    {
       

        /// <summary>
        /// Returns the controller's list as is, keyed on visit_id with no RequestID.
        /// </summary>
        [WebMethod]
        public List<EMR_PhysicalExamView> GetAllPhysicalExam(string visit_id)
        {
            return Controller_EMRPhysicalExam.GetAllPhysicalExam(visit_id);

        }


        /// <summary>
        /// The detail lookup is keyed on phy_id, not on the visit.
        /// </summary>
        [WebMethod]
        public EMR_PhysicalExamView GetPhysicalExamDetail(string phy_id,string RequestID)
        {
            return Controller_EMRPhysicalExam.GetPhysicalExamDetail(phy_id, RequestID);
        }


        [WebMethod]
        public string DeletePhysicalExam(string phy_id, string user_id, string RequestID)
        {
            return Controller_EMRPhysicalExam.DeletePhysicalExam(phy_id, user_id, RequestID);
        }

        /// <summary>
        /// The exam time phy_exam_on and the text desc stay strings and are forwarded after
        /// visit_id, in order.
        /// </summary>
        [WebMethod]
        public string SavePhysicalExam(string phy_id, string user_id, string visit_id, string phy_exam_on, string desc, string RequestID)
        {
            return Controller_EMRPhysicalExam.SavePhysicalExam(phy_id, user_id, visit_id, phy_exam_on, desc, RequestID);
        }

        /// <summary>
        /// Clients call this method by the name GetAllphysicalExamDataJSON, spelled exactly as it
        /// stands. It takes only visit_id.
        /// </summary>
        [WebMethod]
        public string GetAllphysicalExamDataJSON(string visit_id)
        {
            return Controller_EMRPhysicalExam.GetAllphysicalExamDataJSON(visit_id);
        }



        /// <summary>
        /// Takes only RequestID, with no visit filter.
        /// </summary>
        [WebMethod]
        public string GetAllPhysicalExamJSON(string RequestID)
        {
            return Controller_EMRPhysicalExam.GetAllPhysicalExamJSON(RequestID);
        }


     

        [WebMethod]
        public string do_single_search(string search_text, string RequestID)
        {
            return Controller_EMRPhysicalExam.do_single_search(search_text, RequestID);
        }



        /// <summary>
        /// Adds RequestID to the visit_id key.
        /// </summary>
        [WebMethod]
        public string GetAllPhysicalExamDataJSONbyVisitID(string visit_id, string RequestID)
        {
            return Controller_EMRPhysicalExam.GetAllPhysicalExamDataJSONbyVisitID(visit_id, RequestID);
        }


    }
}
