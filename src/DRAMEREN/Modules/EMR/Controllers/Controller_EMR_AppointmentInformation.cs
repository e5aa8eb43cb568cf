/*
 * Manages appointment records through a LINQ to SQL data context. It can create or update a
 * record, soft-delete it, fetch one record from a view, or list a range of records as JSON. Each
 * method checks the caller's rights on one program code through Controller_User_Access, with an
 * action of create, update, delete or read, before reading or writing any record. Each call opens
 * its own data context, so no database state carries between calls. Save and delete report results
 * as "Success~..." or "Error~message" strings. Dates come in as strings and fall back to today
 * when they do not match the expected pattern.
 */
using Newtonsoft.Json;
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using System;
using System.Data.Linq;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.UI;
namespace BRARETRO.Modules.EMR.Controllers
{
    public class Controller_EMR_AppointmentInformation
    {
        /// <summary>
        /// Program code passed to every access check in this class, so all four methods are gated
        /// by the same rights.
        /// </summary>
        private static string AccessProgramCode = "MASTER";

        /// <summary>
        /// A null or empty appointment_id means insert: the new record gets a GUID key, a running
        /// AppointmentNo and Active set to true. Any other id loads that record for update. In both
        /// cases every field is then overwritten from the parameters and saved with a single
        /// SubmitChanges. The method returns "Success~" plus the key, or "Error~" plus the
        /// exception message.
        /// </summary>
        public static string SaveAppointment(string appointment_id, string ScheduleNo, string scheduleInfo_id, string Station_ID, string doctor_id, string speciallityID, string create_date, string app_date, string app_time, string patient_name, string status, string ssno, string remainder,
            string gender, string age, string contactNo, string email, string address, string description, string RequestID)
        {
            string re;

            try
            {
                LINQ_EMRDataContext db = new LINQ_EMRDataContext();
                EMR_Appointment new_appoint = new EMR_Appointment();
                EMR_Appointment exist_appoint = new EMR_Appointment();
                if (appointment_id == "" || appointment_id == null)
                {
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create"))
                        throw new Exception("No Access.");

                    new_appoint = new EMR_Appointment()
                    {
                        CreatedBy = RequestID,
                        CreatedOn = DateTime.Now,
                        Active = true,
                        AppointmentID = Guid.NewGuid().ToString(),
                        AppointmentNo = Controller_RunningNo.GetNewRunningCode("AppointmentNo", RequestID),
                        LastAction = Guid.NewGuid().ToString()
                    };
                    db.EMR_Appointments.InsertOnSubmit(new_appoint);


                    // Keeps appointment_id pointing at the record being saved, so the rest of the
                    // method uses the same key for both the insert and update paths.
                    appointment_id = new_appoint.AppointmentID;
                }
                else
                {
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update"))
                        throw new Exception("No Access.");

                    // This lookup does not filter on Active, so a soft-deleted record can still be
                    // updated here.
                    new_appoint = db.EMR_Appointments.Where(c => c.AppointmentID == appointment_id).FirstOrDefault();

                    if (new_appoint == null)
                        throw new Exception("System cannot find the record");

                }
                // The en-US culture fixes the separators and the AM/PM designator that the exact
                // parse patterns below expect.
                CultureInfo temp_fd = new CultureInfo("en-US");
                new_appoint.ModifiedBy = RequestID;
                new_appoint.ModifiedOn = DateTime.Now;
                new_appoint.LastAction = Guid.NewGuid().ToString();
                new_appoint.ScheduleID = ScheduleNo;
                new_appoint.ScheduleInfoID = scheduleInfo_id;
                new_appoint.StationID = Station_ID;
                new_appoint.Status = status;
                DateTime app_dt = DateTime.Today;
                // A value written with dashes instead of slashes, an empty value or null fails the
                // parse and silently becomes today instead of raising an error.
                if (!DateTime.TryParseExact(app_date, "yyyy/MM/dd", temp_fd, DateTimeStyles.None, out app_dt))
                    app_dt = DateTime.Today;
                new_appoint.AppointmentDate = app_dt;
                new_appoint.DoctorID = doctor_id;
                DateTime createdate_dt = DateTime.Today;
                if (!DateTime.TryParseExact(create_date, "yyyy/MM/dd", temp_fd, DateTimeStyles.None, out createdate_dt))
                    createdate_dt = DateTime.Today;
                new_appoint.Date = createdate_dt;
                DateTime app_time_dt = DateTime.Today;
                // The parse needs the full date plus a 12-hour clock and designator, as in
                // "yyyy/MM/dd 02:30:00 PM". On failure the time becomes midnight today.
                if (!DateTime.TryParseExact(app_time, "yyyy/MM/dd hh:mm:ss tt", temp_fd, DateTimeStyles.None, out app_time_dt))
                    app_time_dt = DateTime.Today;
                new_appoint.AppointmentTime = app_time_dt;
                new_appoint.SpecialityID = speciallityID;
                new_appoint.PatientName = patient_name;
                new_appoint.PatientNo = ssno;
                new_appoint.Reminder = remainder;
                new_appoint.gender = gender;
                new_appoint.ContactInfo = contactNo;
                new_appoint.Email = email;
                new_appoint.Address = address;
                new_appoint.Descritption = description;
                int age_is = 0;
                // Empty or non-numeric age leaves age_is at 0.
                int.TryParse(age, out age_is);
                new_appoint.age = age_is;
                // A new record appears in the change set under Inserts, not Updates, so this finds
                // something only on the update path. On that path ModifiedOn and LastAction always
                // change, so an updated record is always listed here.
                var appoint_update = db.GetChangeSet().Updates.OfType<EMR_Appointment>().FirstOrDefault();

                if (appoint_update != null)
                {

                    // GetModifiedMembers gives each changed member with its original and current
                    // value. The log call runs before submit, and its boolean result does not
                    // affect whether the save proceeds.
                    if (!Controller_SystemLog.WirteUpdateLog(db.EMR_Appointments.GetModifiedMembers(appoint_update).ToList(), appointment_id, RequestID))
                    {
                    }
                }
                // Writes the insert or update in one call. Any failure is caught below and
                // returned as an "Error~" string.
                db.SubmitChanges();
                re = "Success~" + new_appoint.AppointmentID;
            }
            catch (Exception ex)
            {
                re = "Error~" + ex.Message;
            }
            return re;
        }

