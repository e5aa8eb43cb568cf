/*
 * Static methods that create, edit and soft-delete EMR visit rows. Each method opens its own EMR
 * data context and checks program access for the caller's RequestID. It then loads the visit by
 * ID, changes fields, stamps ModifiedOn, ModifiedBy and a fresh LastAction GUID, and submits.
 * Exceptions are caught and come back as "Error~message" strings; success comes back as
 * "Success~". SaveVisit also checks that the location's active contracts offer the service on the
 * visit date, and numbers OG visits within the past year. For a visit whose status is neither
 * "New" nor empty, it adds an empty vital-sign row and logs changed columns before saving.
 */
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using BRARETRO.Modules.Master.LINQS;
using LINQ_MasterDataContext = BRARETRO.Modules.Master.LINQS.LINQ_MasterDataContext;
using System;
using System.Data.Linq;
using System.Globalization;
using System.Linq;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMRVisit
    {
        //Delete
        public static string DeleteVisit(string visit_id, string user_id, string RequestID)
        {
            // A new context per call means the change set holds only this call's edits, and
            // nothing is tracked between calls.
            var db = new LINQ_EMRDataContext();
            EMR_Visit the_record = new EMR_Visit();
            string ret_value = null;
            try
            {
                // The access check runs before any lookup. A refusal throws, and the catch below
                // turns it into "Error~No Access.".
                if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "delete")) throw new Exception("No Access.");
                the_record = new EMR_Visit();
                // Only active visits match, so deleting the same visit a second time returns the
                // "We can't find" error.
                the_record = db.EMR_Visits.Where(c => c.VisitID == visit_id && c.Active == true).FirstOrDefault();
                if (the_record == null)
                {
                    ret_value = "Error~" + "We can't find";
                    return ret_value;
                }
                // This is a soft delete: the row stays, and because the other update methods here
                // filter on Active == true, they no longer find it.
                the_record.Active = false;
                the_record.ModifiedOn = DateTime.Now;
                the_record.ModifiedBy = user_id;
                // LastAction gets a new GUID on every write, so its value differs after each
                // change.
                the_record.LastAction = Guid.NewGuid().ToString();
                // With ContinueOnConflict, LINQ to SQL tries every pending update and then throws
                // ChangeConflictException if any conflicted; that lands in the catch.
                db.SubmitChanges(ConflictMode.ContinueOnConflict);
                ret_value = "Success~";
            }
            catch (Exception ex)
            {
                ret_value = "Error~" + ex.Message;
            }
            return ret_value;
        }

        /// <summary>
        /// Sets all three speciality IDs and VisitRecordStatus in one save; ModifiedBy is stamped
        /// with RequestID rather than a user ID.
        /// </summary>
        public static string UpdateSpecialityOfVisit(string visit_id, string speciality_id,
            string sec_speciality_id, string ter_speciality_id, string status, string RequestID)
        {
            var db = new LINQ_EMRDataContext();
            
            string ret_value = null;
            try
            {
                if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create")) throw new Exception("No Access.");
                EMR_Visit the_record = new EMR_Visit();
                the_record = db.EMR_Visits.Where(c => c.VisitID == visit_id && c.Active == true).FirstOrDefault();
                if (the_record == null)
                {
                    ret_value = "Error~" + "We can't find";
                    return ret_value;
                }
                the_record.SpecialityID = speciality_id;
                the_record.Sec_SpecialityID = sec_speciality_id;
                the_record.Ter_SpecialityID = ter_speciality_id;
                the_record.VisitRecordStatus = status;
                the_record.ModifiedOn = DateTime.Now;
                the_record.ModifiedBy = RequestID;
                the_record.LastAction = Guid.NewGuid().ToString();

                // Completing a visit needs at least one active diagnosis row for it. Throwing here
                // skips SubmitChanges, so the fields set above are never written.
                if (status == "Completed")
                {
                    var diagnosis = db.EMR_Diagnosis.Where(c => c.Active == true && c.VisitID == the_record.VisitID).ToList();
                    if (diagnosis.Count == 0) throw new Exception("Can't complete this record without Diagnosis History. Please save Diagnosis History, then complete again.");
                }
                    db.SubmitChanges(ConflictMode.ContinueOnConflict);

                ret_value = "Success~";
            }
            catch (Exception ex)
            {
                ret_value = "Error~" + ex.Message;
            }
            return ret_value;
        }

        /// <summary>
        /// Reassigns the visit's doctor; doctor_id is stored as given, with no mapping of the text
        /// "null" as SaveVisit does.
        /// </summary>
        public static string UpdateDoctorVisit(string visit_id, string doctor_id, string RequestID)
        {
            var db = new LINQ_EMRDataContext();
            EMR_Visit the_record = new EMR_Visit();
            string ret_value = null;
            try
            {
                if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create")) throw new Exception("No Access.");
                the_record = new EMR_Visit();
                the_record = db.EMR_Visits.Where(c => c.VisitID == visit_id && c.Active == true).FirstOrDefault();
                if (the_record == null)
                {
                    ret_value = "Error~" + "We can't find";
                    return ret_value;
                }
                the_record.DoctorID = doctor_id;
                the_record.ModifiedOn = DateTime.Now;
                the_record.ModifiedBy = RequestID;
                the_record.LastAction = Guid.NewGuid().ToString();

                db.SubmitChanges(ConflictMode.ContinueOnConflict);
                ret_value = "Success~";
            }
            catch (Exception ex)
            {
                ret_value = "Error~" + ex.Message;
            }
            return ret_value;
        }

        /// <summary>
        /// IsEnroll is stored as the raw string passed in.
        /// </summary>
        public static string UpdateEnrollStatus(string visit_id, string enrollstatus, string RequestID)
        {
            var db = new LINQ_EMRDataContext();
            EMR_Visit the_record = new EMR_Visit();
            string ret_value = null;
            try
            {
                if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create")) throw new Exception("No Access.");
                the_record = new EMR_Visit();
                the_record = db.EMR_Visits.Where(c => c.VisitID == visit_id && c.Active == true).FirstOrDefault();
                if (the_record == null)
                {
                    ret_value = "Error~" + "We can't find";
                    return ret_value;
                }
                the_record.IsEnroll = enrollstatus;
                the_record.ModifiedOn = DateTime.Now;
                the_record.ModifiedBy = RequestID;
                the_record.LastAction = Guid.NewGuid().ToString();

                db.SubmitChanges(ConflictMode.ContinueOnConflict);
                ret_value = "Success~";
            }
            catch (Exception ex)
            {
                ret_value = "Error~" + ex.Message;
            }
            return ret_value;
        }

        //save
        public static string SaveVisit(string visit_id, string user_id, string patient_id, string visit_on, string visit_no, string remark, string status, string location_id, string doctor_id,
            string special_id, string sec_special_id, string ter_special_id, string visit_type, string service_type, string procedure_type, string RequestID)
        {
            // Two contexts are opened: db for visits and vitals, masterdb only for the contract
            // lookup.
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            EMR_Visit the_record = new EMR_Visit();
            LINQ_MasterDataContext masterdb = new LINQ_MasterDataContext();
            try
            {
                // A null or empty visit_id means insert; anything else means update an existing
                // row.
                if (visit_id == "" || visit_id == null)
                {
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create")) throw new Exception("No Access.");
                    // VisitNo is generated only when the visit is created, from the location and
                    // the raw visit_on string; updates keep the stored number.
                    the_record = new EMR_Visit
                    {
                        CreatedBy = user_id,
                        CreatedOn = DateTime.Now,
                        Active = true,
                        VisitID = Guid.NewGuid().ToString(),
                        VisitNo = POSInvoiceNumberGenerator(location_id, visit_on),
                        LastAction = Guid.NewGuid().ToString(),
                    };
                    db.EMR_Visits.InsertOnSubmit(the_record);
                    // visit_id is switched to the new GUID so the OG-visit query and the change
                    // log below use the new ID.
                    visit_id = the_record.VisitID;
                }
                else
                {
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update")) throw new Exception("No Access.");
                    // This lookup does not filter on Active, unlike the other methods here.
                    the_record = db.EMR_Visits.Where(c => c.VisitID == visit_id).FirstOrDefault();
                    if (the_record == null) throw new Exception("System cannot find the record");
                }
                CultureInfo provider = new CultureInfo("en-US");
                string[] services;
                bool flag;
                the_record.ModifiedBy = user_id;
                the_record.ModifiedOn = DateTime.Now;
                the_record.LastAction = Guid.NewGuid().ToString();
                // The literal text "null" from the caller is stored as an empty string; a real
                // null is stored as null.
                the_record.PatientID = (patient_id == "null") ? "" : patient_id;
                // Only "%27" is turned back into an apostrophe; a null remark throws here and is
                // returned as an Error~ string.
                the_record.Remark = remark.Replace("%27", "'");
                the_record.Status = status;
                DateTime visit_date = DateTime.Today;
                // The expected format uses a 12-hour clock with an AM/PM designator under en-US.
                // On failure TryParseExact sets visit_date to DateTime.MinValue, and its return
                // value is not checked.
                DateTime.TryParseExact(visit_on, "yyyy/MM/dd hh:mm:ss tt", provider, DateTimeStyles.None, out visit_date);
                the_record.VisitOn = visit_date;
                the_record.LocationID = location_id;
                the_record.DoctorID = (doctor_id == "null") ? "" : doctor_id;
                the_record.SpecialityID = special_id;
                the_record.Sec_SpecialityID = sec_special_id;
                the_record.Ter_SpecialityID = ter_special_id;
                the_record.VisitType = visit_type;
                the_record.ServiceType = service_type;
                the_record.ProcedureType = procedure_type;
                // VisitRecordStatus is set back to "New" on every save, updates included.
                the_record.VisitRecordStatus = "New";


                // The OG-visit window runs from one year before now up to now, not relative to the
                // visit date.
                DateTime oneyearbeforeDate = DateTime.Now.AddYears(-1);
                
                //--------------------------------------
                //validation for contracts & services show in clinic
                //--------------------------------------
                var contractAllowed = db.EMR_StationLocationViews.SingleOrDefault(c => c.LocationID == location_id && c.Status == "Active" && c.Active == true);
                //--------------------------------------
                flag = false;

                // Laboratory, SSB Clinic and Enterprise locations skip both the contract check and
                // OG-visit numbering.
                if (contractAllowed.ClinicTypeName == "Laboratory" || contractAllowed.ClinicTypeName == "SSB Clinic" || contractAllowed.ClinicTypeName == "Enterprise")
                {
                    flag = true;
                }
                else
                {
                    // Contracts must be active, belong to the location's station and clinic type,
                    // and span the visit date, with both ends inclusive.
                    var myContracts = masterdb.Mst_ContractViews.Where(c => c.Status == "Active" && c.Active == true && c.Clinic_ID == contractAllowed.StationID && c.ClinicType == contractAllowed.ClinicTypeID
                                        && (c.Contract_StartDate <= visit_date && c.Contract_EndDate >= visit_date)).ToList();
                    flag = false;
                    foreach (var contract in myContracts)
                    {
                        // Services is a comma-separated list, so "GP, Dental," becomes
                        // ["GP","Dental"]. The match against service_type is exact and
                        // case-sensitive.
                        services = contract.Services
                            .Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                                        .Select(s => s.Trim()).ToArray();
                        if (services.Contains(service_type))
                        {
                            the_record.ServiceType = service_type;
                            flag = true;
                            break;
                        }
                    }
                    // When no matching contract lists the service, nothing is saved.
                    if (flag == false)
                    {
                        throw new Exception("Sorry, this service is not available at this clinic."); //Error message
                    }
                    if (the_record.ProcedureType == "OG Visit")
                    {
                        // Other active OG visits for the same patient in the window, excluding
                        // this one, are sorted by VisitOn so that Last() is the most recent.
                        var otherogvisits = db.EMR_Visits.Where(c => c.Active == true && c.PatientID== patient_id && c.ProcedureType== "OG Visit"
                        && c.VisitID!= visit_id &&(c.VisitOn>= oneyearbeforeDate && c.VisitOn <= DateTime.Now)).OrderBy(c => c.VisitOn).ToList();
                        if (otherogvisits.Count == 0)
                        {
                            the_record.OGVisitCount = 1;
                        }
                        else 
                        {
                            // The count continues from the latest visit's number rather than the
                            // list size. If the latest has OGVisitCount 2, this visit gets 3.
                            the_record.OGVisitCount = otherogvisits.Last().OGVisitCount + 1;
                        }
                    }
                }
                
                //--------------------------------------

                if (the_record.Status != "New" && the_record.Status != "")
                {
                    // At most one vital-sign row is ensured per visit; an existing active row is
                    // left untouched.
                    var vitals = db.EMR_VitalSigns.Where(c => c.VisitID == the_record.VisitID && c.Active == true).FirstOrDefault();
                    EMR_VitalSign vital = new EMR_VitalSign();
                    if (vitals == null)
                    {
                        vital.VitalSignID = Guid.NewGuid().ToString();
                        vital.VisitID = the_record.VisitID;
                        vital.Status = "New";
                        vital.Weight = "";
                        vital.Height = "";
                        vital.BMI = "";
                        vital.BSA = "";
                        vital.Temperature = "";
                        vital.Pulse = "";
                        vital.Respiratory = "";
                        vital.Systolic = "";
                        vital.Diastolic = "";
                        vital.Waist = "";
                        vital.Oxygen = "";
                        vital.Pain = "";
                        vital.CreatedBy = user_id;
                        // CreatedOn takes the visit time rather than now; VisitOn was assigned
                        // above.
                        vital.CreatedOn = the_record.VisitOn.Value;
                        vital.Active = true;
                        vital.ModifiedBy = user_id;
                        vital.ModifiedOn = DateTime.Now;
                        vital.LastAction = Guid.NewGuid().ToString();
                        db.EMR_VitalSigns.InsertOnSubmit(vital);
                    }
                }


                // Only updates are examined, so a newly inserted visit writes no update log.
                var the_change_record = db.GetChangeSet().Updates.OfType<EMR_Visit>().FirstOrDefault();
                if (the_change_record != null)
                {
                    //We have some changes
                    Controller_SystemLog.WirteUpdateLog(db.EMR_Visits.GetModifiedMembers(the_change_record).ToList(), visit_id, user_id);
                }
                // One SubmitChanges writes the visit and any new vital-sign row together, with the
                // default FailOnFirstConflict mode.
                db.SubmitChanges();
                // Callers can split the result on '~' to get the status, the VisitID and the
                // VisitNo.
                return "Success~" + the_record.VisitID + "~" + the_record.VisitNo;
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }
    }
}
