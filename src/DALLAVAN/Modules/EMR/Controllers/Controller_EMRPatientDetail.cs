/*
 * Serves patient registration data for an EMR module. Static methods read, search, save and
 * soft-delete patient rows through LINQ to SQL data contexts, and also build JSON for lookup lists
 * and for several visit-history and letter reports. Each method opens its own data context, so the
 * only state shared between calls is the fixed program code used for permission checks. Write
 * methods report their outcome as tilde-separated strings beginning with "Success~" or "Error~".
 * Read methods that check permission throw instead. The report methods walk a patient's visits,
 * query several note views and a billing order view for each one, and flatten the results into
 * HTML fragments held in PatientHistoryReportObject instances that are then serialized to JSON.
 */
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Web;
using System.Web.Script.Serialization;
using System.Globalization;

namespace BRARETRO.Modules.EMR.Controllers
{
    /// <summary>
    /// Holds only static members. Apart from the program code field, every value lives in locals of
    /// a single call, including a fresh data context per method, so change tracking never spans two
    /// calls.
    /// </summary>
    public class Controller_EMRPatientDetail

    {
        /// <summary>
        /// Program code passed to Controller_User_Access.CheckProgramAccess together with the
        /// request id and an action name ("read", "create", "update" or "delete"). Changing it
        /// changes which permission set every checked method consults.
        /// </summary>
        private static string AccessProgramCode = "EMR";

        /// <summary>
        /// Returns every active row of the patient detail view, sorted by PatientName descending (Z
        /// before A), as entity objects. A failed permission check throws Exception("No Access.")
        /// to the caller rather than returning an error string.
        /// </summary>
        public static List<EMR_PatientDetailView> GetAllPatientDetail(string RequestID)
        {
            // check permission
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, action: "read"))
                throw new Exception("No Access.");

