/*
 * Reads, soft-deletes, creates and updates doctor master records, and returns doctor and
 * speciality lists for "Workers' Hospital" stations as JSON. Every public method first asks
 * Controller_User_Access.CheckProgramAccess whether the RequestID holds the read, create, update
 * or delete right for AccessProgramCode. The read methods let the "No Access." exception escape to
 * the caller. The write methods catch every exception and return a "Success~..." or
 * "Error~message" string instead. Each call opens its own data contexts, so no state is kept
 * between calls.
 */
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Globalization;
using System.Linq;
using System.Web.Script.Serialization;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_MstDoctor
    {
        /// <summary>
        /// Returns only active doctors from the view, sorted by DoctorName.
        /// </summary>
        public static List<Mst_DoctorView> GetAllDoctor(string RequestID)
        {
            //Check Access
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {
                throw new Exception("No Access.");
            }

            LINQ_MasterDataContext db = new LINQ_MasterDataContext();
            // ToList runs the query before returning, so the caller gets a filled list rather than
            // a deferred query.
            return db.Mst_DoctorViews.Where(c => c.Active == true).OrderBy(c => c.DoctorName).ToList();
        }
        public static Mst_DoctorView GetDoctor(string doctor_id, string RequestID)
        {
            //Check Access
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {
                throw new Exception("No Access.");
            }

            LINQ_MasterDataContext db = new LINQ_MasterDataContext();
            // Gives null when no active doctor has this ID, which includes a doctor that exists
            // but was soft-deleted.
            return db.Mst_DoctorViews.Where(c => c.DoctorID == doctor_id && c.Active == true).FirstOrDefault();
        }
        /// <summary>
        /// Soft-deletes by marking the doctor inactive in the master database and then every active
        /// station link for the doctor inactive in the EMR database. The two contexts are submitted
        /// one after the other, so if the second submit fails, the doctor stays inactive while its
        /// links stay active, and the caller gets an error string.
        /// </summary>
        public static string DeleteDoctor(string doctor_id, string user_id, string RequestID)
        {
            LINQ_MasterDataContext db = new LINQ_MasterDataContext();
            LINQ_EMRDataContext db2 = new LINQ_EMRDataContext();
            try
            {
                //Check Access
                if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "delete"))
                {
                    throw new Exception("No Access.");
                }
                Mst_Doctor doctor = new Mst_Doctor();

                doctor = db.Mst_Doctors.Where(c => c.DoctorID == doctor_id && c.Active == true).FirstOrDefault();
                // The station links are loaded before the null check, but they are only changed
                // when the doctor is found.
                List<EMR_StationDoctor> list_station_doctor = db2.EMR_StationDoctors.Where(d => d.DoctorID == doctor_id && d.Active == true).ToList();

                if (doctor == null)
                {
                    // A missing or already inactive doctor returns this error and nothing is
                    // written.
                    return "Error~We can't find";
                }

                doctor.Active = false;
                doctor.ModifiedOn = DateTime.Now;
                doctor.ModifiedBy = user_id;
                // LastAction gets a new GUID on each change.
                doctor.LastAction = System.Guid.NewGuid().ToString();
                // ContinueOnConflict lets LINQ to SQL try every pending change and report all
                // conflicts together as one exception, which the catch turns into an error string.
                db.SubmitChanges(ConflictMode.ContinueOnConflict);


                //Update Doctor On StationDoctor
                foreach (EMR_StationDoctor sd in list_station_doctor)
                {
                    sd.Active = false;
                    sd.ModifiedOn = DateTime.Now;
                    sd.ModifiedBy = user_id;
                    sd.LastAction = System.Guid.NewGuid().ToString();
                }
                db2.SubmitChanges(ConflictMode.ContinueOnConflict);

                return "Success~";
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }

        }

        /// <summary>
        /// Creates a doctor when doctor_id is null or empty and updates the existing row otherwise.
        /// On success it returns "Success~DoctorID~DoctorNo".
        /// </summary>
        public static string SaveDoctor(string doctor_id, string user_id,
            string doctor_name, string doctor_eng, string doctor_no, string DOB, string contact, string emer_contact,
            string address, string email, string title, string speciality,
            string qualification, string gender, string type, string remark,
            string medical_no, string license_expired_date, string RequestID)
        {

            try
            {
                LINQ_MasterDataContext db = new LINQ_MasterDataContext();
                Mst_Doctor mst = new Mst_Doctor();
                Mst_Doctor check_duplicate = new Mst_Doctor();

                // On the create path the new row gets a GUID ID and a running number and is queued
                // for insert. doctor_id is then set to the new ID, so the later code works with
                // it.
                if (doctor_id == "" || doctor_id == null)
                {
                    //Check Access
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create"))
                    {
                        throw new Exception("No Access.");
                    }

                    mst = new Mst_Doctor()
                    {
                        CreatedBy = user_id,
                        CreatedOn = DateTime.Now,
                        Active = true,
                        DoctorID = Guid.NewGuid().ToString(),
                        DoctorNo = Controller_RunningNo.GetNewRunningCode("DoctorNo",user_id),
                        LastAction = System.Guid.NewGuid().ToString()

                    };
                    db.Mst_Doctors.InsertOnSubmit(mst);
                    doctor_id = mst.DoctorID;
                    // The new row is not submitted yet, so this check compares the name only
                    // against rows that are already stored.
                    check_duplicate = db.Mst_Doctors.Where(c => c.DoctorName == doctor_name && c.Active == true).FirstOrDefault();
                }
                else
                {
                    //Check Access
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update"))
                    {
                        throw new Exception("No Access.");
                    }

                    // The update path finds the row whatever its Active flag, so an inactive
                    // doctor can still be edited. Its own row is left out of the duplicate check.
                    mst = db.Mst_Doctors.Where(c => c.DoctorID == doctor_id).FirstOrDefault();
                    if (mst == null)
                        throw new Exception("System cannot find the record");
                    check_duplicate = db.Mst_Doctors.Where(c => c.DoctorName == doctor_name && c.DoctorID != doctor_id && c.Active == true).FirstOrDefault();
                }

                // When another active doctor already has the name, suffixes are added until the
                // name is free. Example: if "Aung" and "Aung(1)" both exist, the loop tries
                // "Aung", then "Aung(1)", then "Aung(2)", and stores "Aung(2)".
                if (check_duplicate != null)
                {
                    int i = 1;
                    string resultCustName = doctor_name;
                    string tempCus = doctor_name;
                    bool checkExist = true;

                    while (checkExist)
                    {
                        // Each pass sends one query, and this query does not exclude the doctor
                        // being edited.
                        check_duplicate = db.Mst_Doctors.Where(c => c.DoctorName == resultCustName && c.Active == true).FirstOrDefault();

                        if (check_duplicate != null)
                        {
                            // The suffix is always added to the original name, so the result is
                            // "Aung(2)" and not "Aung(1)(2)".
                            string temp = string.Format("{0}({1})", tempCus, i++);
                            resultCustName = temp;

                            checkExist = true;
                        }
                        else
                        {
                            checkExist = false;
                        }
                    }

                    doctor_name = resultCustName;

                }


                // The exact pattern "yyyy/MM/dd" with this culture accepts dates such as
                // "1980/05/17".
                CultureInfo UK = new CultureInfo("en-US");

                mst.ModifiedBy = user_id;
                mst.ModifiedOn = DateTime.Now;
                mst.LastAction = System.Guid.NewGuid().ToString();
                // The URL-encoded apostrophe "%27" is turned back into ', but only in the name and
                // the address.
                mst.DoctorName = doctor_name.Replace("%27", "'");
                mst.DoctorNameEnglish = doctor_eng;
                // An empty DOB leaves DateOfBirth as it was. If parsing fails, TryParseExact sets
                // dobc to DateTime.MinValue, and that value is stored.
                if (DOB != "")
                {
                    DateTime dobc = DateTime.Today;
                    DateTime.TryParseExact(DOB, "yyyy/MM/dd", UK, DateTimeStyles.None, out dobc);

                    mst.DateOfBirth = dobc;
                }
                mst.ContactInfo = contact;
                mst.EmergencyContact = emer_contact;
                // A null or empty email is stored as an empty string.
                mst.Email = String.IsNullOrEmpty(email) ? "" : email;
                mst.Address = address.Replace("%27", "'");
                mst.Title = title;
                mst.Speciality = speciality;
                mst.Qualification = qualification;
                mst.Gender = gender;
                mst.Type = type;
                mst.Remark = remark;
                mst.MedicalLicenseNo = medical_no;
                // The licence expiry date follows the same rules as DOB: empty leaves it as it
                // was, and an unparsable value stores DateTime.MinValue.
                if (license_expired_date != "")
                {
                    DateTime dob1 = DateTime.Today;
                    DateTime.TryParseExact(license_expired_date, "yyyy/MM/dd", UK, DateTimeStyles.None, out dob1);

                    mst.LicenseExpireDate = dob1;
                }

                //Response Data Log
                Mst_Doctor Rows = db.GetChangeSet().Updates.OfType<Mst_Doctor>().FirstOrDefault();
                if (Rows != null)
                {
                    if (Controller_SystemLog.WirteUpdateLog(db.Mst_Doctors.GetModifiedMembers(Rows).ToList(), doctor_id, user_id) == false)
                    {
                    }

                }


                // One submit writes either the insert or the update.
                db.SubmitChanges();

                return "Success~" +  mst.DoctorID + "~" + mst.DoctorNo;
            }
            catch (Exception ex)
            {
                // Any failure returns "Error~" plus the exception message, including a denied
                // access check and a missing record.
                return "Error~" + ex.Message;
            }

        }

        /// <summary>
        /// Returns active doctors as JSON, newest CreatedOn first. Only the listed columns are
        /// filled, so the other Mst_DoctorView properties are serialized with their default values.
        /// </summary>
        public static string GetAllDoctorDataJSON(string RequestID)
        {
            //Check Access
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {
                throw new Exception("No Access.");
            }

            LINQ_MasterDataContext db = new LINQ_MasterDataContext();

            var result = db.Mst_DoctorViews.Where(c => c.Active == true).OrderByDescending(c => c.CreatedOn).Select(c => new Mst_DoctorView()
            {
                DoctorID =  c.DoctorID, DoctorName  =   c.DoctorName,  DoctorNo   =    c.DoctorNo,
                DoctorNameEnglish    =   c.DoctorNameEnglish,    Remark         =   c.Remark,
                Title             =    c.Title, 
                CreatedByCode    =     c.CreatedByCode,


            }).ToList();
            // JavaScriptSerializer turns the list into a JSON array of objects.
            var getData = new JavaScriptSerializer().Serialize(result);
            return getData;
        }


        /// <summary>
        /// First collects the IDs of active stations whose ClinicTypeName is exactly "Workers'
        /// Hospital". It then keeps the active station-doctor rows at those stations. There is no
        /// Distinct, so a doctor linked to several such stations appears once for each link.
        /// </summary>
        public static string GetAllDoctorFromWorkderHospitalDataJSON(string RequestID, string searchText)
        {
            //Check Access
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {
                throw new Exception("No Access.");
            }

            LINQ_EMRDataContext db2 = new LINQ_EMRDataContext();
            // The IDs are turned into a list here, so the Contains call in the next query checks
            // each row against this fixed set of IDs.
            var station_list = db2.EMR_StationViews.Where(c => c.Active == true && c.ClinicTypeName == "Workers' Hospital")
                 .Select(c => c.StationID).ToList();

            // An empty searchText matches every row. Otherwise the text must occur in DoctorName
            // or DoctorNameEnglish.
            var workers_hospital_doctorlist = db2.EMR_StationDoctorViews.Where(c => c.Active == true
                     && (searchText == "" || (searchText != "" && (c.DoctorName.Contains(searchText) || c.DoctorNameEnglish.Contains(searchText))))
                     && station_list.Contains(c.StationID))
                .Select(c => new Mst_DoctorView()
                {
                    DoctorID = c.DoctorID,
                    DoctorName = c.DoctorName,
                    DoctorNo = c.DoctorNo,
                    DoctorNameEnglish = c.DoctorNameEnglish,
                    Title = c.Title,
                    CreatedByCode = c.CreatedByCode,

                }).ToList();
            var getData = new JavaScriptSerializer().Serialize(workers_hospital_doctorlist);
            return getData;
        }

        /// <summary>
        /// Builds the speciality list for the same set of stations. A non-empty searchText must
        /// occur in SpecialityTitle, SpecialityTitleMM or StationCode.
        /// </summary>
        public static string GetAllSpecialityFromWorkderHospitalDataJSON(string RequestID,string searchText)
        {
            //Check Access
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {
                throw new Exception("No Access.");
            }

            LINQ_EMRDataContext db2 = new LINQ_EMRDataContext();
            var station_list = db2.EMR_StationViews.Where(c => c.Active == true && c.ClinicTypeName == "Workers' Hospital")
                 .Select(c => c.StationID).ToList();

            var workers_hospital_specialitylist = db2.EMR_StationSpecialityViews.Where(c => c.Active == true
                 && (searchText == "" || (searchText != "" && (c.SpecialityTitle.Contains(searchText) || c.SpecialityTitleMM.Contains(searchText) || c.StationCode.Contains(searchText))))
                 && station_list.Contains(c.StationID))
            .Select(c => new EMR_StationSpecialityView()
            {
                SpecialityID = c.SpecialityID,
                SpecialityTitle = c.SpecialityTitle,
                SpecialityTitleMM = c.SpecialityTitleMM,
                StationCode = c.StationCode,
                SpecialityGroupName = c.SpecialityGroupName,
                CreatedByCode = c.CreatedByCode,

            }).ToList();
            // Each matching station-speciality row becomes one JSON object, so a speciality
            // offered at several of these stations appears more than once.
            var getData = new JavaScriptSerializer().Serialize(workers_hospital_specialitylist);
            return getData;
        }
    }
}
