/*
 * Publishes schedule operations as script-callable web methods, each forwarding its string
 * arguments unchanged to a static method on Controller_EMR_Schedule. Two methods return view
 * objects, a list and a single schedule, which the framework serializes. The rest return the
 * controller's string. Two appointment lookups narrow schedules by date, station, doctor and
 * speciality, then by a chosen schedule and schedule info. No state is held between calls.
 */
using System.Collections.Generic;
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
    /// Summary description for WebService_EMR_Schedule
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService_EMR_Schedule : System.Web.Services.WebService
    {
        /// <summary>
        /// The framework serializes the returned EMR_ScheduleView list for the caller.
        /// </summary>
        [WebMethod]
        public List<EMR_ScheduleView> GetAllSchedule(string RequestID)
        {
            return Controller_EMR_Schedule.GetAllSchedule(RequestID);
        }

        [WebMethod]
        public string DeleteSchedule(string schedule_id, string user_id, string RequestID)
        {
            return Controller_EMR_Schedule.DeleteSchedule(schedule_id, user_id, RequestID);
        }

        /// <summary>
        /// special_id, doctor_id and station_id are forwarded as strings in that order, along with
        /// status and remark.
        /// </summary>
        [WebMethod]
        public string SaveSchedule(string schedule_id, string user_id, string schedule_no, string special_id,string doctor_id, string station_id, string status, string remark, string RequestID)
        {
            return Controller_EMR_Schedule.SaveSchedule(schedule_id, user_id, schedule_no, special_id,doctor_id, station_id, status, remark, RequestID);
        }

        [WebMethod]
        public string GetAllScheduleJSON(string RequestID)
        {
            return Controller_EMR_Schedule.GetAllScheduleJSON(RequestID);
        }
        /// <summary>
        /// Six filters are forwarded in the order declared: the date range, then station, doctor
        /// and speciality.
        /// </summary>
        [WebMethod]
        public string GetAllScheduleInfoForApointment(string RequestID, string from_date,string to_date,string stationID,string DoctorID, string SpecialityID)
        {
            return Controller_EMR_Schedule.GetAllScheduleInfoForApointment(RequestID,from_date,to_date,stationID,DoctorID,SpecialityID);
        }
        /// <summary>
        /// Takes a ScheduleID and a ScheduleInfoID with a single from_date, passed in that order.
        /// </summary>
        [WebMethod]
        public string GetAllScheduleInfoForApointmentList(string RequestID,string ScheduleID,string ScheduleInfoID,string from_date)
        {
            return Controller_EMR_Schedule.GetAllScheduleInfoForApointmentList(RequestID,ScheduleID,ScheduleInfoID,from_date);
        }
        /// <summary>
        /// Returns one EMR_ScheduleView, taking schedule_id before RequestID.
        /// </summary>
        [WebMethod]
        public EMR_ScheduleView GetScheduleDetail(string schedule_id, string RequestID)
        {
            return Controller_EMR_Schedule.GetScheduleDetail(schedule_id, RequestID);
        }

        /// <summary>
        /// Forwards RequestID then searchText to the controller's detail search.
        /// </summary>
        [WebMethod]
        public string SearchScheduleDetailJSON(string RequestID, string searchText)
        {
            return Controller_EMR_Schedule.SearchScheduleDetailJSON(RequestID, searchText);
        }
    }
}
