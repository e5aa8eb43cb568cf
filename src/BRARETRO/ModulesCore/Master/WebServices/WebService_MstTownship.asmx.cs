/*
 * Exposes township master data as ASMX operations callable over SOAP and, through ScriptService,
 * from browser script. Besides the get, save, delete, JSON-list and single-search calls found in
 * the other master services, it offers listings by region and by user access, and detail searches
 * for townships and for township offices. Each method forwards its string arguments unchanged to
 * the same-named static method of Controller_MstTownship and returns that result. The class holds
 * no state.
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
    /// Summary description for WebService_MstTownship
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]

    public class WebService_MstTownship : System.Web.Services.WebService
    {
        [WebMethod]
        public List<Mst_TownshipView> GetAllTownship(string RequestID)
        {
            return Controller_MstTownship.GetAllTownship(RequestID);
        }

        [WebMethod]
        public Mst_TownshipView GetTownship(string Township_id, string RequestID)
        {
            return Controller_MstTownship.GetTownship(Township_id,RequestID);
        }

        [WebMethod]
        public string DeleteTownship(string Township_id, string user_id, string RequestID)
        {
            return Controller_MstTownship.DeleteTownship(Township_id, user_id, RequestID);
        }

        /// <summary>
        /// Township_name2 and region_id are extra fields compared with simpler lookups. Every
        /// argument is a string passed unparsed, so the forwarding order must match the
        /// controller's parameters.
        /// </summary>
        [WebMethod]
        public string SaveTownship(string Township_id, string user_id , 
                                   string Township_code, string Township_name,string Township_name2, 
                                                   string note, 
                                                   string region_id,
                                                   string RequestID)
        {
            return Controller_MstTownship.SaveTownship(Township_id, user_id, 
                                                Township_code, Township_name, Township_name2,
                                                note, 
                                                region_id,
                                                RequestID);
        }


        /// <summary>
        /// Returns controller-serialized text, so script callers receive a JSON string that needs a
        /// second parse.
        /// </summary>
        [WebMethod]
        public string GetAllTownshipJSON(string RequestID)
        {
            return Controller_MstTownship.GetAllTownshipJSON(RequestID);
        }

        /// <summary>
        /// Takes only RequestID. It differs from GetAllTownshipJSON solely in which controller
        /// method it calls.
        /// </summary>
        [WebMethod]
        public string GetAllTownshipJSONByUserAccess(string RequestID)
        {
            return Controller_MstTownship.GetAllTownshipJSONByUserAccess(RequestID);
        }

        /// <summary>
        /// RequestID comes first and region_id second, and both are passed as received.
        /// </summary>
        [WebMethod]
        public string GetAllTownshipJSONWithRegion(string RequestID,string region_id)
        {
            return Controller_MstTownship.GetAllTownshipJSONWithRegion(RequestID,region_id);
        }

        [WebMethod]
        public string do_single_search(string search_text, string RequestID)
        {
            return Controller_MstTownship.do_single_search(search_text, RequestID);
        }

        /// <summary>
        /// Combines free-text search with a region_id, both passed as received, and returns the
        /// controller's text result.
        /// </summary>
        [WebMethod]
        public string SearchAllTownshipDetailJSON(string RequestID,string searchText, string region_id)
        {
            return Controller_MstTownship.SearchAllTownshipDetailJSON(RequestID, searchText, region_id);
        }

        /// <summary>
        /// Narrows by township_code rather than by an id, and the controller decides how searchText
        /// and the code combine.
        /// </summary>
        [WebMethod]
        public string SearchAllTownshipOfficeDetailJSON(string RequestID, string searchText, string township_code)
        {
            return Controller_MstTownship.SearchAllTownshipOfficeDetailJSON(RequestID, searchText, township_code);
        }
    }
}
