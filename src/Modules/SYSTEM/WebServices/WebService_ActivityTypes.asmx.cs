/*
 * Exposes activity-type records to browser script and SOAP clients through an ASP.NET web service;
 * the ScriptService attribute is what lets page script call these methods. The class keeps no
 * state. Each web method passes its arguments unchanged, in the same order, to the static method
 * of the same name on Controller_ActivityTypes and returns that method's result. Separate methods
 * cover fetching one record, deleting, saving, listing all records and a single-box search.
 */
using BRARETRO.Modules.SYSTEM.Controllers;
using BRARETRO.Modules.SYSTEM.LINQS;
using System;
using System.Web;
using System.Web.Services;

namespace BRARETRO.Modules.SYSTEM.WebServices
{
    /// <summary>
    /// Summary description for WebService_ActivityTypes
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService_ActivityTypes : System.Web.Services.WebService
    {

        /// <summary>
        /// Callers bind request parameters by name, so renaming activityType_id or RequestID
        /// changes what every client has to send.
        /// </summary>
        [WebMethod]
        public TIC_ActivityTypeView GetActivityType(string activityType_id, string RequestID)
        {
            return Controller_ActivityTypes.GetActivityType(activityType_id, RequestID);
        }
        [WebMethod]
        public string DeleteActivityType(string activityType_id, string user_id, string RequestID)
        {
            return Controller_ActivityTypes.DeleteActivityType(activityType_id, user_id, RequestID);
        }
        /// <summary>
        /// All five fields arrive as strings and are passed on with no conversion or checks here,
        /// so any parsing or validation happens in the controller.
        /// </summary>
        [WebMethod]
        public String SaveActivityType(string activityType_id, string user_id, string activityTypeLabel, string activityTypeCode, string remark, string RequestID)
        {
            return Controller_ActivityTypes.SaveActivityType(activityType_id, user_id, activityTypeLabel, activityTypeCode, remark, RequestID);
        }

        /// <summary>
        /// Takes only RequestID and no filter, so any narrowing of the list has to happen in the
        /// controller.
        /// </summary>
        [WebMethod]
        public String GetAllActivityTypeJSON(string RequestID)
        {
            return Controller_ActivityTypes.GetAllActivityTypeJSON(RequestID);
        }
        [WebMethod]
        public String do_single_search(string search_text, string RequestID)
        {
            return Controller_ActivityTypes.do_single_search(search_text, RequestID);
        }
    }
}