            LINQ_EMRDataContext main_db_context = new LINQ_EMRDataContext();
            // ToList runs the query immediately, so the returned list is fully loaded before the
            // method returns.
            return main_db_context.EMR_PatientDetailViews
                .Where(c => c.Active == true)
                .OrderByDescending(c => c.PatientName)
                .ToList();
        }

        /// <summary>
        /// Looks up one active patient by PatientID in the view. Returns null when the id is
        /// unknown or the record has been soft-deleted, and throws when read access is denied.
        /// </summary>
        public static EMR_PatientDetailView GetPatientDetail(string patient_id, string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, action: "read"))
                throw new Exception("No Access.");

            LINQ_EMRDataContext main_db_context = new LINQ_EMRDataContext();

            return main_db_context.EMR_PatientDetailViews.Where(c => c.PatientID == patient_id && c.Active == true).FirstOrDefault();
        }

        /// <summary>
        /// Soft-deletes a patient by clearing Active instead of removing the row. The permission
        /// check sits inside the try, so a denied check comes back as "Error~No Access." rather
        /// than as an exception. Possible results are "Success~", "Error~We can't find" when no
        /// active row matches, or "Error~" followed by any exception message.
        /// </summary>
        public static string DeletePatientDetail(string patient_id, string user_id, string RequestID)
        {
            // Starts empty and is always replaced before the method returns, on every path.
            string result = "";
            LINQ_EMRDataContext main_db_context = new LINQ_EMRDataContext();

            try
            {
                if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, action: "delete"))
                    throw new Exception("No Access.");

                EMR_PatientDetail obj_save = new EMR_PatientDetail();
                // The freshly constructed object is replaced by the query result. Only this
                // fetched, tracked entity has its changes written by SubmitChanges.
                obj_save = main_db_context.EMR_PatientDetails.Where(c => c.PatientID == patient_id && c.Active == true).FirstOrDefault();

                // Matching is limited to active rows, so deleting a patient that is already
                // deleted also takes this branch.
                if (obj_save == null)
                {
                    result = "Error~We can't find";
                    return result;
                }

                // The flag is stamped together with the audit fields. LastAction receives a new
                // GUID on every write in this file.
                obj_save.Active = false;
                obj_save.ModifiedOn = DateTime.Now;
                obj_save.ModifiedBy = user_id;
                obj_save.LastAction = Guid.NewGuid().ToString();

                // ContinueOnConflict makes LINQ to SQL attempt all pending updates, then raise a
                // ChangeConflictException that lists the conflicts. The catch below turns that
                // exception into an error string.
                main_db_context.SubmitChanges(ConflictMode.ContinueOnConflict);
                result = "Success~";
            }
            catch (Exception ex)
            {
                // Any failure, including the permission exception thrown above, ends up here as
                // "Error~" plus the exception text.
                result = "Error~" + ex.Message;
            }

            return result;
        }

        /// <summary>
        /// Builds a JSON array of active NRC states with code, Myanmar-script code, Myanmar name
        /// and creator. Sorting converts nrcStateCode to an integer so codes order numerically: "2"
        /// comes before "10", whereas a string sort would put "10" first. A code that is not
        /// numeric makes the conversion fail when the query runs.
        /// </summary>
        public static string GetAllNrcStateNumberJSON()
        {
            LINQ_MasterDataContext mst_main_db_context = new LINQ_MasterDataContext();

            // State and Division
            var query_mst_nrc_states = mst_main_db_context.Mst_NRCStates
                .Where(c => c.active == true)
                .OrderBy(c => Convert.ToInt32(c.nrcStateCode));

            // prepare Json
            var default_result = query_mst_nrc_states.Select(c => new { c.nrcStateCode, c.nrcStateCodeMM, c.nrcStateNameMM, c.createdBy }).ToList();

            // JavaScriptSerializer writes each anonymous object with its property names as keys,
            // so renaming a selected property changes the JSON the client receives.
            string json_result = new JavaScriptSerializer().Serialize(default_result);

            return json_result;
        }

        /// <summary>
        /// Returns a JSON array of the active townships that belong to the given state code. They
        /// are ordered by the Myanmar township code, then by the township code. A state code with
        /// no townships yields an empty array "[]".
        /// </summary>
        public static string GetNrcStateNameByNrcStateCodeJSON(string nrc_state_code)
        {
            LINQ_MasterDataContext mst_main_db_context = new LINQ_MasterDataContext();

            // State and Division
            var query_mst_nrc_township = mst_main_db_context.Mst_NRCTownships
                .Where(c => c.active == true && c.nrcStateCode == nrc_state_code)
                .OrderBy(c => c.nrcTownshipCodeMM)
                .ThenBy(c => c.nrcTownshipCode);

            // prepare Json

            var default_result = query_mst_nrc_township.Select(c => new
            {
                c.nrcStateCode,
                c.nrcTownshipCode,
                c.nrcTownshipCodeMM,
                c.nrcTownshipName,
                c.nrcTownshipNameMM,
                c.townshipCode,
                c.createdBy
            }).ToList();


            // The keys are the property names of the anonymous projection above, in the same
            // order.
            string json_result = new JavaScriptSerializer().Serialize(default_result);
            return json_result;
        }

        /// <summary>
        /// Creates a patient when patient_id is null or empty, otherwise updates the row with that
        /// id. It copies all parameters onto the entity and submits once. Every parameter arrives
        /// as a string: flags are converted to booleans and dates are parsed with fixed en-US
        /// formats. Returns "Success~&lt;PatientID&gt;~&lt;PatientNo&gt;" on success. Any failure
        /// inside the try comes back as "Error~" plus the exception message, including denied
        /// permission, duplicate numbers and bad number or flag text.
        /// </summary>
        public static string SavePatientDetail(
            string patient_id,
            string user_id,
            string patient_no,
            string perSSI_no,

            string mrd_type,
            string f_name,
            string m_name,
            string l_name,

            string guardian,
            string gender,

            string DOB,
            string IsDOBapproxi,

            string buddish_date,

            string dob_dd,
            string dob_mm,
            string dob_yyyy,

            string IsVip,
            string vip_patient_type,

            string IsAnony,
            string title,

            string blood,
            string IDType,
            string nation,
            string language,
            string IsInter_req,
            string occupation,
            string patientType,
            string religion,

            string addressNo,
            string building,
            string lane,
            string road,
            string area,
            string township,
            string district,
            string district_edit,
            string state,
            string country,
            string c_code,

            string residential_ph,
            string phone,
            string email,
            string receive_new,

            string national_id,

            string active_from,
            string active_to,

            string reg_on,
            string reg_by,

            string location_id,
            string reg_status, string insurance_id, string father_name, string establishment, string establishment_address, string employer_ph, string employer_code, string isRetire, string RequestID)
        {
            // The permission check is also inside this try, so permission, validation and database
            // failures all surface as the returned string rather than as exceptions.
            try
            {
                // A fresh context per call. The entity it tracks is the one whose changes
                // SubmitChanges writes at the end.
                LINQ_EMRDataContext main_db_context = new LINQ_EMRDataContext();
                EMR_PatientDetail obj_save = new EMR_PatientDetail();

                // Check Permission
                if (patient_id == "" || patient_id == null)
                {
                    // new data
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, action: "create"))
                        throw new Exception("No Access.");
                }
                else
                {
                    // update data
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, action: "update"))
                        throw new Exception("No Access.");
                }

                // The same emptiness test as the permission branch chooses insert or update, so
                // the action that was checked always matches the path taken.
                if (patient_id == "" || patient_id == null)
                {
                    //add 
                    obj_save = new EMR_PatientDetail
                    {
                        CreatedBy = user_id,
                        CreatedOn = DateTime.Now,
                        Active = true,
                        PatientID = Guid.NewGuid().ToString(),
                        LastAction = Guid.NewGuid().ToString(),
                    };

                    // InsertOnSubmit only queues the row. If a duplicate check below throws,
                    // SubmitChanges is never reached, nothing is written, and the queued row is
                    // dropped with the context.
                    main_db_context.EMR_PatientDetails.InsertOnSubmit(obj_save);
                    // From here on, patient_id holds the newly generated id, so later code that
                    // uses it refers to the new record.
                    patient_id = obj_save.PatientID;

                    // Duplicate checks run only for new records and compare against active rows
                    // already stored in the database, so numbers held by soft-deleted patients do
                    // not count. An empty string skips the check.
                    if (perSSI_no != "")
                    {
                        EMR_PatientDetail existed_perSSI_rec = main_db_context.EMR_PatientDetails.Where(c => c.Active == true && c.PerSSINo == perSSI_no).FirstOrDefault();
                        if (existed_perSSI_rec != null)
                        {
                            throw new Exception("SSI No. duplicated!");
                        }
                    }

                    // The same active-row check is applied to PatientNo.
                    if (patient_no != "")
                    {
                        EMR_PatientDetail existed_perNo_rec = main_db_context.EMR_PatientDetails.Where(c => c.Active == true && c.PatientNo == patient_no).FirstOrDefault();
                        if (existed_perNo_rec != null)
                        {
                            throw new Exception("SSI No. duplicated!");
                        }
                    }

                }
                else
                {
                    // edit
                    obj_save = main_db_context.EMR_PatientDetails.Where(c => c.PatientID == patient_id).FirstOrDefault();
                    // The edit lookup matches PatientID without an Active filter, so a
                    // soft-deleted patient can still be updated. No match aborts with an error
                    // string.
                    if (obj_save == null)
                        throw new Exception("System cannot find the record");
                }

                // re-new value in create/edit
                CultureInfo culture = new CultureInfo("en-US");

                // From here on both paths share the same assignments. On edit, every field is
                // overwritten with whatever the caller sent, empty strings included.
                obj_save.PatientNo = patient_no;
                obj_save.PerSSINo = perSSI_no;
                obj_save.ModifiedBy = user_id;
                obj_save.ModifiedOn = DateTime.Now;
                // Gets a new GUID on every save, as in the delete path.
                obj_save.LastAction = Guid.NewGuid().ToString();

                obj_save.MRDType = mrd_type;
                // The first and middle names have "%27" turned back into an apostrophe, for
                // example "ab%27cd" becomes "ab'cd". A null first or middle name throws
                // NullReferenceException, which is returned as an error string.
                obj_save.FirstName = f_name.Replace("%27", "'");
                obj_save.MiddleName = m_name.Replace("%27", "'");
                obj_save.LastName = l_name;

                obj_save.Guardian = guardian;
                // Gender is stored as sent. The HAS report later compares it with the exact text
                // "female".
                obj_save.Gender = gender;

                // DOB
                string dob = "";
                // When all three parts are present, the date is built as yyyy/MM/dd with month and
                // day zero-padded: "1985", "3", "7" gives "1985/03/07". Month and day go through
                // Convert.ToInt32, so non-numeric text throws FormatException and the whole save
                // returns an error string.
                if (dob_yyyy != "" && dob_mm != "" && dob_dd != "")
                {

                    dob = dob_yyyy + "/" +
                        ((Convert.ToInt32(dob_mm) < 10) ? "0" : "") +
                        Convert.ToInt32(dob_mm).ToString() + "/" +
                        ((Convert.ToInt32(dob_dd) < 10) ? "0" : "") +
                        Convert.ToInt32(dob_dd).ToString();
                }
                else
                {
                    // When any part is missing, the blanks get defaults: year 1920, month 01, day
                    // 01. For example, year "1985" with empty month and day gives "1985/01/01",
                    // and all three empty gives "1920/01/01". Parts that are present are padded
                    // the same way as above.
                    dob += dob_yyyy == "" ? "1920" : dob_yyyy;
                    dob += "/" + (dob_mm == "" ? "01" : ((Convert.ToInt32(dob_mm) < 10) ? "0" : "") + Convert.ToInt32(dob_mm).ToString());
                    dob += "/" + (dob_dd == "" ? "01" : ((Convert.ToInt32(dob_dd) < 10) ? "0" : "") + Convert.ToInt32(dob_dd).ToString());
                }

                // TryParseExact always writes its out argument. On failure, such as month "13"
                // giving "1985/13/01", the_date becomes DateTime.MinValue, so this Today value
                // does not survive a failed parse.
                DateTime the_date = System.DateTime.Today;

                DateTime.TryParseExact(dob,
                          "yyyy/MM/dd",
                           culture,
                           DateTimeStyles.None,
                          out the_date);


                obj_save.DateOfBirth = the_date;


                // Convert.ToBoolean accepts "true" or "false" in any letter case, ignoring
                // surrounding white space. It returns false for null and throws FormatException
                // for other text such as "1" or "yes". The same rule applies to every flag below
                // converted this way.
                obj_save.IsDOBApproximate = Convert.ToBoolean(IsDOBapproxi);
                obj_save.BuddhistDate = Convert.ToBoolean(buddish_date);
                // The raw day, month and year strings are stored separately from DateOfBirth, so
                // the values as entered are kept apart from the defaults filled in above.
                obj_save.DOB_DD = dob_dd;
                obj_save.DOB_MM = dob_mm;
                obj_save.DOB_YYYY = dob_yyyy;

                // The VIP flag and the anonymity flag follow the same Convert.ToBoolean rule, so
                // an empty string here fails the whole save.
                obj_save.IsVIP = Convert.ToBoolean(IsVip);
                obj_save.VIPPatientType = vip_patient_type;

                obj_save.IsAnonymous = Convert.ToBoolean(IsAnony);

                obj_save.Tilte = title;
                obj_save.BloodGroup = blood;
                obj_save.IDType = IDType;
                obj_save.Nationality = nation;
                obj_save.PreferredLanguage = language;
                // The interpreter flag uses the same conversion and fails on any text other than a
                // boolean word or null.
                obj_save.InterpreterRequired = Convert.ToBoolean(IsInter_req);
                obj_save.Occupation = occupation;
                obj_save.PatientType = patientType;
                obj_save.Religion = religion;

                obj_save.AddressNo = addressNo;
                obj_save.Building = building;
                // Lane, Road, Area, City, District, MobileNo and Email store "" instead of null.
                // The remaining text fields store whatever was passed, null included.
                obj_save.Lane = String.IsNullOrEmpty(lane) ? "" : lane;
                // isRetire is compared with "true" without regard to case, and any other text
                // means false, so unlike Convert.ToBoolean it does not throw on other words. A
                // null isRetire throws NullReferenceException, which is returned as an error
                // string.
                obj_save.IsRetire = isRetire.ToLower() == "true" ? true : false;
                obj_save.Road = String.IsNullOrEmpty(road) ? "" : road;
                obj_save.Area = String.IsNullOrEmpty(area) ? "" : area;
                // City is filled from the township parameter, and the searches below match against
                // City.
                obj_save.City = String.IsNullOrEmpty(township) ? "" : township;
                obj_save.District = String.IsNullOrEmpty(district) ? "" : district;
                // The district edit flag follows the Convert.ToBoolean rule.
                obj_save.DistrictEdit = Convert.ToBoolean(district_edit);
                obj_save.State = state;
                obj_save.Country = country;
                obj_save.ZipCode = c_code;

                // The residential phone is stored as received, while the mobile number above is
                // normalised from null to "".
                obj_save.ResidentailPhone = residential_ph;
                obj_save.MobileNo = String.IsNullOrEmpty(phone) ? "" : phone;
                obj_save.Email = String.IsNullOrEmpty(email) ? "" : email;
                obj_save.ReceivedHostpitalNews = receive_new;

                obj_save.NationalID = national_id;
                // The insurance id is stored as received. The list JSON later shows it next to
                // InsuranceName from the view.
                obj_save.InsuranceID = insurance_id;

                DateTime R_On = System.DateTime.Today;

                // reg_on must match a 12-hour pattern with seconds and an AM/PM designator, such
                // as a time part of "02:05:09 PM". A 24-hour value like "14:05:09" fails, and, as
                // with DateOfBirth, a failed or null input stores DateTime.MinValue.
                DateTime.TryParseExact(reg_on,
                          "yyyy/MM/dd hh:mm:ss tt",
                           culture,
                           DateTimeStyles.None,
                          out R_On);

                obj_save.RegistrationOn = R_On;
                obj_save.RegisterBy = reg_by;
                // The location id and registration status are stored verbatim, with no lookup
                // against other tables here.
                obj_save.LocationID = location_id;
                obj_save.RegisterationStatus = reg_status;
                obj_save.FatherName = father_name;
                obj_save.Establishment = establishment;
                obj_save.EstablishmentAddress = establishment_address;
                obj_save.EmployerPhoneNo = employer_ph;
                obj_save.EmployerCodeNo = employer_code;

                // Combine Name
                if (m_name == null)
                    obj_save.PatientName = f_name;
                else
                    obj_save.PatientName = f_name;

                DateTime active_f = System.DateTime.Today;

                // The active-from and active-to values use the same 12-hour pattern as reg_on,
                // with the same MinValue outcome when parsing fails.
                DateTime.TryParseExact(active_from,
                          "yyyy/MM/dd hh:mm:ss tt",
                           culture,
                           DateTimeStyles.None,
                          out active_f);

                obj_save.AciveFrom = active_f;

                DateTime active_t = System.DateTime.Today;

                DateTime.TryParseExact(active_to,
                          "yyyy/MM/dd hh:mm:ss tt",
                           culture,
                           DateTimeStyles.None,
                          out active_t);

                obj_save.AciveFrom = active_t;

                // For System Log
                EMR_PatientDetail existingrecord = main_db_context.GetChangeSet().Updates.OfType<EMR_PatientDetail>().FirstOrDefault();
                if (existingrecord != null)
                {
                    // GetModifiedMembers returns each changed member with its original and current
                    // value. The log call's boolean result does not affect whether the save goes
                    // ahead.
                    if (!Controller_SystemLog.WirteUpdateLog(main_db_context.EMR_PatientDetails.GetModifiedMembers(existingrecord).ToList(), patient_id, user_id))
                    {
                    }
                }

                // A single SubmitChanges writes the insert or update. A database failure here is
                // returned as "Error~" like any other failure.
                main_db_context.SubmitChanges();
                // The new or existing GUID and the PatientNo are joined by "~". An empty PatientNo
                // leaves the string ending in "~".
                return "Success~" + obj_save.PatientID + "~" + obj_save.PatientNo;

            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }

        /// <summary>
        /// Returns active patients newest first as JSON. A subset of view columns is projected into
        /// new view objects, and properties that are not selected keep their defaults but are still
        /// serialized.
        /// </summary>
        public static string GetAllPatientDetailDataJSON(string RequestID)
        {
            // check permission
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, action: "read"))
                throw new Exception("No Access.");

            LINQ_EMRDataContext main_db_context = new LINQ_EMRDataContext();
            List<EMR_PatientDetailView> _Patient_Detail = main_db_context.EMR_PatientDetailViews
                .Where(c => c.Active == true)
                .OrderByDescending(c => c.CreatedOn)
                .Select(c => new EMR_PatientDetailView
                {
                    PatientID = c.PatientID,
                    PatientName = c.PatientName,
                    PatientNo = c.PatientNo,
                    PatientType = c.PatientType,
                    NationalID = c.NationalID,
                    InsuranceID = c.InsuranceID,
                    InsuranceName = c.InsuranceName,
                    RegisterBy = c.RegisterBy,
                    Gender = c.Gender,
                    MobileNo = c.MobileNo,
                    Email = c.Email,
                    CreatedByCode = c.CreatedByCode,
                    CreatedOn = c.CreatedOn
                })
                .ToList();
            // JavaScriptSerializer writes DateTime values such as CreatedOn in its
            // "\/Date(milliseconds)\/" form, unlike the Newtonsoft output of the search methods
            // below.
            var json_string = new JavaScriptSerializer().Serialize(_Patient_Detail);
            return json_string;
        }

        /// <summary>
        /// Filters active patients by a substring match on name, patient number, SSI number,
        /// national id, city or mobile number. An empty searchText returns all active patients with
        /// no row cap. Rows are loaded with ToList first, so the descending name sort runs in
        /// memory.
        /// </summary>
        public static string SearchAllPatientDetailJSON(string RequestID, string searchText)
        {
            // check permission
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, action: "read"))
                throw new Exception("No Access.");

            LINQ_EMRDataContext main_db_context = new LINQ_EMRDataContext();


            // The searchText test is part of the translated query, so Contains becomes a SQL LIKE
            // match inside the database.
            var _Patient_Detail =
                main_db_context
                .EMR_PatientDetailViews
                .Where(c => c.Active == true &&
                (searchText == "" || (searchText != "" && (c.PatientName.Contains(searchText)
                || c.PatientNo.Contains(searchText) ||
                c.PerSSINo.Contains(searchText) || c.NationalID.Contains(searchText)
                  || c.City.Contains(searchText) || c.MobileNo.Contains(searchText)))))
               .ToList().OrderByDescending(c => c.PatientName);

            // Rows are copied field by field into a Newtonsoft JArray of JObjects through dynamic.
            // Only the listed fields reach the JSON, and the property names written here become
            // the JSON keys.
            dynamic json_whole_tab = new Newtonsoft.Json.Linq.JArray();
            foreach (var it in _Patient_Detail)
            {
                dynamic json_patient = new Newtonsoft.Json.Linq.JObject();

                json_patient.PatientID = it.PatientID;
                json_patient.PatientNo = it.PatientNo;
                json_patient.PerSSINo = it.PerSSINo;
                json_patient.MRDType = it.MRDType;
                json_patient.PatientName = it.PatientName;
                json_patient.FirstName = it.FirstName;
                json_patient.Guardian = it.Guardian;
                json_patient.PatientType = it.PatientType;
                json_patient.NationalID = it.NationalID;
                json_patient.Gender = it.Gender;
                json_patient.MobileNo = it.MobileNo;
                json_patient.Email = it.Email;
                // DateOfBirth is included here, and for patients saved without a parsable date it
                // holds the value stored by the save path.
                json_patient.DateOfBirth = it.DateOfBirth;
                json_patient.City = it.City;
                json_patient.BuddhistDate = it.BuddhistDate;
                json_patient.CreatedOn = it.CreatedOn;
                json_whole_tab.Add(json_patient);

            }
            // JArray.ToString produces indented JSON, and Newtonsoft writes dates in ISO 8601
            // form.
            string json_string = json_whole_tab.ToString();
            return json_string;
        }

        /// <summary>
        /// Works like the search above, with optional registration-date filtering controlled by
        /// string flags. search_date "false" skips date filtering, "true" enables it, and any other
        /// value matches no rows. With search_period "true" the inclusive range from_date to
        /// to_date applies, compared by date only; with "false" only the day of from_date matches.
        /// </summary>
        public static string GetAllPatientDetailJSON(string RequestID, string searchText, string from_date, string to_date, string search_date, string search_period)
        {
            // check permission
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, action: "read"))
                throw new Exception("No Access.");

            LINQ_EMRDataContext main_db_context = new LINQ_EMRDataContext();

            CultureInfo culture = new CultureInfo("en-US");

            DateTime from_date_search = System.DateTime.Today;
            DateTime to_date_search = System.DateTime.Today;

            // Dates here use the dash form yyyy-MM-dd. A value that fails to parse becomes
            // DateTime.MinValue, which as a from date admits every day and as a to date excludes
            // every day.
            DateTime.TryParseExact(from_date,
                      "yyyy-MM-dd",
                       culture,
                       DateTimeStyles.None,
                      out from_date_search);

            DateTime.TryParseExact(to_date,
                      "yyyy-MM-dd",
                       culture,
                       DateTimeStyles.None,
                      out to_date_search);

            // Take(200) comes before OrderByDescending, so the cap selects 200 matching rows in
            // whatever order the database returns, and only those rows are then sorted by name.
            // Moving Take after the sort would change which rows come back.
            var _Patient_Detail =
                main_db_context
                .EMR_PatientDetailViews
                .Where(c => c.Active == true && (search_date == "false" ||
                (search_date == "true" && ((search_period == "true"
                && c.RegistrationOn.Value.Date >= from_date_search.Date &&
                c.RegistrationOn.Value.Date <= to_date_search.Date) ||
                (search_period == "false" && c.RegistrationOn.Value.Date == from_date_search.Date)))
                ) && (searchText == "" || (searchText != "" && (c.PatientName.Contains(searchText) || c.PatientNo.Contains(searchText) || c.PerSSINo.Contains(searchText) || c.MobileNo.Contains(searchText) || c.City.Contains(searchText) || c.NationalID.Contains(searchText)))))
                .Take(200)
                .OrderByDescending(c => c.PatientName)
                .ToList();

            dynamic json_whole_tab = new Newtonsoft.Json.Linq.JArray();

            // The loop mirrors the search method above, but drops DateOfBirth and City and adds
            // employer fields.
            foreach (var it in _Patient_Detail)
            {
                dynamic json_patient = new Newtonsoft.Json.Linq.JObject();

                json_patient.PatientID = it.PatientID;
                json_patient.PatientNo = it.PatientNo;
                json_patient.PerSSINo = it.PerSSINo;
                json_patient.MRDType = it.MRDType;
                json_patient.PatientName = it.PatientName;
                json_patient.FirstName = it.FirstName;
                json_patient.Guardian = it.Guardian;
                json_patient.PatientType = it.PatientType;
                json_patient.NationalID = it.NationalID;
                json_patient.Gender = it.Gender;
                json_patient.MobileNo = it.MobileNo;
                json_patient.Email = it.Email;
                json_patient.BuddhistDate = it.BuddhistDate;
                json_patient.CreatedOn = it.CreatedOn;
                // The employer code and establishment are exposed under the keys ERSSNNo and
                // ERName.
                json_patient.ERSSNNo = it.EmployerCodeNo;
                json_patient.ERName = it.Establishment;

                json_whole_tab.Add(json_patient);

            }
            // Indented Newtonsoft JSON, as in the search method above.
            string json_string = json_whole_tab.ToString();
            return json_string;
        }

        // Searching
        public static string do_single_search(string search_text, string RequestID)
        {
            // Check Permission
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, action: "read"))
                throw new Exception("No Access.");

            LINQ_EMRDataContext main_db_context = new LINQ_EMRDataContext();

            // Searches active rows of the base patient table, not the view, for a substring in the
            // first, middle or last name, RegisterBy or Country. Only the PatientIDs are
            // collected.
            List<string> search_patient_id = main_db_context.EMR_PatientDetails
                .Where(c => (c.FirstName.Contains(search_text) || c.MiddleName.Contains(search_text) || c.LastName.Contains(search_text) || c.RegisterBy.ToString().Contains(search_text) || c.Country.Contains(search_text)) && c.Active == true)
                .Select(c => c.PatientID).ToList();

            // Exactly one match returns "1~" followed by its id. Zero or several matches return
            // "0~Found N record(s).", with N formatted by N0, for example 1234 as "1,234" under an
            // English culture.
            if (search_patient_id.Count == 1)
            {
                return "1~" + search_patient_id[0];
            }
            else
            {
                return string.Format("0~Found {0} record(s).", search_patient_id.Count.ToString("N0"));
            }


        }

        /// <summary>
        /// Calls the data context's Report_Patient_History query with the patient and visit ids and
        /// copies selected columns of each result row into a JSON array.
        /// </summary>
        public static string Report_Patient_History(string patient_id, string visit_id)
        {
            LINQ_EMRDataContext main_db_context = new LINQ_EMRDataContext();

            var query = main_db_context.Report_Patient_History(patient_id, visit_id);
            // Materialized with ToList before the loop, so the query runs once.
            var records = query.ToList();

            dynamic json_whole_tab = new Newtonsoft.Json.Linq.JArray();

            foreach (var it in records)
            {
                dynamic patient_history = new Newtonsoft.Json.Linq.JObject();

                patient_history.PatientID = it.PatientID;
                patient_history.PatientName = it.PatientName;
                patient_history.MobileNo = it.MobileNo;
                patient_history.FatherName = it.FatherName;
                patient_history.AddressNo = it.AddressNo;
                patient_history.Occupation = it.Occupation;
                patient_history.VisitID = it.VisitID;
                patient_history.VisitOn = it.VisitOn;
                patient_history.VisitNo = it.VisitNo;
                patient_history.SpecialityCodeNo = it.SpecialityCodeNo;
                patient_history.VisitType = it.VisitType;
                patient_history.LocationName = it.LocationName;
                patient_history.Remark = it.Remark;
                patient_history.Gender = it.Gender;
                json_whole_tab.Add(patient_history);

            }

            // Indented Newtonsoft JSON. An empty result gives "[]".
            string json_string = json_whole_tab.ToString();
            return json_string;
        }

        /// <summary>
        /// Builds a per-visit history for one active patient. For each active visit it gathers
        /// complaints, exams, doctor comments, progress notes, family and social history,
        /// diagnoses, allergies, past medical history and ordered items into HTML list fragments.
        /// Visits are filtered by VisitOn when search_all is "false" and all are taken when it is
        /// "true". Returns "" when the patient is not found, otherwise a JSON array with one object
        /// per visit. Each visit costs two station lookups plus ten section queries, so the query
        /// count grows linearly with the number of visits.
        /// </summary>
        public static string GetPatientHistory(string patientID, string from_date, string to_date, string search_all)
        {
            LINQ_EMRDataContext db_emr = new LINQ_EMRDataContext();
            // Ordered items come from this separate billing data context, matched by the visit's
            // OrderID.
            LINQ_BillingDataContext db_emr_billing = new LINQ_BillingDataContext();

            // Only an active patient produces a report. A soft-deleted id takes the empty-string
            // branch at the end.
            var patientRecord = db_emr.EMR_PatientDetailViews.Where(c => c.PatientID == patientID && c.Active == true).FirstOrDefault();

            CultureInfo culture = new CultureInfo("en-US");
            DateTime from_date_search = System.DateTime.Today;
            DateTime to_date_search = System.DateTime.Today;

            // The from and to dates use the slash form yyyy/MM/dd here, and an unparsable value
            // becomes DateTime.MinValue. They matter only when search_all is "false". Any value of
            // search_all other than "true" or "false" matches no visit.
            DateTime.TryParseExact(from_date,
            "yyyy/MM/dd",
              culture,
              DateTimeStyles.None,
              out from_date_search);
            DateTime.TryParseExact(to_date,
                  "yyyy/MM/dd",
                   culture,
                   DateTimeStyles.None,
                  out to_date_search);




            if (patientRecord != null)
            {
                // a_patient_record is created once per patient and reused as a scratch object
                // across visits. The patient fields are set here, and the visit fields are
                // overwritten on each pass.
                PatientHistoryReportObject a_patient_record = new PatientHistoryReportObject();

                a_patient_record.PatientName = patientRecord.PatientName;
                a_patient_record.PatientNo = patientRecord.PatientNo;
                a_patient_record.PerSSINo = patientRecord.PerSSINo;
                a_patient_record.MRDType = patientRecord.MRDType;
                // A null RegistrationOn becomes "". Otherwise it is formatted as dd/MM/yyyy with
                // 12-hour time and an AM/PM designator.
                a_patient_record.RegistrationOn = patientRecord.RegistrationOn == null ? "" : patientRecord.RegistrationOn.Value.ToString("dd/MM/yyyy hh:mm tt");
                a_patient_record.AddressNo = patientRecord.AddressNo;
                a_patient_record.MobileNo = patientRecord.MobileNo;
                a_patient_record.CreatedByCode = patientRecord.CreatedByCode;

                // Both are declared outside the loop. stationName is reassigned only when a
                // station-location record is found for the visit.
                string VisitNo = "";
                string stationName = "";

                // Visits are ordered by CreatedOn ascending, so the output follows the order in
                // which visits were entered.
                var patientVistRecords = db_emr.EMR_VisitForAllDataViews.Where(c => c.PatientID == patientID && c.Active == true && ((search_all == "false" && (c.VisitOn.Value.Date >= from_date_search.Date && c.VisitOn.Value.Date <= to_date_search.Date)) || search_all == "true")).OrderBy(c => c.CreatedOn).ToList();

                List<PatientHistoryReportObject> patientHistory = new List<PatientHistoryReportObject>();

                foreach (var the_visit in patientVistRecords)
                {
                    //Get Station From View
                    var station_location_record = (from c in db_emr.EMR_StationLocationViews
                                                   where c.Active == true && c.LocationID == the_visit.LocationID
                                                   select c).FirstOrDefault();


                    // The station name is resolved in two steps: the visit's LocationID to an
                    // active station-location row, then that row's StationID to an active station
                    // row. A missing station sets the name to "".
                    if (station_location_record != null)
                    {
                        EMR_StationView station = (from c in db_emr.EMR_StationViews
                                                   where c.Active == true && c.StationID == station_location_record.StationID
                                                   select c).FirstOrDefault();

                        if (station != null)
                        {
                            stationName = station.StationName;
                        }
                        else
                        {
                            stationName = "";
                        }
                    }


                    // Combines the visit number, VisitOn in the current culture's default DateTime
                    // text, and the station name.
                    VisitNo = (the_visit.VisitNo) + " on " + (the_visit.VisitOn.ToString() + " at " + stationName + ") ");
                    string complaintList = "";
                    // Each section query repeats the date filter on that section's own timestamp.
                    // With search_all "false", notes on an included visit are still dropped when
                    // their own date lies outside the range.
                    var complaintRecord = db_emr.EMR_ComplaintViews.Where(c => c.VisitID == the_visit.VisitID && c.Active == true && ((search_all == "false" && (c.ComplaintOn.Value.Date >= from_date_search.Date && c.ComplaintOn.Value.Date <= to_date_search.Date)) || search_all == "true")).OrderBy(c => c.CreatedOn).ToList();

                    foreach (var a_complaint in complaintRecord)
                    {
                        // Each entry becomes an <li> holding the text, author code and timestamp
                        // joined by commas.
                        complaintList += "<li>" + a_complaint.ComplaintDescription + ", " + a_complaint.CreatedByCode + ", " + a_complaint.ComplaintOn.ToString() + "</li>";
                    }
                    a_patient_record.Complaints = complaintList + "</ul> ";

                    string physicalExam = "";
                    var physicalExamRecord = db_emr.EMR_PhysicalExamViews.Where(c => c.VisitID == the_visit.VisitID && c.Active == true && ((search_all == "false" && (c.ExamOn.Value.Date >= from_date_search.Date && c.ExamOn.Value.Date <= to_date_search.Date)) || search_all == "true")).OrderBy(c => c.CreatedOn).ToList();

                    foreach (var a_physical_exam in physicalExamRecord)
                    {
                        physicalExam += "<li>" + a_physical_exam.ExamDescription + ", " + a_physical_exam.CreatedByCode + ", " + a_physical_exam.ExamOn.ToString() + "</li>";
                    }
                    a_patient_record.PhysicalExams = physicalExam + "</ul>";
                    string doctorComment = "";

                    // Doctor comments follow the same pattern, reading the Commnet field and
                    // filtering on CommentOn.
                    var doctorCommentRecord = db_emr.EMR_DocCommentViews.Where(c => c.VisitID == the_visit.VisitID && c.Active == true && ((search_all == "false" && (c.CommentOn.Value.Date >= from_date_search.Date && c.CommentOn.Value.Date <= to_date_search.Date)) || search_all == "true")).OrderBy(c => c.CreatedOn).ToList();

                    foreach (var a_doctorComment in doctorCommentRecord)
                    {
                        doctorComment += "<li>" + a_doctorComment.Commnet + ", " + a_doctorComment.CreatedByCode + ", " + a_doctorComment.CommentOn.ToString() + "</li>";
                    }
                    a_patient_record.DoctorComments = doctorComment + "</ul>";

                    string progressNote = "";
                    var progressNoteRecord = db_emr.EMR_ProgressNoteViews.Where(c => c.VisitID == the_visit.VisitID && c.Active == true && ((search_all == "false" && (c.ProgressOn.Value.Date >= from_date_search.Date && c.ProgressOn.Value.Date <= to_date_search.Date)) || search_all == "true")).OrderBy(c => c.CreatedOn).ToList();

                    foreach (var a_progressNote in progressNoteRecord)
                    {
                        progressNote += "<li>" + a_progressNote.Progress + ", " + a_progressNote.CreatedByCode + ", " + a_progressNote.ProgressOn.ToString() + "</li>";
                    }
                    a_patient_record.ProgressNotes = progressNote + "</ul>";

                    string familyHistory = "";
                    // Family history, social history, diagnosis, allergies and past medical
                    // history all filter on their NoteOn field with the same range.
                    var familyHistoryRecord = db_emr.EMR_FamilyHistoryViews.Where(c => c.VisitID == the_visit.VisitID && c.Active == true && ((search_all == "false" && (c.NoteOn.Value.Date >= from_date_search.Date && c.NoteOn.Value.Date <= to_date_search.Date)) || search_all == "true"))
                        .OrderBy(c => c.CreatedOn).ToList();

                    foreach (var a_familyHistory in familyHistoryRecord)
                    {
                        familyHistory += "<li>" + a_familyHistory.FamilyHistory + ", " + a_familyHistory.CreatedByCode + ", " + a_familyHistory.NoteOn.ToString() + "</li>";
                    }
                    a_patient_record.FamilyHistories = familyHistory + "</ul>";

                    string socialHistory = "";
                    var socialHistoryRecord = db_emr.EMR_SocialHistoryViews.Where(c => c.VisitID == the_visit.VisitID && c.Active == true && ((search_all == "false" && (c.NoteOn.Value.Date >= from_date_search.Date && c.NoteOn.Value.Date <= to_date_search.Date)) || search_all == "true"))
                        .OrderBy(c => c.CreatedOn).ToList();

                    foreach (var a_socialHistory in socialHistoryRecord)
                    {
                        socialHistory += "<li>" + a_socialHistory.SocialHistory + ", " + a_socialHistory.CreatedByCode + ", " + a_socialHistory.NoteOn.ToString() + "</li>";
                    }
                    a_patient_record.SocialHistories = socialHistory + "</ul>";

                    string diagnosis = "";
                    var diagnosisRecord = db_emr.EMR_DiagnosisViews.Where(c => c.VisitID == the_visit.VisitID && c.Active == true && ((search_all == "false" && (c.NoteOn.Value.Date >= from_date_search.Date && c.NoteOn.Value.Date <= to_date_search.Date)) || search_all == "true")).OrderBy(c => c.CreatedOn).ToList();

                    foreach (var a_diagnosisNote in diagnosisRecord)
                    {
                        diagnosis += "<li>" + a_diagnosisNote.DiagnosisNote + ", " + a_diagnosisNote.CreatedByCode + ", " + a_diagnosisNote.NoteOn.ToString() + "</li>";
                    }
                    a_patient_record.Diagnosis = diagnosis + "</ul>";

                    string allergies = "";
                    var allergiesRecord = db_emr.EMR_AllergyViews.Where(c => c.VisitID == the_visit.VisitID && c.Active == true && ((search_all == "false" && (c.NoteOn.Value.Date >= from_date_search.Date && c.NoteOn.Value.Date <= to_date_search.Date)) || search_all == "true")).OrderBy(c => c.CreatedOn).ToList();

                    foreach (var a_allergies in allergiesRecord)
                    {
                        allergies += "<li>" + a_allergies.Allergies + ", " + a_allergies.CreatedByCode + ", " + a_allergies.NoteOn.ToString() + "</li>";
                    }
                    a_patient_record.Allergies = allergies + "</ul>";


                    string medicalHistory = "";
                    var medicalHistoryRecord = db_emr.EMR_PastMedicalHistoryViews.Where(c => c.VisitID == the_visit.VisitID && c.Active == true && ((search_all == "false" && (c.NoteOn.Value.Date >= from_date_search.Date && c.NoteOn.Value.Date <= to_date_search.Date)) || search_all == "true")).OrderBy(c => c.CreatedOn).ToList();

                    foreach (var a_medicalHistory in medicalHistoryRecord)
                    {
                        medicalHistory += "<li>" + a_medicalHistory.MedicalHistory + ", " + a_medicalHistory.CreatedByCode + ", " + a_medicalHistory.NoteOn.ToString() + "</li>";
                    }
                    a_patient_record.MedicalHistories = medicalHistory + "</ul>";

                    string medicationTreatment = "";
                    // Ordered items are filtered on CreatedOn, which is non-nullable in this view,
                    // so .Date is read without .Value.
                    var medicationTreatmentRecord = db_emr_billing.EMR_OrderItemViews.Where(c => c.OrderID == the_visit.OrderID && c.Active == true && ((search_all == "false" && (c.CreatedOn.Date >= from_date_search.Date && c.CreatedOn.Date <= to_date_search.Date)) || search_all == "true")).OrderBy(c => c.CreatedOn).ToList();

                    foreach (var a_medicationTreatment in medicationTreatmentRecord)
                    {
                        // Each item is rendered as a row of col-md-* grid columns with its name,
                        // quantity and unit label.
                        medicationTreatment += "<div class='col-md-12 row'><li><div class='col-md-3 ItemFrame'>" + a_medicationTreatment.ItemName + "</div><div class='col-md-1 padding'>" + a_medicationTreatment.Qty + "</div><div class='col-md-2 uom'>" + a_medicationTreatment.UomLabel + "</div></li></div>";
                    }
                    a_patient_record.MedicationTreatment = "<ul>" + medicationTreatment + "</ul>";

                    a_patient_record.VisitNo = VisitNo;

                    // A fresh object is filled for each visit because a_patient_record is reused.
                    // Adding a_patient_record itself would make every list entry the same
                    // instance, all showing the last visit's values.
                    PatientHistoryReportObject b = new PatientHistoryReportObject();
                    b.PatientID = a_patient_record.PatientID;
                    b.PatientName = a_patient_record.PatientName;
                    b.PerSSINo = a_patient_record.PerSSINo;
                    b.PatientNo = a_patient_record.PatientNo;
                    b.MRDType = a_patient_record.MRDType;
                    b.AddressNo = a_patient_record.AddressNo;
                    b.MobileNo = a_patient_record.MobileNo;
                    b.RegistrationOn = a_patient_record.RegistrationOn;
                    b.VisitNo = a_patient_record.VisitNo;
                    b.Complaints = a_patient_record.Complaints;
                    b.PhysicalExams = a_patient_record.PhysicalExams;
                    b.DoctorComments = a_patient_record.DoctorComments;
                    b.ProgressNotes = a_patient_record.ProgressNotes;
                    b.FamilyHistories = a_patient_record.FamilyHistories;
                    b.SocialHistories = a_patient_record.SocialHistories;
                    b.Diagnosis = a_patient_record.Diagnosis;
                    b.Allergies = a_patient_record.Allergies;
                    b.MedicalHistories = a_patient_record.MedicalHistories;
                    b.MedicationTreatment = a_patient_record.MedicationTreatment;
                    b.CreatedByCode = a_patient_record.CreatedByCode;

                    patientHistory.Add(b);
                }

                string json_patient_history = new JavaScriptSerializer().Serialize(patientHistory);

                // JavaScriptSerializer has a default maximum JSON length of 2,097,152 characters
                // and throws when a long history exceeds it.
                return new JavaScriptSerializer().Serialize(patientHistory);
            }
            else
            {
                // A missing patient returns an empty string rather than "[]", so callers receive
                // two different forms for no data.
                return "";
            }
        }

        //PatientHAS5and6 Report

        public static string GetPatientHAS5and6(string patientID, string from_date, string to_date, string search_all)
        {
            // Builds table rows for a patient's HAS report covering every active visit, with no
            // date filtering. Each row combines the clinical sections, the speciality code, letter
            // labels, letter day counts and doctor comments.
            LINQ_EMRDataContext db_emr = new LINQ_EMRDataContext();
            LINQ_BillingDataContext db_emr_billing = new LINQ_BillingDataContext();

            var patientRecord = db_emr.EMR_PatientDetailViews.Where(c => c.PatientID == patientID && c.Active == true).FirstOrDefault();
            // Assigned only inside the found branch. The other branch returns before any use.
            PatientHistoryReportObject a_patient_record;

            if (patientRecord != null)
            {
                a_patient_record = new PatientHistoryReportObject();

                a_patient_record.PatientName = patientRecord.PatientName;
                a_patient_record.PatientNo = patientRecord.PatientNo;
                a_patient_record.PerSSINo = patientRecord.PerSSINo;
                a_patient_record.Gender = patientRecord.Gender;
                a_patient_record.MRDType = patientRecord.MRDType;
                a_patient_record.RegistrationOn = patientRecord.RegistrationOn == null ? "" : patientRecord.RegistrationOn.Value.ToString("dd/MM/yyyy hh:mm tt");
                a_patient_record.AddressNo = patientRecord.AddressNo;
                a_patient_record.MobileNo = patientRecord.MobileNo;
                a_patient_record.CreatedByCode = patientRecord.CreatedByCode;
                a_patient_record.fatherName = patientRecord.FatherName;
                a_patient_record.Occupation = patientRecord.Occupation;
                a_patient_record.Estalishment = patientRecord.Establishment;
                a_patient_record.Estalishment_address = patientRecord.EstablishmentAddress;
                a_patient_record.EmployerPhone = patientRecord.EmployerPhoneNo;
                a_patient_record.EmployerNo = patientRecord.EmployerCodeNo;




                // All active visits of the patient, oldest first by CreatedOn.
                var patientVistRecords = db_emr.EMR_VisitForAllDataViews.Where(c => c.PatientID == patientID && c.Active == true).OrderBy(c => c.CreatedOn).ToList();

                List<PatientHistoryReportObject> patientHistory = new List<PatientHistoryReportObject>();

                foreach (var the_visit in patientVistRecords)
                {

                    string VisitNo = "";
                    string VisitDate = "";
                    VisitNo = (the_visit.VisitNo);
                    // VisitOn must have a value: .Value on a null one throws
                    // InvalidOperationException, which nothing here catches.
                    VisitDate = the_visit.VisitOn.Value.ToString("dd/MM/yyyy");

                    // age collects complaint descriptions as <li> items. Like every section below,
                    // it gains a heading and a <ul> wrapper only when at least one row exists, so
                    // an empty section adds nothing to the table cell.
                    string age = "";
                    var complaintRecord = db_emr.EMR_ComplaintViews.Where(c => c.VisitID == the_visit.VisitID && c.Active == true).OrderBy(c => c.CreatedOn).ToList();

                    foreach (var a_complaint in complaintRecord)
                    {
                        age += "<li>" + a_complaint.ComplaintDescription + "</li>";
                    }
                    if (complaintRecord.Count > 0)
                    {
                        age = "<h6 class='LiTitle'> Complaint </h6><ul>" + age + " </ul> ";
                    }

                    string physicalExam = "";
                    var physicalExamRecord = db_emr.EMR_PhysicalExamViews.Where(c => c.VisitID == the_visit.VisitID && c.Active == true).OrderBy(c => c.CreatedOn).ToList();

                    foreach (var a_physical_exam in physicalExamRecord)
                    {
                        physicalExam += "<li>" + a_physical_exam.ExamDescription + "</li>";
                    }
                    if (physicalExamRecord.Count > 0)
                    {
                        physicalExam = "<h6 class='LiTitle'> Physical exam </h6><ul>" + physicalExam + "</ul>";
                    }

                    string doctorComment = "";

                    var doctorCommentRecord = db_emr.EMR_DocCommentViews.Where(c => c.VisitID == the_visit.VisitID && c.Active == true).OrderBy(c => c.CreatedOn).ToList();

                    foreach (var a_doctorComment in doctorCommentRecord)
                    {
                        // Doctor comments are joined with <br>, with no heading or list wrapper.
                        // They go into the last column of the row rather than the combined cell.
                        doctorComment += "<br>" + a_doctorComment.Commnet;
                    }
                    if (doctorCommentRecord.Count > 0)
                    {
                        doctorComment = doctorComment;
                    }


                    string progressNote = "";
                    var progressNoteRecord = db_emr.EMR_ProgressNoteViews.Where(c => c.VisitID == the_visit.VisitID && c.Active == true).OrderBy(c => c.CreatedOn).ToList();

                    foreach (var a_progressNote in progressNoteRecord)
                    {
                        progressNote += "<li>" + a_progressNote.Progress + "</li>";
                    }
                    if (progressNoteRecord.Count > 0)
                    {
                        progressNote = "<h6 class='LiTitle'> Progress Note </h6><ul>" + progressNote + "</ul>";
                    }

                    string familyHistory = "";
                    var familyHistoryRecord = db_emr.EMR_FamilyHistoryViews.Where(c => c.VisitID == the_visit.VisitID && c.Active == true).OrderBy(c => c.CreatedOn).ToList();

                    foreach (var a_familyHistory in familyHistoryRecord)
                    {
                        familyHistory += "<li>" + a_familyHistory.FamilyHistory + "</li>";
                    }
                    if (familyHistoryRecord.Count > 0)
                    {
                        familyHistory = "<h6 class='LiTitle'> Family History </h6><ul>" + familyHistory + "</ul>";
                    }

                    string socialHistory = "";
                    var socialHistoryRecord = db_emr.EMR_SocialHistoryViews.Where(c => c.VisitID == the_visit.VisitID && c.Active == true).OrderBy(c => c.CreatedOn).ToList();

                    foreach (var a_socialHistory in socialHistoryRecord)
                    {
                        socialHistory += "<li>" + a_socialHistory.SocialHistory + "</li>";
                    }
                    if (socialHistoryRecord.Count > 0)
                    {
                        socialHistory = "<h6 class='LiTitle'> Social History </h6><ul>" + socialHistory + "</ul>";
                    }

                    string diagnosis = "";
                    var diagnosisRecord = db_emr.EMR_DiagnosisViews.Where(c => c.VisitID == the_visit.VisitID && c.Active == true).OrderBy(c => c.CreatedOn).ToList();

                    foreach (var a_diagnosisNote in diagnosisRecord)
                    {
                        // Diagnosis entries alone keep the author code and timestamp next to the
                        // text in this report.
                        diagnosis += "<li>" + a_diagnosisNote.DiagnosisNote + ", " + a_diagnosisNote.CreatedByCode + ", " + a_diagnosisNote.NoteOn.ToString() + "</li>";
                    }
                    if (diagnosisRecord.Count > 0)
                    {
                        diagnosis = "<h6 class='LiTitle'> Diagnosis Note </h6><ul>" + diagnosis + "</ul>";
                    }

                    string allergies = "";
                    var allergiesRecord = db_emr.EMR_AllergyViews.Where(c => c.VisitID == the_visit.VisitID && c.Active == true).OrderBy(c => c.CreatedOn).ToList();

                    foreach (var a_allergies in allergiesRecord)
                    {
                        allergies += "<li>" + a_allergies.Allergies + "</li>";
                    }
                    if (allergiesRecord.Count > 0)
                    {
                        allergies = "<h6 class='LiTitle'> Allergies Note </h6><ul>" + allergies + "</ul>";
                    }

                    string medicalHistory = "";
                    var medicalHistoryRecord = db_emr.EMR_PastMedicalHistoryViews.Where(c => c.VisitID == the_visit.VisitID && c.Active == true).OrderBy(c => c.CreatedOn).ToList();

                    foreach (var a_medicalHistory in medicalHistoryRecord)
                    {
                        medicalHistory += "<li>" + a_medicalHistory.MedicalHistory + "</li>";
                    }
                    if (medicalHistoryRecord.Count > 0)
                    {
                        medicalHistory = "<h6 class='LiTitle'> Medical History </h6><ul>" + medicalHistory + "</ul>";
                    }

                    string medicationTreatment = "";
                    // Items whose name contains "Consultation" are left out of the medicine list.
                    // Each remaining item shows its name with Remarks in parentheses, for example
                    // "Paracetamol(after food)".
                    var medicationTreatmentRecord = db_emr_billing.EMR_OrderItemViews.Where(c => c.OrderID == the_visit.OrderID && c.Active == true && !c.ItemName.Contains("Consultation")).OrderBy(c => c.CreatedOn).ToList();

                    foreach (var a_medicationTreatment in medicationTreatmentRecord)
                    {
                        medicationTreatment += "<div class='col-md-12 row'><li><div class='col-md-12 ItemFrame'>" + a_medicationTreatment.ItemName + "(" + a_medicationTreatment.Remarks + ")</div></li></div>";
                    }
                    if (medicationTreatmentRecord.Count > 0)
                    {
                        medicationTreatment = "<h6 class='LiTitle'> Medicine  </h6><ul>" + medicationTreatment + "</ul>";
                    }

                    a_patient_record.VisitNo = VisitNo;
                    string textList = "";
                    string daysList = "";
                    // Only letters with this fixed LetterTypeID that are linked to the visit
                    // through VisitiID feed the label and day-count columns.
                    var letterRecord = db_emr.EMR_PatientLetterViews.Where(c => c.LetterTypeID == "003ffbb8-6079-4d32-b478-b769fa1b38a4" && c.VisitiID == the_visit.VisitID && c.Active == true ).OrderBy(c => c.CreatedOn).ToList();

                    foreach (var a_letter in letterRecord)
                    {
                        string hasText = "";
                        // ChkHSA1 selects a fixed Myanmar-language label for each case. For
                        // "second", a nonzero SecondCheckHASTime is appended in parentheses after
                        // conversion by Controller_EMR_PatientLetter.ConvertToMyanmarNumber, while
                        // null or 0 adds nothing. Unknown values give an empty label but still add
                        // line breaks.
                        switch (a_letter.ChkHSA1)
                        {
                            case "first":
                                hasText = "ပထမ";
                                break;
                            case "second":
                                string addText = (a_letter.SecondCheckHASTime == null || a_letter.SecondCheckHASTime == 0) ? "" : " ( " + Controller_EMR_PatientLetter.ConvertToMyanmarNumber(a_letter.SecondCheckHASTime.ToString()) + " )";
                                hasText = ("ကြားဖြတ်" + addText);
                                break;
                            case "third":
                                hasText = "နောက်ဆုံး";
                                break;
                            case "firstNlast":
                                hasText = "ပထမနှင့်နောက်ဆုံး";
                                break;
                            default:
                                hasText = "";
                                break;
                        }

                        textList += hasText + "<br><br>";
                        // The day count is inclusive: FromDate and ToDate on the same day give 0 +
                        // 1 = 1, and dates two days apart give 3. Both dates must be set, since
                        // .Value on a null one throws.
                        int days = Convert.ToInt32((a_letter.ToDate.Value.Date - a_letter.FromDate.Value.Date).Days + 1);
                        string daysText = days.ToString();
                        // Each letter adds a count with a fixed suffix and two <br>, the same
                        // spacing as its label, so the label and count columns gain one entry per
                        // letter.
                        daysList += daysText + " ရက် <br><br>";
                    }

                    a_patient_record.VisitNo = VisitNo;
                   
                    // One HTML table row per visit. Its columns, in order, are the visit date, the
                    // combined clinical sections, the speciality code, the letter labels, the
                    // letter day counts and the doctor comments.
                    string patientTreatmentRecord = "<tr style='line-height:15px'> <td style = 'width:8%;vertical-align: baseline;padding-top: 10px;'  >" + VisitDate + "</td >" +
                           "<td style = 'width:20%' >" + age + physicalExam + progressNote + familyHistory + socialHistory + diagnosis + allergies + medicalHistory + medicationTreatment + "</td >" +
                        "<td style = 'width:10%;vertical-align: baseline;padding-top: 10px;' >" + the_visit.SpecialityCodeNo + " </td >  " + 
                        "<td style = 'width:13%; vertical-align: baseline;padding-top: 10px;' >" + textList + "</td > " +
                        "<td style = 'width:7%;vertical-align: baseline;padding-top: 10px;' >" + daysList + "</td > " +
                        "<td style = 'width:7%;vertical-align: baseline;padding-top: 10px;' >" + doctorComment + "</td ></tr > ";

                    PatientHistoryReportObject b = new PatientHistoryReportObject();
                    b.PatientID = a_patient_record.PatientID;
                    b.PatientName = a_patient_record.PatientName;
                    b.PatientNo = a_patient_record.PatientNo;
                    b.PerSSINo = a_patient_record.PerSSINo;
                    b.MRDType = a_patient_record.MRDType;
                    b.AddressNo = a_patient_record.AddressNo;
                    b.MobileNo = a_patient_record.MobileNo;
                    b.RegistrationOn = a_patient_record.RegistrationOn;
                    b.VisitNo = a_patient_record.VisitNo;
                    b.Complaints = a_patient_record.Complaints;
                    b.PhysicalExams = a_patient_record.PhysicalExams;
                    b.DoctorComments = a_patient_record.DoctorComments;
                    b.ProgressNotes = a_patient_record.ProgressNotes;
                    b.FamilyHistories = a_patient_record.FamilyHistories;
                    b.SocialHistories = a_patient_record.SocialHistories;
                    b.Diagnosis = a_patient_record.Diagnosis;
                    b.Allergies = a_patient_record.Allergies;
                    b.MedicalHistories = a_patient_record.MedicalHistories;
                    b.MedicationTreatment = a_patient_record.MedicationTreatment;
                    b.CreatedByCode = a_patient_record.CreatedByCode;
                    b.fatherName = a_patient_record.fatherName;
                    b.Occupation = a_patient_record.Occupation;
                    b.Estalishment = a_patient_record.Estalishment;
                    b.Estalishment_address = a_patient_record.Estalishment_address;
                    b.EmployerNo = a_patient_record.EmployerNo;
                    b.EmployerPhone = a_patient_record.EmployerPhone;
                    // Gender "female" maps to one fixed label, and any other value, null included,
                    // maps to the other.
                    b.Gender = a_patient_record.Gender == "female" ? "မ" : "ကျား";
                    // Treatment carries the table row built above for this visit.
                    b.Treatment = patientTreatmentRecord;

                    //Get Station From View
                    var station_location_record = (from c in db_emr.EMR_StationLocationViews
                                                   where c.Active == true && c.LocationID == the_visit.LocationID
                                                   select c).FirstOrDefault();


                    // Here the station name is stored on each entry. When no station-location row
                    // is found, StationName stays null rather than "".
                    if (station_location_record != null)
                    {
                        EMR_StationView station = (from c in db_emr.EMR_StationViews
                                                   where c.Active == true && c.StationID == station_location_record.StationID
                                                   select c).FirstOrDefault();

                        if (station != null)
                        {
                            b.StationName = station.StationName;
                        }
                        else
                        {
                            b.StationName = "";
                        }
                    }

                    patientHistory.Add(b);
                }

                string json_patient_history = new JavaScriptSerializer().Serialize(patientHistory);

                return new JavaScriptSerializer().Serialize(patientHistory);
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Builds table rows for one patient letter. Visits are matched by the letter's PatientNo
        /// or PerSSINo. They are taken from the letter's inclusive FromDate to ToDate range, or,
        /// when either date is missing, only the visit the letter is linked to is taken. Returns ""
        /// when no active letter has the given id.
        /// </summary>
        public static string GetHSA12DataJSON(string letter_id)
        {
            LINQ_EMRDataContext db_emr = new LINQ_EMRDataContext();
            LINQ_BillingDataContext db_bill = new LINQ_BillingDataContext();


            CultureInfo culture = new CultureInfo("en-US");

            // The letter view supplies the patient name and numbers, so no separate patient lookup
            // is made.
            var letter_record = db_emr.EMR_PatientLetterViews.Where(c => c.Active == true && c.LetterID == letter_id).FirstOrDefault();
            PatientHistoryReportObject a_patient_record;

            if (letter_record != null)
            {
                a_patient_record = new PatientHistoryReportObject();

                a_patient_record.PatientName = letter_record.PatientName;
                a_patient_record.PatientNo = letter_record.PatientNo;
                a_patient_record.PerSSINo = letter_record.PerSSINo;


                List<EMR_VisitForAllDataView> patientVistRecords = new List<EMR_VisitForAllDataView>();
                if (letter_record.FromDate != null && letter_record.ToDate != null)
                {
                    // Matching on either number includes the visits of any record that shares the
                    // patient number or the SSI number.
                    patientVistRecords = db_emr.EMR_VisitForAllDataViews.Where(c => (c.PatientNo == letter_record.PatientNo || c.PerSSINo == letter_record.PerSSINo) && c.Active == true && (c.VisitOn.Value.Date >= letter_record.FromDate.Value.Date && c.VisitOn.Value.Date <= letter_record.ToDate.Value.Date)).OrderBy(c => c.CreatedOn).ToList();
                }
                else
                {
                    patientVistRecords = db_emr.EMR_VisitForAllDataViews.Where(c => (c.PatientNo == letter_record.PatientNo || c.PerSSINo == letter_record.PerSSINo) && c.Active == true && c.VisitID == letter_record.VisitiID).OrderBy(c => c.CreatedOn).ToList();
                }


                List<PatientHistoryReportObject> patientHistory = new List<PatientHistoryReportObject>();
                // dayCount numbers the rows 1, 2, 3 and so on, in CreatedOn order of the visits,
                // and gives each row's first cell. It counts visits, not calendar days.
                int dayCount = 0;
                foreach (var the_visit in patientVistRecords)
                {

                    string VisitNo = "";
                    string VisitDate = "";
                    VisitNo = (the_visit.VisitNo);
                    // As in the HAS report, VisitOn must be non-null for .Value to succeed.
                    VisitDate = the_visit.VisitOn.Value.ToString("dd/MM/yyyy");
                    dayCount = dayCount + 1;
                    string medicationTreatment = "";
                    // Every active ordered item of the visit's order is listed here, consultations
                    // included.
                    var medicationTreatmentRecord = db_bill.EMR_OrderItemViews.Where(c => c.OrderID == the_visit.OrderID && c.Active == true).OrderBy(c => c.CreatedOn).ToList();

                    foreach (var a_medicationTreatment in medicationTreatmentRecord)
                    {
                        // Each item reads as name, quantity and unit, then dosage name and days,
                        // for example "X - 2 Tab (Y - 5 Days)".
                        medicationTreatment += "<li>" + a_medicationTreatment.ItemName + " - " + a_medicationTreatment.Qty + " " + a_medicationTreatment.UomLabel + " (" + a_medicationTreatment.DosageName + " - " + a_medicationTreatment.DosageDays + " Days)</li>";
                    }
                    if (medicationTreatmentRecord.Count > 0)
                    {
                        medicationTreatment = "<h6 class='LiTitle'> Medicine  </h6><ul>" + medicationTreatment + "</ul>";
                    }

                    a_patient_record.VisitNo = VisitNo;



                    // Row columns: running number, visit date as dd/MM/yyyy, visit type, then the
                    // medicine list.
                    string patientTreatmentRecord = "<tr> <td>" + dayCount.ToString() + "</td>" +
                               "<td>" + VisitDate + "</td >" +
                        "<td>" + the_visit.VisitType + "</td>" +
                        "<td>" + medicationTreatment + "</td></tr > ";

                    PatientHistoryReportObject b = new PatientHistoryReportObject();
                    b.PatientID = a_patient_record.PatientID;
                    b.PatientName = a_patient_record.PatientName;
                    b.PatientNo = a_patient_record.PatientNo;
                    b.PerSSINo = a_patient_record.PerSSINo;
                    // The speciality code and title come from the visit itself, so they can differ
                    // from row to row.
                    b.SpecialityCodeNo = the_visit.SpecialityCodeNo;
                    b.SpecialityTitle = the_visit.SpecialityTitle;
                  
                    b.MedicationTreatment = a_patient_record.MedicationTreatment;
                    b.CreatedByCode = a_patient_record.CreatedByCode;

                    b.Treatment = patientTreatmentRecord;

                    //Get Station From View
                    var station_location_record = (from c in db_emr.EMR_StationLocationViews
                                                   where c.Active == true && c.LocationID == the_visit.LocationID
                                                   select c).FirstOrDefault();


                    if (station_location_record != null)
                    {
                        EMR_StationView station = (from c in db_emr.EMR_StationViews
                                                   where c.Active == true && c.StationID == station_location_record.StationID
                                                   select c).FirstOrDefault();

                        if (station != null)
                        {
                            b.StationName = station.StationName;
                        }
                        else
                        {
                            b.StationName = "";
                        }
                    }

                    patientHistory.Add(b);
                }

                string json_patient_history = new JavaScriptSerializer().Serialize(patientHistory);

                return new JavaScriptSerializer().Serialize(patientHistory);
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Plain data holder serialized by JavaScriptSerializer in the report methods. Property
        /// names, as written, are the JSON keys, so renaming one changes what the client reads.
        /// Most section properties hold HTML fragments rather than plain text, and RegistrationOn
        /// is already formatted text.
        /// </summary>
        public class PatientHistoryReportObject
        {
            public string PatientID { get; set; }
            public string PatientName { get; set; }
            public string PatientNo { get; set; }
            public string Gender { get; set; }

            public string PerSSINo { get; set; }
            public string MRDType { get; set; }
            public string CreatedByCode { get; set; }
            public string AddressNo { get; set; }
            public string MobileNo { get; set; }
            /// <summary>
            /// Preformatted as dd/MM/yyyy hh:mm tt, or "" when the patient has no registration
            /// time.
            /// </summary>
            public string RegistrationOn { get; set; }
            public string VisitNo { get; set; }
            /// <summary>
            /// Complaints through MedicationTreatment hold HTML list fragments built for one visit.
            /// </summary>
            public string Complaints { get; set; }
            public string PhysicalExams { get; set; }
            public string DoctorComments { get; set; }
            public string ProgressNotes { get; set; }
            public string FamilyHistories { get; set; }
            public string SocialHistories { get; set; }
            public string Diagnosis { get; set; }
            public string Allergies { get; set; }
            public string MedicalHistories { get; set; }
            public string MedicationTreatment { get; set; }
            /// <summary>
            /// A whole HTML table row for one visit, filled by the HAS and letter report builders.
            /// </summary>
            public string Treatment { get; set; }
            /// <summary>
            /// Set only when a station-location row is found for the visit, otherwise left null.
            /// </summary>
            public string StationName { get; set; }
            public string fatherName { get; set; }
            public string Occupation { get; set; }
            public string Estalishment { get; set; }
            public string Estalishment_address { get; set; }
            public string EmployerNo { get; set; }
            public string EmployerPhone { get; set; }
            public string SpecialityTitle { get; set; }
            public string SpecialityCodeNo { get; set; }

        }
    }
}
