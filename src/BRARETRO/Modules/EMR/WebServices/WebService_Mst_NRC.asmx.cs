/*
 * Exposes two web methods that pass a RequestID to Controller_Mst_NRC and return its string
 * results. Unlike the other services here, this class has no ScriptService attribute, so it
 * answers SOAP calls but not ASP.NET AJAX JSON calls from script.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BRARETRO.Modules.EMR.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using System.Web.Services;

namespace BRARETRO.Modules.EMR.WebServices
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class WebService_Mst_NRC : System.Web.Services.WebService
    {
        #region Start NRCState

        [WebMethod]
        public string GetAllNRCStateJSON(string RequestID)
        {
            return Controller_Mst_NRC.GetAllNRCStateJSON(RequestID);
        }

        [WebMethod]
        public string GetAllNRCTownshipJSON(string RequestID)
        {
            return Controller_Mst_NRC.GetAllNRCTownshipJSON(RequestID);
        }
        #endregion End NRCState



    }
}
