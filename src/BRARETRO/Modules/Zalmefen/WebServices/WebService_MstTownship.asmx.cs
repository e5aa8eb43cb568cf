/*
 * Exposes township master data through ASMX web methods that script can call. Each method forwards
 * its inputs unchanged and in order to the same-named static method of Controller_MstTownship and
 * returns the result as is. Nothing is stored on the instance between calls.
 */
using BRARETRO.Modules.Zalmefen.Controllers;
using System.Collections.Generic;
using System.ComponentModel;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.Services;
using BRARETRO.Modules.Zalmefen.LINQs;

namespace BRARETRO.Modules.Zalmefen.WebServices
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
        /// <summary>
        /// The framework serializes the returned list itself. GetAllTownshipJSON below returns a
        /// controller-built string instead, which script callers receive encoded as a string.
        /// </summary>
        [WebMethod]
        public List<Mst_TownshipView>   GetAllTownship(string RequestID)
        {
            return Controller_MstTownship.GetAllTownship(RequestID);
        }


        [WebMethod]
        public Mst_TownshipView GetTownship(string Township_id, string RequestID)
        {
            return Controller_MstTownship.GetTownship(Township_id, RequestID);
        }




        [WebMethod]
        public string DeleteTownship(string Township_id, string user_id, string RequestID)
        {
            return Controller_MstTownship.DeleteTownship(Township_id, user_id, RequestID);
        }




        /// <summary>
        /// Township_name and Township_name2 are adjacent string arguments passed by position, so
        /// swapping them would compile and store each name in the other's place. City_id and
        /// user_id are forwarded as raw text.
        /// </summary>
        [WebMethod]
        public string SaveTownship(string Township_id,string user_id, string Township_code, string Township_name, string Township_name2, string City_id, string note, string RequestID)
        {
            return Controller_MstTownship.SaveTownship(Township_id, user_id, Township_code, Township_name, Township_name2, City_id, note, RequestID);
        }

        [WebMethod]
        public string GetAllTownshipJSON(string RequestID)
        {
            return Controller_MstTownship.GetAllTownshipJSON(RequestID);
        }

        /// <summary>
        /// search_text goes on unchanged, including empty or null text, and the controller decides
        /// what matches.
        /// </summary>
        [WebMethod]
        public string do_single_search(string search_text, string RequestID)
        {
            return Controller_MstTownship.do_single_search(search_text, RequestID);
        }
    }
}