        /// <summary>
        /// Soft delete: only an active record is found, and it is marked inactive with fresh
        /// modification stamps rather than removed. Access is checked against RequestID, but
        /// ModifiedBy is set from user_id. A missing or already-inactive id returns "Error~We can't
        /// find", so deleting the same id twice reports not found.
        /// </summary>
        public static string DeleteAppointment(string appointment_id, string user_id, string RequestID)
        {
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            try
            {
                if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "delete"))
                    throw new Exception("No Access.");

                EMR_Appointment appointment_delete = new EMR_Appointment();
                appointment_delete = db.EMR_Appointments.Where(c => c.AppointmentID == appointment_id && c.Active == true).FirstOrDefault();

                if (appointment_delete == null)
                {
                    return "Error~We can't find";
                }

                appointment_delete.Active = false;
                appointment_delete.ModifiedOn = DateTime.Now;
                appointment_delete.ModifiedBy = user_id;
                appointment_delete.LastAction = Guid.NewGuid().ToString();
                // ContinueOnConflict makes LINQ to SQL try all pending updates and report any
                // conflicts together in a ChangeConflictException, which the catch turns into an
                // error string.
                db.SubmitChanges(ConflictMode.ContinueOnConflict);

                return "Success~";

            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }

        /// <summary>
        /// Unlike the other methods, this one throws when access is denied instead of returning
        /// error text. It returns null when no active view row matches the id.
        /// </summary>
        public static EMR_AppointmentView GetAppointmentDetail(string appointment_id, string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("No Access.");

            LINQ_EMRDataContext db = new LINQ_EMRDataContext();

            return db.EMR_AppointmentViews.Where(c => c.AppointmentID == appointment_id && c.Active == true).FirstOrDefault();
        }

