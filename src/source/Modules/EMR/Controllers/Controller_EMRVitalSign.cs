/*
 * Serves the vital-sign screens of the EMR module: reading, searching, saving and soft-deleting
 * vital-sign records through a LINQ to SQL data context. Each public method first checks the
 * caller's rights for the "EMR" program with an action of read, create, update or delete, then
 * opens its own data context, so no state is shared between calls. Writes report their outcome as
 * "Success~..." or "Error~message" strings instead of throwing. Reads either return view entities
 * directly or flatten view rows into JSON arrays with Newtonsoft JObjects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRARETRO.Modules.EMR.LINQs;
using System.Globalization;
using Newtonsoft.Json.Linq;
using BRARETRO.Controllers;
using BRARETRO.Modules;

namespace BRARETRO.Modules.EMR.Controllers
{
    /// <summary>
    /// Stateless static class; every call builds a fresh LINQ_EMRDataContext and touches no other
    /// shared data besides the program code.
    /// </summary>
    public class Controller_EMRVitalSign
    {
        /// <summary>
        /// Program code passed to every CheckProgramAccess call, paired with the action being
        /// requested.
        /// </summary>
        private static string AccessProgramCode = "EMR";

        /// <summary>
        /// Quick search over active vital-sign view rows where the text appears in the visit
        /// number, weight, height or visit type. It returns "1~" plus the VitalSignID when exactly
        /// one row matches, so the caller can open it directly. Otherwise it returns "0~Found N
        /// record(s)." with N formatted with group separators: 3 matches gives "0~Found 3
        /// record(s).", and no match gives "0~Found 0 record(s).".
        /// </summary>
        public static string do_single_search(string search_text, string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) throw new Exception("No Access.");

            LINQ_EMRDataContext dt = new LINQ_EMRDataContext();
            List<string> patient_list = dt.EMR_VitalSignViews.Where(c => (c.VisitNo.Contains(search_text)
                  || c.Weight.Contains(search_text)
                  || c.Height.Contains(search_text)
                  || c.VisitType.ToString().Contains(search_text)
            ) && c.Active == true).Select(c => c.VitalSignID).ToList();
            if (patient_list.Count == 1)
            {
                return "1~" + patient_list[0];
            }
            else
            {
                return string.Format("0~Found {0} record(s).", patient_list.Count.ToString("N0"));
            }
        }


        /// <summary>
        /// Returns the active record from the all-data view with this ID, or null when none is
        /// active; callers must handle null.
        /// </summary>
        public static EMR_VitalSignForAllDataView GetVitalSign(string sign_id, string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) throw new Exception("No Access.");

            LINQ_EMRDataContext dt = new LINQ_EMRDataContext();
            return dt.EMR_VitalSignForAllDataViews.Where(c => c.VitalSignID == sign_id && c.Active == true).FirstOrDefault();

        }
        /// <summary>
        /// Soft delete: the row stays in the table with Active set to false, so every read here,
        /// which filters on Active, stops returning it.
        /// </summary>
        public static string DeleteVitalSign(string sign_id, string RequestID)
        {
            LINQ_EMRDataContext dt = new LINQ_EMRDataContext();

            try
            {
                // The access check sits inside the try, so a denied caller gets "Error~No Access."
                // back rather than an exception, unlike the read methods.
                if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "delete")) throw new Exception("No Access.");

                EMR_VitalSign sign = new EMR_VitalSign();
                sign = dt.EMR_VitalSigns.Where(c => c.VitalSignID == sign_id && c.Active == true).FirstOrDefault();
                // Only active rows are found, so deleting an already deleted record returns this
                // error string.
                if (sign == null) return "Error~We can't find";
                sign.Active = false;
                sign.ModifiedOn = DateTime.Now;
                sign.ModifiedBy = RequestID;
                // A fresh GUID in LastAction marks every change to the row.
                sign.LastAction = Guid.NewGuid().ToString();
                // ContinueOnConflict tries all pending changes before raising a conflict
                // exception, which the catch turns into "Error~" plus its message.
                dt.SubmitChanges(System.Data.Linq.ConflictMode.ContinueOnConflict);

                return "Success~";
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }

        }

        /// <summary>
        /// Creates a record when sign_id is null or empty, otherwise updates the record with that
        /// ID. All measurements are stored as the strings received, with no parsing or range
        /// checks. It returns "Success~" plus the record's ID, or "Error~" plus the exception
        /// message.
        /// </summary>
        public static string SaveVitalSign(string sign_id, string visit_id, string weight, string height, string bmi, string bsa, string temperature, string pulse, string respiratory,
            string systolic, string diastolic, string waist, string oxygen, string pain, string status, string vital_date, string short_index,
            string map, string pulse_pressure, string type, string ft, string ind, string RequestID)
        {
            try
            {
                LINQ_EMRDataContext dt = new LINQ_EMRDataContext();
                EMR_VitalSign sign = new EMR_VitalSign();
                // Null or empty ID selects create and needs "create" rights; any other value needs
                // "update" rights.
                if (sign_id == "" || sign_id == null)
                {
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create")) throw new Exception("No Access.");

                    sign = new EMR_VitalSign()
                    {
                        CreatedBy = RequestID,
                        CreatedOn = DateTime.Now,
                        Active = true,
                        VitalSignID = Guid.NewGuid().ToString(),
                        LastAction = Guid.NewGuid().ToString()
                    };
                    dt.EMR_VitalSigns.InsertOnSubmit(sign);
                    // sign_id now holds the new ID, which the return value reports back to the
                    // caller.
                    sign_id = sign.VitalSignID;
                }
                else
                {
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update")) throw new Exception("No Access.");

                    // The lookup has no Active filter, so a soft-deleted record can still be
                    // updated by its ID.
                    sign = dt.EMR_VitalSigns.Where(c => c.VitalSignID == sign_id).FirstOrDefault();
                    if (sign == null) throw new Exception("System cannot find the record");

                }

                sign.ModifiedBy = RequestID;
                sign.ModifiedOn = DateTime.Now;
                sign.LastAction = Guid.NewGuid().ToString();

                sign.VisitID = visit_id;
                sign.Weight = weight;
                sign.Height = height;
                sign.BMI = bmi;
                sign.BSA = bsa;
                sign.Temperature = temperature;
                sign.Pulse = pulse;
                sign.Respiratory = respiratory;
                sign.Systolic = systolic;
                sign.Diastolic = diastolic;
                sign.Status = status;
                sign.Waist = waist;
                sign.ShortIndex = short_index;
                sign.MeanArterialPressure = map;
                sign.PulsePressure = pulse_pressure;
                sign.Oxygen = oxygen;
                sign.Pain = pain;
                sign.TypeID = type;
                sign.Height_ft = ft;
                sign.Height_inches = ind;

                CultureInfo provider = new CultureInfo("en-US");
                DateTime dateValue = DateTime.Today;
                // vital_date must match year/month/day followed by a 12-hour time with an AM/PM
                // designator, read with en-US rules; any other layout does not parse.
                DateTime.TryParseExact(vital_date, "yyyy/MM/dd hh:mm:ss tt", provider, DateTimeStyles.None, out dateValue);


                sign.VitalSignOn = dateValue;
                //check update fields

                var q = dt.GetChangeSet().Updates.OfType<EMR_VitalSign>().FirstOrDefault();
                if (q != null)
                {
                    //log
                    Controller_SystemLog.WirteUpdateLog(dt.EMR_VitalSigns.GetModifiedMembers(q).ToList(), sign_id, RequestID);
                }

                dt.SubmitChanges();
                return "Success~" + sign.VitalSignID;
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }

        /// <summary>
        /// Lists active vital signs as a JSON array, newest CreatedOn first, limited to the
        /// caller's station locations and a creation-date window.
        /// </summary>
        public static string GetAllVitalJSON(string RequestID, string from_date, string to_date, string search_date, string search_period)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) throw new Exception("No Access.");

            LINQ_EMRDataContext dt = new LINQ_EMRDataContext();

            DateTime from_date_search = DateTime.Today;
            DateTime to_date_search = DateTime.Today;
            CultureInfo provider = new CultureInfo("en-US");
            //date format
            DateTime.TryParseExact(from_date, "yyyy-MM-dd", provider, DateTimeStyles.None, out from_date_search);
            DateTime.TryParseExact(to_date, "yyyy-MM-dd", provider, DateTimeStyles.None, out to_date_search);


            JArray o = new JArray();

            //get multi station for each users
            List<EMR_StationUser> user_station_list = dt.EMR_StationUsers.Where(c => c.Active == true && c.UserID == RequestID).ToList();


            //get station location list 
            List<string> Location = Controller_EMR_Station.GetStationLocation(RequestID);

            // When the first entry of the location list is "SSBHO" every location passes;
            // otherwise the row's LocationID must be in the list. With search_period "true" the
            // window is from_date to to_date inclusive on the date part; with "false" only
            // from_date's day matches; any other value matches no rows.
            List<EMR_VitalSignView> q = dt.EMR_VitalSignViews.Where(c => c.Active == true &&
            (Location[0] == "SSBHO" || (Location.Contains(c.LocationID)))
            &&
            ((search_period == "true" && c.CreatedOn.Date >= from_date_search.Date && c.CreatedOn.Date <= to_date_search.Date) ||
             (search_period == "false" && c.CreatedOn.Date == from_date_search.Date))
             ).OrderByDescending(c => c.CreatedOn).ToList();

            foreach (EMR_VitalSignView rs in q)
            {
                // One flat object per row; unlike the per-visit list, this one also carries
                // FirstName and PerSSINo.
                JObject j = new JObject();
                j["VitalSignID"] = rs.VitalSignID;
                j["VisitNo"] = rs.VisitNo;
                j["Weight"] = rs.Weight;
                j["Height"] = rs.Height;
                j["BMI"] = rs.BMI;
                j["BSA"] = rs.BSA;
                j["Temperature"] = rs.Temperature;
                j["Pulse"] = rs.Pulse;
                j["Respiratory"] = rs.Respiratory;
                j["Systolic"] = rs.Systolic;
                j["Diastolic"] = rs.Diastolic;
                j["Waist"] = rs.Waist;
                j["FirstName"] = rs.FirstName;
                j["Oxygen"] = rs.Oxygen;
                j["Pain"] = rs.Pain;
                j["VisitType"] = rs.VisitType;
                j["Status"] = rs.Status;
                j["PatientName"] = rs.PatientName;
                j["PatientNo"] = rs.PatientNo;
                j["PerSSINo"] = rs.PerSSINo;
                j["DateOfBirth"] = rs.DateOfBirth;
                j["VisitStatus"] = rs.VisitStatus;
                j["ShortIndex"] = rs.ShortIndex;
                j["MeanArterialPressure"] = rs.MeanArterialPressure;
                j["PulsePressure"] = rs.PulsePressure;
                j["VitalSignOn"] = rs.VitalSignOn;

                o.Add(j);
            }

            return o.ToString();
        }
        /// <summary>
        /// Lists every active vital sign for one visit as a JSON array, newest CreatedOn first; an
        /// unknown visit yields an empty array "[]".
        /// </summary>
        public static string GetAllVitalJSONByVisitNo(string RequestID, string visit_id)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) throw new Exception("No Access.");

            LINQ_EMRDataContext dt = new LINQ_EMRDataContext();

            List<EMR_VitalSignView> q = dt.EMR_VitalSignViews.Where(c => c.Active == true && c.VisitID == visit_id).OrderByDescending(c => c.CreatedOn).ToList();


            JArray o = new JArray();

            foreach (EMR_VitalSignView rs in q)
            {
                JObject j = new JObject();
                j["VitalSignID"] = rs.VitalSignID;
                j["VisitNo"] = rs.VisitNo;
                j["Weight"] = rs.Weight;
                j["Height"] = rs.Height;
                j["BMI"] = rs.BMI;
                j["BSA"] = rs.BSA;
                j["Temperature"] = rs.Temperature;
                j["Pulse"] = rs.Pulse;
                j["Respiratory"] = rs.Respiratory;
                j["Systolic"] = rs.Systolic;
                j["Diastolic"] = rs.Diastolic;
                j["Waist"] = rs.Waist;
                j["Oxygen"] = rs.Oxygen;
                j["Pain"] = rs.Pain;
                j["VisitType"] = rs.VisitType;
                j["Status"] = rs.Status;
                j["PatientName"] = rs.PatientName;
                j["PatientNo"] = rs.PatientNo;
                j["DateOfBirth"] = rs.DateOfBirth;
                j["VisitStatus"] = rs.VisitStatus;
                j["ShortIndex"] = rs.ShortIndex;
                j["MeanArterialPressure"] = rs.MeanArterialPressure;
                j["PulsePressure"] = rs.PulsePressure;
                j["VitalSignOn"] = rs.VitalSignOn;

                o.Add(j);
            }

            return o.ToString();
        }

        /// <summary>
        /// Returns the view entity itself, not JSON: the most recently created active vital sign
        /// for the visit, or null when the visit has none.
        /// </summary>
        public static EMR_VitalSignView GetVitalJSONByVisitNo(string RequestID, string visit_id)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) throw new Exception("No Access.");

            LINQ_EMRDataContext dt = new LINQ_EMRDataContext();

            EMR_VitalSignView q = dt.EMR_VitalSignViews.Where(c => c.Active == true && c.VisitID == visit_id).OrderByDescending(c => c.CreatedOn).FirstOrDefault();

            return q;
        }
    }
}
