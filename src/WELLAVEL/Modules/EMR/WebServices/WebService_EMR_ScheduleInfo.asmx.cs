/*
 * Publishes operations on the time slots of a schedule as script-callable web methods. Each
 * forwards its string arguments unchanged to a static method on Controller_EMR_ScheduleInfo. Rows
 * link to a schedule through schedule_id, which both save and the filtered queries carry. No state
 * is held between calls.
 */
using System.Web;
using System.Web.Services;
using System.Web.Script.Serialization;
using System.Web.Configuration;
using System.Data.SqlClient;

using BRARETRO.Modules.EMR.Controllers;
using BRARETRO.Modules.EMR.LINQs;

namespace BRARETRO.Modules.EMR.WebServices
{
    /// <summary>
    /// Summary description for WebService_EMR_ScheduleInfo
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService_EMR_ScheduleInfo : System.Web.Services.WebService
    {
        /// <summary>
        /// day, start_time, end_time and count all arrive as strings. Conversion and range checks
        /// are left to the controller.
        /// </summary>
        [WebMethod]
        public string SaveScheduleInfoID(string scheduleInfo_id, string user_id, string schedule_id, string scheduleInfo_no, string day, string start_time, string end_time, string count, string RequestID)
        {
            return Controller_EMR_ScheduleInfo.SaveScheduleInfoID(scheduleInfo_id, user_id, schedule_id, scheduleInfo_no, day, start_time, end_time, count, RequestID);
        }

        [WebMethod]
        public string DeleteScheduleInfo(string scheduleInfo_id, string user_id, string RequestID)
        {
            return Controller_EMR_ScheduleInfo.DeleteScheduleInfo(scheduleInfo_id, user_id, RequestID);
        }

        /// <summary>
        /// Returns only the rows for the given schedule_id, as JSON text.
        /// </summary>
        [WebMethod]
        public string GetAllScheduleInfoDataJSONbyScheduleID(string schedule_id, string RequestID)
        {
            return Controller_EMR_ScheduleInfo.GetAllScheduleInfoDataJSONbyScheduleID(schedule_id, RequestID);
        }

        /// <summary>
        /// Unfiltered counterpart of the query above, taking only RequestID.
        /// </summary>
        [WebMethod]
        public string GetAllScheduleInfoDataJSON(string RequestID)
        {
            return Controller_EMR_ScheduleInfo.GetAllScheduleInfoDataJSON(RequestID);
        }

        /// <summary>
        /// Returns one EMR_ScheduleInfoView, taking RequestID before ScheduleInfoID.
        /// </summary>
        [WebMethod]
        public EMR_ScheduleInfoView GetScheduleInfo(string RequestID, string ScheduleInfoID)
        {
            return Controller_EMR_ScheduleInfo.GetScheduleInfo(RequestID, ScheduleInfoID);
        }

        /// <summary>
        /// Combines a text search with a schedule_id filter, passed third.
        /// </summary>
        [WebMethod]
        public string SearchScheduleInfoDataJSONFilterByScheduleID(string RequestID, string searchText, string schedule_id)
        {
            return Controller_EMR_ScheduleInfo.SearchScheduleInfoDataJSONFilterByScheduleID(RequestID, searchText, schedule_id);
        }
    }
}
