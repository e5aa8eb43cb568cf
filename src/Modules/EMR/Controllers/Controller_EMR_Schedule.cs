/*
 * Manages doctor schedules for the EMR module through LINQ to SQL. It lists, reads, saves,
 * soft-deletes and searches schedule rows, and builds appointment-slot views from schedule info
 * rows. Each method opens its own data context, and most first check the caller's rights on the
 * "EMR" program for an action of read, create, update or delete. Write methods return
 * tilde-separated strings that start with "Success~" or "Error~". Read methods return entities,
 * JavaScriptSerializer output or Newtonsoft JArray text. The methods share no state apart from the
 * program code, so they can be called in any order.
 */
using System.Collections.Generic;
using System.Web.Script.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using BRARETRO.Modules.EMR.LINQs;
using System.Data.Linq;
using System.Linq;
using System.Web;
using System.Net.Mail;
using System.Security.Cryptography;
using System.ComponentModel.DataAnnotations;

using System.Net.Http.Headers;
using System.Net.Http;
using System.Drawing.Imaging;
using System.Globalization;
using BRARETRO.Controllers;

namespace BRARETRO.Modules.EMR.Controllers
{
    public class Controller_EMR_Schedule
    {

        /// <summary>
        /// Program code passed to each access check in this class, so rights are looked up against
        /// the EMR program.
        /// </summary>
        private static string AccessProgramCode = "EMR";
        /// <summary>
        /// Returns active schedules as view entities ordered by ScheduleNo; a failed read check
        /// throws rather than returning an error string.
        /// </summary>
        public static List<EMR_ScheduleView> GetAllSchedule(string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("No Access.");
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            return db.EMR_ScheduleViews.Where(c => c.Active == true).OrderBy(c => c.ScheduleNo).ToList();
        }

        /// <summary>
        /// Soft-deletes a schedule: the row stays in the table with Active set to false, so every
        /// reader here that filters on Active stops returning it. Errors, including a failed delete
        /// check, come back as "Error~" plus the message rather than as exceptions, and success is
        /// "Success~".
        /// </summary>
        public static string DeleteSchedule(string schedule_id, string user_id, string RequestID)
        {
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            string Msg;
            try
            {
                if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "delete"))
                    throw new Exception("No Access.");
                EMR_Schedule ert = new EMR_Schedule();
                // Only active rows match, so deleting an already deleted or unknown ID returns the
                // not-found message without touching any row.
                ert = db.EMR_Schedules.Where(c => c.ScheduleID == schedule_id && c.Active == true).FirstOrDefault();
                if (ert == null)
                {

                    Msg = "Error~We can't find";
                    return Msg;
                }

