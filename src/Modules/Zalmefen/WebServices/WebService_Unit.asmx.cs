/*
 * Exposes unit maintenance as an ASMX web service reachable by SOAP and, through ScriptService, by
 * JSON. Each web method hands its arguments unchanged to the matching static method on
 * Controller_Unit and returns its result: a Zalmefen_UnitView for GetUnit and a string otherwise.
 */
using BRARETRO.Modules.Zalmefen.Controllers;
using BRARETRO.Modules.Zalmefen.LINQs;
using System.Web.Services;

namespace BRARETRO.Modules.Zalmefen.WebServices
{
    /// <summary>
    /// Summary description for WebService_Unit
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService_Unit : System.Web.Services.WebService
    {
        [WebMethod]
        public string GetAllUnitJSON(string RequestID)
        {
            return Controller_Unit.GetAllUnitJSON(RequestID);
        }

        [WebMethod]
        public Zalmefen_UnitView GetUnit(string unit_id, string RequestID)
        {
            return Controller_Unit.GetUnit(unit_id, RequestID);
        }

        [WebMethod]
        public string DeleteUnit(string unit_id, string RequestID)
        {
            return Controller_Unit.DeleteUnit(unit_id, RequestID);
        }

        /// <summary>
        /// unit_name and unit_name_uni are both plain strings passed by position to the controller,
        /// so swapping them here compiles without warning.
        /// </summary>
        [WebMethod]
        public string SaveUnit(string unit_id, string unit_name, string unit_name_uni, string remark, string RequestID)
        {
            return Controller_Unit.SaveUnit(unit_id, unit_name, unit_name_uni, remark, RequestID);
        }

        [WebMethod]
        public string do_single_search(string search_text, string RequestID)
        {
            return Controller_Unit.do_single_search(search_text, RequestID);
        }
    }
}
