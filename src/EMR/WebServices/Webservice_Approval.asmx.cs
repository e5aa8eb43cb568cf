/*
 * Exposes two approval operations to SOAP and script callers. Both forward their strings unchanged
 * to the static methods of the same names on Controller_Approval and return the controller's
 * string.
 */
using System.Web;
using System.Web.UI;
using System.Web.Services;
using System.Web.UI.WebControls;
using BRARETRO.Modules.EMR.LINQs;
using System.Data.SqlClient;
using BRARETRO.Modules.EMR.Controllers;

namespace BRARETRO.Modules.EMR.WebServices
{
    /// <summary>
    /// Summary description for Webservice_Approval
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class Webservice_Approval : System.Web.Services.WebService
    {
        [WebMethod]
        public string GetAllApprovalJSONbyRef(string ref_id, string RequestID)
        {

            return Controller_Approval.GetAllApprovalJSONbyRef(ref_id, RequestID);

        }

        [WebMethod]
        public string DoApproved(string id, string ref_id, string status, string remark, string RequestID)
        {
            // id, ref_id, status and remark are passed in that order. The controller, not this
            // method, decides what a given status value means.
            return Controller_Approval.DoApproved(id, ref_id,status, remark, RequestID);
        }
    }
}