                ert.Active = false;
                ert.ModifiedOn = DateTime.Now;
                ert.ModifiedBy = user_id;
                // LastAction gets a fresh GUID on every change, so each write leaves a new value
                // on the row.
                ert.LastAction = Guid.NewGuid().ToString();
                // With ContinueOnConflict, LINQ to SQL tries every pending update and reports the
                // conflicts together in a ChangeConflictException, which the catch below turns
                // into an error message.
                db.SubmitChanges(ConflictMode.ContinueOnConflict);
                Msg = "Success~";
            }
            catch (Exception ex)
            {
                Msg = "Error~" + ex.Message;
            }
            return Msg;
        }

        /// <summary>
        /// Inserts when schedule_id is null or empty and otherwise updates the existing row; both
        /// paths then copy the same editable fields and submit once. On success it returns
        /// "Success~{ScheduleID}~{ScheduleNo}", so the caller of a new record learns the generated
        /// ID and number. Any failure, including access denial, returns "Error~" plus the message.
        /// </summary>
        public static string SaveSchedule(string schedule_id, string user_id, string schedule_no,
             string special_id, string doctor_id, string station_id, string status, string remark, string RequestID)
        {
            string Msg;
            try
            {
                LINQ_EMRDataContext db = new LINQ_EMRDataContext();
                EMR_Schedule ert = new EMR_Schedule();
                if (schedule_id == "" || schedule_id == null)
                {

                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create"))
                        throw new Exception("No Access.");
                    // A new row gets a GUID ID, Active set to true, and a ScheduleNo from the
                    // shared "ScheduleNo" running-number generator; the fields it shares with
                    // updates are set after the branch.
                    ert = new EMR_Schedule
                    {
                        CreatedBy = user_id,
                        CreatedOn = DateTime.Now,
                        Active = true,
                        ScheduleID = Guid.NewGuid().ToString(),
                        ScheduleNo = Controller_RunningNo.GetNewRunningCode("ScheduleNo", user_id),
                        LastAction = Guid.NewGuid().ToString()

                    };

                    db.EMR_Schedules.InsertOnSubmit(ert);
                    // Keeps schedule_id in step with the generated ID for the rest of the method.
                    schedule_id = ert.ScheduleID;
                }
                else
                {
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update"))
                        throw new Exception("No Access.");
                    // This lookup does not filter on Active, so a soft-deleted row can still be
                    // found and edited; its Active value is left as it is.
                    ert = db.EMR_Schedules.Where(c => c.ScheduleID == schedule_id).FirstOrDefault();
                    if (ert == null) throw new Exception("System cannot find the record");
                }
                CultureInfo culture = new CultureInfo("en-US");

                ert.ModifiedBy = user_id;
                ert.ModifiedOn = DateTime.Now;
                ert.LastAction = Guid.NewGuid().ToString();
                ert.Remark = remark;
                ert.Status = status;
                ert.StationID = station_id;
                // The client can send the literal text "null" to mean no doctor; it is stored as
                // an empty string.
                ert.DoctorID = doctor_id == "null" ? "" : doctor_id;
                ert.SpecialityID = special_id;

         
                // Insert and update are both saved by this single SubmitChanges, so a new row is
                // written together with its field values.
                db.SubmitChanges();
                Msg = "Success~" + ert.ScheduleID + "~" + ert.ScheduleNo;
            }
            catch (Exception ex)
            {
                Msg = "Error~" + ex.Message;
            }
            return Msg;
        }
        /// <summary>
        /// Runs the same active, ScheduleNo-ordered query as GetAllSchedule but copies only the
        /// listed columns into fresh view objects and serializes them to JSON; all other properties
        /// keep their defaults in the output. A failed read check returns a plain error sentence
        /// rather than throwing, so callers must tell it apart from JSON text.
        /// </summary>
        public static string GetAllScheduleJSON(string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                return "Error : You don't have permission to view this record.";

            LINQ_EMRDataContext db = new LINQ_EMRDataContext();

            var aaa = db.EMR_ScheduleViews.Where(c => c.Active == true).OrderBy(c => c.ScheduleNo).Select(c => new EMR_ScheduleView
            {
                StationID = c.StationID,
                StationName = c.StationName,
                Remark = c.Remark,

                ScheduleID = c.ScheduleID,
                ScheduleNo = c.ScheduleNo,
                SpecialityID = c.SpecialityID,
                SpecialityTitle = c.SpecialityTitle,
                DoctorID = c.DoctorID,
                DoctorName = c.DoctorName,
                CreatedByCode = c.CreatedByCode,
                Status = c.Status
            }).ToList();
            var item = new JavaScriptSerializer().Serialize(aaa);

            return item;
        }

        /// <summary>
        /// Returns null when the ID is unknown or the schedule is inactive; a failed read check
        /// throws.
        /// </summary>
        public static EMR_ScheduleView GetScheduleDetail(string schedule_id, string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("No Access.");
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();

            var data = db.EMR_ScheduleViews.Where(c => c.ScheduleID == schedule_id && c.Active == true).FirstOrDefault();
            return data;
        }
        /// <summary>
        /// Builds the weekly slot grid for booking. Each active schedule info row with status
        /// "Active" becomes a JSON object with its time range and the number of active appointments
        /// already booked on the matching date. An empty SpecialityID, DoctorID or stationID turns
        /// that filter off, so passing all three empty returns every active slot.
        /// </summary>
        public static string GetAllScheduleInfoForApointment(string RequestID, string from_date, string to_date, string stationID,
            string DoctorID, string SpecialityID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                return "Error : You don't have permission to view this record.";
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            DateTime from_date_search = DateTime.Today;
            DateTime to_date_search = DateTime.Today;
            // Dates must be in dd/MM/yyyy form; from_date is taken as the Monday of the week being
            // shown.
            DateTime.TryParseExact(from_date, "dd/MM/yyyy", new CultureInfo("en-US"), DateTimeStyles.None, out from_date_search);
            DateTime.TryParseExact(to_date, "dd/MM/yyyy", new CultureInfo("en-US"), DateTimeStyles.None, out to_date_search);
            dynamic itemList = new JArray();
            List<string> LocationCode = Controller_EMR_Station.GetStationLocation(RequestID);
            var aaa = db.EMR_ScheduleInfoViews.Where(c => (SpecialityID == "" || c.SpecialityID == SpecialityID)
                  && (DoctorID == "" || c.DoctorID == DoctorID)
                  && (stationID == "" || c.StationID == stationID)
                    && c.Active == true && c.Status == "Active").ToList();
            foreach (var row in aaa)
            {
                dynamic item = new JObject();
                item.day = row.Day;
                item.Status = row.Status;
                item.DoctorID = row.DoctorID;
                item.DoctorName = row.DoctorName;
                item.DoctorNameEnglish = row.DoctorNameEnglish;
                item.StationID = row.StationID;
                item.StationName = row.StationName;
                item.SpecialityID = row.SpecialityID;
                item.SpecialityTitleMM = row.SpecialityTitleMM;

                item.ScheduleID = row.ScheduleID;
                item.ScheduleInfoID = row.ScheduleInfoID;
                item.ScheduleInfoNo = row.ScheduleInfoNo;
                item.StartTime = row.StartTime;
                item.EndTime = row.EndTime;

                item.AppointmentID = "";

                // StartTime and EndTime must have values, since .Value is read; they are formatted
                // as 12-hour clock times with fixed text around them.
                item.ShowTime = row.StartTime.Value.ToString("hh:mm tt") + " မှ " + row.EndTime.Value.ToString("hh:mm tt") + " ထိ ";
               
                int count = 0;
                DateTime Searchdate = DateTime.Today;
                // Maps the slot's weekday name to a date in the week that starts at from_date.
                // Monday is from_date itself and each later day adds one, so "Thursday" gives
                // from_date plus 3 days. Any other text, such as "Sunday", falls to the default
                // and gets from_date plus 6 days.
                switch (row.Day)
                {
                    case "Monday":
                        Searchdate = from_date_search;
                        break;
                    case "Tuesday":
                        Searchdate = from_date_search.AddDays(1);
                        break;
                    case "Wednesday":
                        Searchdate = from_date_search.AddDays(2);
                        break;
                    case "Thursday":
                        Searchdate = from_date_search.AddDays(3);
                        break;
                    case "Friday":
                        Searchdate = from_date_search.AddDays(4);
                        break;
                    case "Saturday":
                        Searchdate = from_date_search.AddDays(5);
                        break;
                    default:
                        Searchdate = from_date_search.AddDays(6);
                        break;
                }

                // One count query runs per slot and matches the schedule, the slot and the
                // calendar date only, so the time of day in AppointmentDate is ignored.
                count = db.EMR_Appointments.Where(c => c.Active == true && c.ScheduleID == row.ScheduleID && c.ScheduleInfoID == row.ScheduleInfoID
                 && c.AppointmentDate.Value.Date == Searchdate.Date).Count();
                item.AppointmentID = "";
                item.count = count;

                // row.Count is the slot's capacity. With a capacity of 10 and 7 bookings,
                // showcount is "7 / 10" and the slot stays Active; at 10 bookings it becomes
                // Inactive, so a full slot is shown as unavailable.
                item.showcount = count.ToString() + " / " + row.Count;
                if (row.Count > count)
                    item.Status = "Active";
                else
                    item.Status = "Inactive";

                itemList.Add(item);
            }
            return itemList.ToString();
        }
        /// <summary>
        /// Lists the active appointments in one schedule info slot on one dd/MM/yyyy day as a
        /// JArray string, matching on the date part of AppointmentDate only. Each element copies
        /// the appointment view's patient, doctor, station and schedule fields for display.
        /// </summary>
        public static string GetAllScheduleInfoForApointmentList(string RequestID,
            string ScheduleID,string ScheduleInfoID, string from_date)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                return "Error : You don't have permission to view this record.";
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            dynamic itemList = new JArray();
            DateTime from_date_search = DateTime.Today;            
            DateTime.TryParseExact(from_date, "dd/MM/yyyy", new CultureInfo("en-US"), DateTimeStyles.None, out from_date_search);        
            var aaa = db.EMR_AppointmentViews.Where(c =>
                     c.Active == true 
                    && c.ScheduleInfoID == ScheduleInfoID
                    && c.AppointmentDate.Value.Date == from_date_search.Date
                   ).ToList();
            foreach (var row in aaa)
            {
                dynamic item = new JObject();           
                item.Status = row.Status;
                item.DoctorID = row.DoctorID;
                item.DoctorName = row.DoctorName;
                item.DoctorNameEnglish = row.DoctorNameEnglish;
                item.StationID = row.StationID;
                item.StationName = row.StationName;
                item.AppointmentNo = row.AppointmentNo;
                item.SpecialityID = row.SpecialityID;
                item.SpecialityTitleMM = row.SpecialityTitleMM;

                item.ScheduleNo = row.ScheduleNo;
                item.ScheduleID = row.ScheduleID;

                item.ScheduleInfoID = row.ScheduleInfoID;
                
                item.PatientName = row.PatientName;
                item.Status = row.Status;

                item.PatientNo = row.PatientNo;
                item.Reminder = row.Reminder;
                item.gender = row.gender;
                item.age = row.age;
                item.ContactInfo = row.ContactInfo;
                item.Email = row.Email;
                item.Address = row.Address;
                item.Descritption = row.Descritption;


                // AppointmentDate is copied as a DateTime value, so it is written in JSON.NET's
                // default date form rather than the dd/MM/yyyy form used for input.
                item.AppointmentDate = row.AppointmentDate;
                item.AppointmentID = row.AppointmentID;

                itemList.Add(item);

            }
            return itemList.ToString();
        }
        /// <summary>
        /// Free-text search over active schedules. An empty or null searchText returns them all;
        /// otherwise a row matches when ScheduleNo, DoctorName, SpecialityTitle or StationName
        /// contains the text, which LINQ to SQL translates into a SQL LIKE. The anonymous
        /// projection limits the JSON to the listed columns, ordered by ScheduleNo.
        /// </summary>
        public static string SearchScheduleDetailJSON(string RequestID,string searchText)
        {
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();

            var aaa = db.EMR_ScheduleViews.Where(c => c.Active == true
                 && (string.IsNullOrEmpty(searchText) || c.ScheduleNo.Contains(searchText)
                 || c.DoctorName.Contains(searchText) || c.SpecialityTitle.Contains(searchText) || c.StationName.Contains(searchText)))
                 .OrderBy(c => c.ScheduleNo).Select(c => new
                 {
                     StationID = c.StationID,
                     StationName = c.StationName,
                     Remark = c.Remark,

                     ScheduleID = c.ScheduleID,
                     ScheduleNo = c.ScheduleNo,
                     SpecialityID = c.SpecialityID,
                     SpecialityTitle = c.SpecialityTitle,
                     DoctorID = c.DoctorID,
                     DoctorName = c.DoctorName,
                     CreatedByCode = c.CreatedByCode,
                     Status = c.Status
                 }).ToList();
            var item = new JavaScriptSerializer().Serialize(aaa);

            return item;
        }

    }

}
