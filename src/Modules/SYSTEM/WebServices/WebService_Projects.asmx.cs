/*
 * Exposes project records through an ASP.NET web service that script can call. It has no state of
 * its own. Each method relays its parameters, in the order declared, to the static method of the
 * same name on Controller_Projects and returns the result. Besides save, delete, fetch-one and
 * search, there are three listing calls: a typed list, a string list filtered by date range or
 * period, and an unfiltered string list.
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
    /// Summary description for WebService_Projects
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService_Projects : System.Web.Services.WebService
    {
        [WebMethod]
        public List<TIC_ProjectView> GetAllProject(string RequestID)
        {
            return Controller_Projects.GetAllProject(RequestID);
        }

        /// <summary>
        /// Returns the TIC_ProjectView produced by the controller for pro_id, and the framework
        /// serializes it. What a missing pro_id yields is decided by the controller.
        /// </summary>
        [WebMethod]
        public TIC_ProjectView GetProject(string pro_id, string RequestID)
        {
            return Controller_Projects.GetProject(pro_id, RequestID);
        }

        [WebMethod]
        public string DeleteProject(string pro_id, string user_id, string RequestID)
        {
            return Controller_Projects.DeleteProject(pro_id, user_id, RequestID);
        }

        /// <summary>
        /// The twelve parameters, including the dates start_on and end_on and the codes pro_type
        /// and pro_status, are all strings. No parsing or range check is done before they are
        /// forwarded.
        /// </summary>
        [WebMethod]
        public String SaveProject(string pro_id, string user_id, string title, string code, string start_on, string end_on, string company_id,string pro_type, string pro_status, string desc, string remark, string RequestID)
        {
            return Controller_Projects.SaveProject(pro_id, user_id, title, code, start_on, end_on, company_id, pro_type, pro_status, desc, remark, RequestID);
        }

        /// <summary>
        /// RequestID comes first here, unlike most methods, followed by from_date, to_date,
        /// search_period and search_date. Because the arguments are forwarded positionally, the
        /// controller signature has to keep this same order.
        /// </summary>
        [WebMethod]
        public String GetAllProjectJSON(string RequestID, string from_date, string to_date, string search_period, string search_date)
        {
            return Controller_Projects.GetAllProjectJSON(RequestID,  from_date,  to_date,  search_period,  search_date);
        }

        [WebMethod]
        public String GetAllProjectDataJSON(string RequestID)
        {
            return Controller_Projects.GetAllProjectDataJSON(RequestID);
        }
        [WebMethod]
        public String do_single_search(string search_text, string RequestID)
        {
            return Controller_Projects.do_single_search(search_text, RequestID);
        }
    }
}
