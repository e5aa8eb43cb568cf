/*
 * Exposes two data integration operations to SOAP and script callers. Each passes RequestID and
 * from_record unchanged to the method of the same name on Controller_DataIntegration and returns
 * its string, and nothing is kept between calls.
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
    /// Summary description for WebService_DataIntegration
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService_DataIntegration : System.Web.Services.WebService
    {
        [WebMethod]
        public string DataTrasfer_Patient(string RequestID, string from_record)
        {
            return Controller_DataIntegration.DataTrasfer_Patient(RequestID, from_record);
        }

        /// <summary>
        /// from_record is passed as text without parsing, so its expected format is set by the
        /// controller.
        /// </summary>
        [WebMethod]
        public string InsertMyanmarName(string RequestID, string from_record)
        {
            return Controller_DataIntegration.InsertMyanmarName(RequestID, from_record);
        }
    }
}
