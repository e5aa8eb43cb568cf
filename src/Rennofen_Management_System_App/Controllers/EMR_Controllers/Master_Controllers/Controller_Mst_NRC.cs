/*
 * Returns active NRC state and township lists as JSON, after checking read access for the "MASTER"
 * program code against the requesting ID. When that check fails, each method returns plain error
 * text instead of JSON, so callers can get either format.
 */
using BRARETRO.Modules.EMR.LINQs;
using System.Collections.Generic;
using System.Data;
using System.Data.Linq;
using System.Linq;
using System.Web;
using System.Web.Script.Serialization;

namespace BRARETRO.Modules.EMR.Controllers
{
    public class Controller_Mst_NRC
    {
        static string AccessProgramCode = "MASTER";

        public static string GetAllNRCStateJSON(string RequestID)
        {
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))//If no rights to read
                return "Error : You don't have permission to view this record.";

            LINQ_MasterDataContext get_model_context = new LINQ_MasterDataContext();
            // States are sorted by state code ascending, and the whole entity objects are
            // serialized.
            List<Mst_NRCState> lists = get_model_context.Mst_NRCStates.Where(c => c.active == true).OrderBy(c => c.nrcStateCode)
                                .ToList();

            JavaScriptSerializer js = new JavaScriptSerializer();
            string return_Val = js.Serialize(lists);
            return return_Val;
        }
        public static string GetAllNRCTownshipJSON(string RequestID)
        {
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))//If no rights to read
                return "Error : You don't have permission to view this record.";

            LINQ_MasterDataContext get_model_context = new LINQ_MasterDataContext();
            // Townships are not ordered here, so they come back in whatever order the query
            // returns them.
            var lists = get_model_context.Mst_NRCTownships.Where(c => c.active == true).
                ToList();

            JavaScriptSerializer js = new JavaScriptSerializer();
            string return_Val = js.Serialize(lists);
            return return_Val;
        }

    }
}