        /// <summary>
        /// A search_period of "true" keeps rows whose Date lies between from_date and to_date,
        /// inclusive. "false" keeps rows created on from_date's day. Any other value matches
        /// nothing. Results are sorted descending by AppointmentNo.
        /// </summary>
        public static string GetAllAppointmentJSON(string RequestID, string from_date, string to_date, string search_period)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                return "Error : You don't have permission to view this record.";

            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            Newtonsoft.Json.Linq.JArray relt = new Newtonsoft.Json.Linq.JArray();



            DateTime from_date_search = DateTime.Today;
            DateTime to_date_search = DateTime.Today;


            // These bounds use dashes, unlike the slash pattern in SaveAppointment. A missing or
            // unparsable bound becomes today, so with both absent a range search covers only
            // today.
            if (!DateTime.TryParseExact(from_date, "yyyy-MM-dd", new CultureInfo("en-US"), DateTimeStyles.None, out from_date_search))
                from_date_search = DateTime.Today;
            if (!DateTime.TryParseExact(to_date, "yyyy-MM-dd", new CultureInfo("en-US"), DateTimeStyles.None, out to_date_search))
                to_date_search = DateTime.Today;


            var row = db.EMR_AppointmentViews.Where(c => ((search_period == "true" && c.Date >= from_date_search.Date && c.Date <= to_date_search.Date) || (search_period == "false" && c.CreatedOn.Date == from_date_search.Date)) && c.Active == true).OrderByDescending(c => c.AppointmentNo).ToList();


            foreach (var pl in row)
            {
                // A dynamic JObject adds a JSON property for each name assigned below, so the JSON
                // keys match these member names exactly.
                dynamic json_row = new Newtonsoft.Json.Linq.JObject();
                json_row.Status = pl.Status;
                json_row.DoctorID = pl.DoctorID;
                json_row.DoctorName = pl.DoctorName;
                json_row.DoctorNameEnglish = pl.DoctorNameEnglish;
                json_row.StationID = pl.StationID;
                json_row.StationName = pl.StationName;
                json_row.AppointmentNo = pl.AppointmentNo;
                json_row.SpecialityID = pl.SpecialityID;
                json_row.SpecialityTitleMM = pl.SpecialityTitleMM;
                json_row.ScheduleNo = pl.ScheduleNo;
                json_row.ScheduleID = pl.ScheduleID;
                json_row.ScheduleInfoID = pl.ScheduleInfoID;
                json_row.PatientName = pl.PatientName;
                json_row.Status = pl.Status;
                json_row.PatientNo = pl.PatientNo;
                json_row.Reminder = pl.Reminder;
                json_row.gender = pl.gender;
                json_row.age = pl.age;
                json_row.ContactInfo = pl.ContactInfo;
                json_row.Email = pl.Email;
                json_row.Address = pl.Address;
                json_row.Descritption = pl.Descritption;
                json_row.AppointmentDate = pl.AppointmentDate;
                json_row.AppointmentID = pl.AppointmentID;
                json_row.Date = pl.Date;
                // GroupTitle combines hospital, speciality, doctor and appointment date and time
                // into one display heading. The date is written as dd/MM/yyyy and the time as a
                // 12-hour hh:mm with its designator.
                json_row.GroupTitle = "Hospital :" + pl.StationName +"  Speciality :" + pl.SpecialityTitleMM + " Doctor :" +  pl.DoctorName + " AppointDate :" + pl.AppointmentDate.Value.Date.ToString("dd/MM/yyyy")+"   "+ pl.AppointmentTime.Value.ToString("hh:mm tt");

                relt.Add(json_row);
            }

            // Returns the array as JSON text; when no rows match, the result is an empty array
            // "[]".
            return relt.ToString();

        }
    }
}
