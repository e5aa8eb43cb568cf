/*
 * Exposes stage master data as ASMX operations for SOAP clients and, through ScriptService, for
 * browser script. Each method forwards its string arguments unchanged to the static method of
 * Controller_Stage with the same name and returns the result. All lookup and save logic is in that
 * controller, and this class keeps no state.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Services;
using System.Text.Json;

using Newtonsoft.Json;

using RestSharp;

using System.ComponentModel;
using System.Web.Script.Serialization;
using System.Web.Script.Services;

using BRARETRO.Modules.Master.LINQS;
using BRARETRO.Modules.Master.Controllers;

namespace BRARETRO.Modules.Master.WebServices
{
    /// <summary>
    /// Summary description for WebService_Stage
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]

    public class WebService_Stage : System.Web.Services.WebService
    {
        [WebMethod]
        public List<Mst_StageView> GetAllStage(string RequestID)
        {
            return Controller_Stage.GetAllStage(RequestID);
        }

        [WebMethod]
        public Mst_StageView GetStage(string stage_id, string RequestID)
        {
            return Controller_Stage.GetStage(stage_id,RequestID);
        }

        [WebMethod]
        public string DeleteStage(string stage_id, string user_id, string RequestID)
        {
            return Controller_Stage.DeleteStage(stage_id, user_id, RequestID);
        }

        /// <summary>
        /// seq and country_id arrive as strings and are not converted here. With every argument a
        /// string, the forwarding call depends on matching the controller's parameter order
        /// exactly.
        /// </summary>
        [WebMethod]
        public string SaveStage(string stage_id, string user_id, string stage_code, string stage_name, string seq,
            string country_id, string RequestID)
        {
            return Controller_Stage.SaveStage(stage_id, user_id, stage_code, stage_name, seq,country_id, RequestID);
        }


        /// <summary>
        /// The controller returns already-serialized text, which script callers must parse again
        /// after reading the response.
        /// </summary>
        [WebMethod]
        public string GetAllStageJSON(string RequestID)
        {
            return Controller_Stage.GetAllStageJSON(RequestID);
        }

        /// <summary>
        /// search_text is passed on unchanged, and matching happens in the controller.
        /// </summary>
        [WebMethod]
        public string do_single_search(string search_text, string RequestID)
        {
            return Controller_Stage.do_single_search(search_text, RequestID);
        }
    }
}
