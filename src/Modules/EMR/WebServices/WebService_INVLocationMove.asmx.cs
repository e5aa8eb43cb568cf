/*
 * Publishes stock location-move header operations as ASMX web methods for SOAP and script callers.
 * Each method forwards its arguments unchanged to the static method of the same name on
 * Controller_INVLocationMove and returns the result directly. The class has no state. Two list
 * methods take the same five filters: one returns objects for the framework to serialize, and the
 * other returns the controller's string.
 */
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.Services;
using BRARETRO.Modules.EMR.Controllers;
using BRARETRO.Modules.EMR.LINQs;

namespace BRARETRO.Modules.EMR.WebServices
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService_INVLocationMove : System.Web.Services.WebService
    {
        [WebMethod]
        public List<BRARETRO.Modules.EMR.LINQs.INV_LocationMoveView> GetAllLocationMove(string RequestID, string from_date, string to_date, string search_date, string search_period)
        {
            return BRARETRO.Modules.EMR.Controllers.Controller_INVLocationMove.GetAllLocationMove(RequestID, from_date, to_date, search_date, search_period);
        }

        [WebMethod]
        public BRARETRO.Modules.EMR.LINQs.INV_LocationMoveView GetLocationMoveDetail(string move_id, string RequestID)
        {
            return BRARETRO.Modules.EMR.Controllers.Controller_INVLocationMove.GetLocationMoveDetail(move_id, RequestID);
        }
        [WebMethod]
        public string DeleteLocationMove(string move_id,string user_id, string RequestID)
        {
            return BRARETRO.Modules.EMR.Controllers.Controller_INVLocationMove.DeleteLocationMove(move_id, user_id, RequestID);
        }
        [WebMethod]
        public string SaveLocationMove(string move_id, string user_id, string move_no, string move_on, string status, string from_location_id, string to_location_id, string remark, string RequestID)
        {
            return BRARETRO.Modules.EMR.Controllers.Controller_INVLocationMove.SaveLocationMove(move_id, user_id, move_no, move_on, status, from_location_id, to_location_id, remark, RequestID);
        }

        [WebMethod]
        public string GetAllLocationMoveDataJSON(string RequestID)
        {
            return BRARETRO.Modules.EMR.Controllers.Controller_INVLocationMove.GetAllLocationMoveDataJSON(RequestID);
        }
        [WebMethod]
        public string GetAllLocationMoveJSON(string RequestID, string from_date, string to_date, string search_date, string search_period)
        {
            return BRARETRO.Modules.EMR.Controllers.Controller_INVLocationMove.GetAllLocationMoveJSON(RequestID, from_date, to_date, search_date, search_period);
        }
        [WebMethod]
        public string do_single_search(string search_text, string RequestID)
        {
            return BRARETRO.Modules.EMR.Controllers.Controller_INVLocationMove.do_single_search(search_text, RequestID);
        }
    }
}
