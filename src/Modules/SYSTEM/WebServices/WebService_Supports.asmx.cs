/*
 * Manages team-support records through a stateless ASP.NET web service that script can call. Each
 * method forwards its arguments, unchanged and in order, to the static method of the same name on
 * Controller_Supports and returns the result. The calls cover a typed list of all records,
 * fetching and deleting one, saving, a string list filtered by dates, and a search.
 */
using BRARETRO.Modules.SYSTEM.Controllers;
using BRARETRO.Modules.SYSTEM.LINQS;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Services;

namespace BRARETRO.Modules.SYSTEM.WebServices
{
    /// <summary>
    /// Summary description for WebService_Supports
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService_Supports : System.Web.Services.WebService
    {
        [WebMethod]
        public List<TIC_SupportView> GetAllTeamSupport(string RequestID)
        {
            return Controller_Supports.GetAllTeamSupport(RequestID);
        }

        /// <summary>
        /// Returns the controller's TIC_SupportView for support_id, and the framework serializes it
        /// for the caller.
        /// </summary>
        [WebMethod]
        public TIC_SupportView GetTeamSupport(string support_id, string RequestID)
        {
            return Controller_Supports.GetTeamSupport(support_id, RequestID);
        }

        [WebMethod]
        public string DeleteTeamSupport(string support_id, string user_id, string RequestID)
        {
            return Controller_Supports.DeleteTeamSupport(support_id, user_id, RequestID);
        }

        /// <summary>
        /// This method forwards eighteen string parameters in declaration order. Flags such as
        /// is_remote and is_site_visit, the duration value and the dates support_date and
        /// approved_on all stay text here. Inserting or reordering a parameter means changing the
        /// controller's positional signature as well.
        /// </summary>
        [WebMethod]
        public String SaveTeamSupport(string support_id, string user_id, string support_no, string support_date, string project_id, string request_by_info,  string support_by_id, string module, string support_type,string is_remote,string is_site_visit ,string duration, String support_desc, string support_status, string remark, string approved_by_id, string approved_on, string RequestID)
        {
            return Controller_Supports.SaveTeamSupport(support_id, user_id, support_no, support_date, project_id, request_by_info, support_by_id, module, support_type, is_remote, is_site_visit, duration, support_desc, support_status, remark, approved_by_id, approved_on, RequestID);
        }

        /// <summary>
        /// The filters are from_date, to_date and search_period. Unlike the project listing, there
        /// is no search_date. RequestID leads the list, and the order matches the controller call.
        /// </summary>
        [WebMethod]
        public String GetAllTeamSupportJSON(string RequestID, string from_date, string to_date, string search_period)
        {
            return Controller_Supports.GetAllTeamSupportJSON(RequestID,  from_date,  to_date,  search_period);
        }
        [WebMethod]
        public String do_single_search(string search_text, string RequestID)
        {
            return Controller_Supports.do_single_search(search_text, RequestID);
        }
    }
}
