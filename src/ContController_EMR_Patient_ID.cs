/*
 * Exposes static EMR operations that list, save and soft-delete a patient's identity documents,
 * and look up a patient number before registration. Each operation first checks the caller's EMR
 * access for the matching action ("read", "create", "update" or "delete") against the request ID,
 * then works on a new LINQ to SQL data context. Most results are '~'-separated strings whose first
 * field is a status word such as "Success" or "Error". The lookup combines a call to an external
 * employee-data service with local patient and visit records, and decides by this month's visit
 * count whether to return a success or a duplicate-visit reply.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Text.Json.Nodes;
using System.Web;
using System.Web.UI;
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;
namespace BRARETRO.Modules.EMR.Controllers
{
    public class ContController_EMR_Patient_ID
    {
        /// <summary>
        /// Program code passed to every access check in this class.
        /// </summary>
        private static string AccessProgramCode ="EMR";
        public static string GetAllPatientIDDataJSONbyPatientID(string patient_id, string RequestID)
        {
            // This check sits outside any try block, so a denied read reaches the caller as an
            // exception rather than as an "Error~" string.
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {
                throw new Exception("No Access.");
            }
            var fax = new LINQ_EMRDataContext();
            var fcx = new List<EMR_Patient_IDView>();
            // Only active rows for the patient are read, newest first by CreatedOn; CreatedOn is
            // selected only for this ordering and is not copied into the JSON.
            fcx = (from c in fax.EMR_Patient_IDViews
                   where c.Active == true && c.PatientID == patient_id
                   select new EMR_Patient_IDView()
                   {
                       PatientIdentifierID = c.PatientIdentifierID,
                       PatientID = c.PatientID,
                       IDNo = c.IDNo,
                       IDtype = c.IDtype,
                       ActiveFrom = c.ActiveFrom,
                       PatientName = c.PatientName,
                       PatientNo = c.PatientNo,
                       ActiveTo = c.ActiveTo,
                       CreatedOn = c.CreatedOn
                   }

                ).OrderByDescending(c=>c.CreatedOn).ToList();
          
            // Builds a JSON array with one object per row, keeping the query's newest-first order;
            // no rows gives "[]".
            dynamic array = new JArray();
            foreach (var m in fcx)
            {
                dynamic stats = new JObject();
                stats.PatientIdentifierID = m.PatientIdentifierID;
                stats.PatientID = m.PatientID;
                stats.IDNo = m.IDNo;
                stats.IDtype = m.IDtype;
                stats.ActiveFrom = m.ActiveFrom;
                stats.PatientName = m.PatientName;
                stats.PatientNo = m.PatientNo;
                stats.ActiveTo = m.ActiveTo;
                array.Add(stats);

            }
            return array.ToString();

        }
        
        /// <summary>
        /// Creates a record when patient_ID_id is null or empty, otherwise updates the row with
        /// that ID, and returns "Success~&lt;PatientIdentifierID&gt;" or "Error~&lt;message&gt;".
        /// </summary>
        public static string SavePatientID(string patient_ID_id, string user_id, string patient_id, string id_no, string id_type, string active_from, string active_to, string RequestID)
        {
           
            try
            {
                var db = new LINQ_EMRDataContext();
                var the_record = new EMR_Patient_ID();
                // An empty or null ID means insert, so the "create" right is required; any other
                // value needs "update".
                if (patient_ID_id == "" || patient_ID_id == null)
                {
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create"))
                    {
                        throw new Exception("No Access.");
                    }
                    the_record = new EMR_Patient_ID()
                    {
                        CreatedBy = user_id,
                        CreatedOn = DateTime.Now,
                        Active = true,
                        PatientIdentifierID= Guid.NewGuid().ToString(),
                        LastAction= Guid.NewGuid().ToString()
                    };

                    db.EMR_Patient_IDs.InsertOnSubmit(the_record);
                    // The new GUID replaces the incoming ID so that the later log call and the
                    // reply refer to the inserted row.
                    patient_ID_id = the_record.PatientIdentifierID;
                }
                else
                {
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update"))
                    {
                        throw new Exception("No Access.");
                    }
                    the_record = db.EMR_Patient_IDs.Where(c => c.PatientIdentifierID == patient_ID_id).FirstOrDefault();
                    if (the_record == null)
                    {
                        throw new Exception("System cannot find the record");
                    }
                }

                DateTime dobForMat = DateTime.Today;
                // If the text is not in yyyy/MM/dd form, TryParseExact sets the out value to
                // DateTime.MinValue, so the Today start value is kept only when parsing succeeds.
                DateTime.TryParseExact(active_from, "yyyy/MM/dd", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out dobForMat);

                DateTime dobForMat1 = DateTime.Today;
                DateTime.TryParseExact(active_to, "yyyy/MM/dd", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out dobForMat1);

                the_record.ModifiedBy = user_id;
                the_record.ModifiedOn = DateTime.Now;
                the_record.LastAction = Guid.NewGuid().ToString();
                the_record.PatientID = patient_id;
                // The literal text "undefined" is stored as an empty string; any other value, null
                // included, is stored unchanged.
                the_record.IDNo = id_no == "undefined" ? "" : id_no;
                the_record.IDtype = id_type == "undefined" ? "" : id_type;
                the_record.ActiveFrom = dobForMat;
                the_record.ActiveTo = dobForMat1;

                // Read before SubmitChanges, while the change set still holds the pending edits; a
                // new record appears as an insert, not an update, so only edits to an existing row
                // are passed to the update log.
                var Updated_EMR_Patient_ID = db.GetChangeSet().Updates.OfType<EMR_Patient_ID>().FirstOrDefault();
                if (Updated_EMR_Patient_ID != null)
                {
                    // The log call's boolean result does not change the flow; saving goes ahead
                    // either way.
                    if (Controller_SystemLog.WirteUpdateLog(db.EMR_Patient_IDs.GetModifiedMembers(Updated_EMR_Patient_ID).ToList(), patient_ID_id, user_id))
                    {
                    }
                }

                db.SubmitChanges();
                return "Success~" + the_record.PatientIdentifierID;

            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }



        }
        /// <summary>
        /// Soft delete: marks the active row inactive instead of removing it; an unknown or already
        /// inactive ID returns an error string.
        /// </summary>
        public static string DeletePatientID( string patient_ID_id, string user_id, string RequestID)
        {
            var db = new LINQ_EMRDataContext();
            try
            {
                if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "delete"))
                {
                    throw new Exception("No Access.");
                }
                var the_record = new EMR_Patient_ID();

                the_record = db.EMR_Patient_IDs.Where(c =>  c.PatientIdentifierID == patient_ID_id && c.Active == true).FirstOrDefault();
                if (the_record == null)
                {
                    return "Error~We can't find";
                }

                the_record.Active = false;
                the_record.ModifiedOn = DateTime.Now;
                the_record.ModifiedBy = user_id;
                the_record.LastAction = Guid.NewGuid().ToString();
                // ContinueOnConflict tries every pending update and reports conflicts together;
                // the exception this raises is caught below and returned as "Error~<message>".
                db.SubmitChanges(ConflictMode.ContinueOnConflict);
                return "Success~";

            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }



        }

        /// <summary>
        /// Looks a patient number up in the external employee service and local records, then
        /// returns a '~'-separated reply whose first field is "Error", "Success", "Duplicate_Today"
        /// or "Duplicate".
        /// </summary>
        public static string GetPatientInfoByPatientNo(string PatientNo, string RequestID,string LocationID)
        {
            EMR_PatientDetailView the_record = new EMR_PatientDetailView();
            var db = new LINQ_EMRDataContext();
            // The service returns "false" or a '~'-separated string; the branches below read its
            // fields 9 and 12, so a successful reply must have at least 13 fields.
            string get_emp_record = ControllerSSBAPICall.getZALVADOREmployeeData(PatientNo,RequestID);
            if (get_emp_record == "false")
            {
                // Without service data, a local active patient whose PerSSINo matches still yields
                // an error, with that patient's ID, name and gender appended after the message.
                var the_E_record = db.EMR_PatientDetails.Where(c => c.Active == true && c.PerSSINo == PatientNo).FirstOrDefault();
                if (the_E_record != null)
                {
                    return "Error~  ထည့်ဝင်ကြေးစစ်ဆေး၍မရပါ~" + the_E_record.PatientID + "~" + the_E_record.PatientName + "~" + the_E_record.Gender;
                }
                else
                {
                    return "Error~ လူနာ၏ အလုပ်သမားမှတ်ပုံတင်အမှတ်အား ရှာမတွေ့သောကြောင့် လူနာအား စာရင်းသွင်းရန်လိုအပ်ပါသည်။ ";
                }
            }
            else
            {

                var array_get_emp_record = get_emp_record.Split('~').ToList();

                // When field 12 is "true" (any letter case) or field 9 is not "Success", the
                // service reply is returned untouched and no local lookup follows.
                if (array_get_emp_record[12].ToString().ToLower() == "true")
                {
                    return get_emp_record;
                }
                else
                {
                    if (array_get_emp_record[9] != "Success")
                    {
                        return get_emp_record;
                    }



                    // The number may match either the local patient number or the PerSSINo.
                    the_record = db.EMR_PatientDetailViews.Where(c => c.Active == true && (c.PatientNo == PatientNo || c.PerSSINo == PatientNo) ).FirstOrDefault();
                
               

                        DateTime now = DateTime.Now;
                        // The window runs from the first to the last day of the current month,
                        // both inclusive; in a 30-day month startDate is day 1 and endDate is day
                        // 30.
                        DateTime startDate = new DateTime(now.Year, now.Month, 1);
                        DateTime endDate = startDate.AddMonths(1).AddDays(-1);


                        // Called before the visit checks; its return value is not used here.
                        ControllerSSBAPICall.UpdatePatientMyanmarName(PatientNo, RequestID);

                        // Counts active visits this month at any location, comparing dates only so
                        // that the time of day is ignored.
                        var visit_record_in_one_month = db.EMR_VisitViews.Where(c => c.Active == true && c.VisitOn.Value.Date >= startDate && c.VisitOn.Value.Date <= endDate && c.PatientID == the_record.PatientID).ToList();

                        bool DupFlag = false;
                        // Fewer than three visits this month allows registration unless the
                        // patient was already seen today; three or more gives the "Duplicate"
                        // reply.
                        if (visit_record_in_one_month.Count < 3)
                        {

                            var visit_record_same_day = db.EMR_VisitViews.Where(c => c.Active == true && c.VisitOn.Value.Date == now.Date && c.PatientID == the_record.PatientID).ToList();

                            if (visit_record_same_day.Count > 0)
                            {
                                string oldORnew = "Old";


                            // Fields: patient ID, first name, mobile, father's name, address,
                            // occupation, Old, then profile URL and gender run together, the
                            // message naming the location of today's first listed visit, and
                            // finally the full service reply.
                            return "Duplicate_Today~" + the_record.PatientID + "~" + the_record.FirstName + "~" + the_record.MobileNo + "~" + the_record.FatherName + "~" + (string.IsNullOrEmpty(the_record.Building) ? "" : (the_record.Building)+", ") + (string.IsNullOrEmpty(the_record.Road)? "" : the_record.Road + ", ") + (string.IsNullOrEmpty(the_record.Area) ? "" : the_record.Area + ", ") + (the_record.State == "-" ? "" : the_record.State )  + "~" + the_record.Occupation + "~" + oldORnew + "~" + the_record.ProfileURL + the_record.Gender + "~ယခုလူနာသည် ယနေ့တွင် " + visit_record_same_day[0].LocationName + " တွင် တစ်ကြိမ် ပြသပြီးဖြစ်ပါသည်။~" + get_emp_record;

                        }
                        else
                        {
                            var visit_record_all = db.EMR_VisitViews.Where(c => c.Active == true &&  c.PatientID == the_record.PatientID).ToList();

                            string oldORnew = "New";
                            // "Old" means the patient has at least one active visit on record at
                            // any date.
                            if (visit_record_all.Count > 0)
                            {
                                oldORnew = "Old";
                            }

                            // Here address parts equal to "-" are left out, while the same-day
                            // reply above leaves out null or empty Building, Road and Area
                            // instead.
                            return "Success~" + the_record.PatientID + "~" + the_record.FirstName + "~" + the_record.MobileNo + "~" + the_record.FatherName + "~" + (the_record.Building == "-" ? "" : (the_record.Building) + ", ") + (the_record.Road == "-" ? "" : the_record.Road + ", ") + (the_record.Area == "-" ? "" : the_record.Area + ", ") + (the_record.State == "-" ? "" : the_record.State) + "~" + the_record.Occupation + "~" + oldORnew + "~" + the_record.ProfileURL + the_record.Gender + "~" + get_emp_record;

                        }




                        }
                        else
                        {
                             string whole_visit_record_in_one_forthismonth_inString = "";
                             string whole_emp_record_inString = "";
                             string oldORnew = "Old";

                            foreach (var visit_record in visit_record_in_one_month)
                            {
                                // One station lookup per visit; visits without an active station
                                // add nothing to either string.
                                var get_station_record = db.EMR_StationLocationViews.Where(c => c.Active == true && c.LocationID == visit_record.LocationID).FirstOrDefault();

                                if (get_station_record != null)
                                {

                                    whole_visit_record_in_one_forthismonth_inString = whole_visit_record_in_one_forthismonth_inString + " " + visit_record.VisitOn.Value.Date.ToString("dd/MM/yyyy") + " နေ့တွင် " + get_station_record.StationName + " ဆေးခန်းတွင် တစ်ကြိမ် ၊ ";
                                    // Rebuilt with the same patient values on each visit that has
                                    // a station, so it stays empty only when no visit this month
                                    // has an active station record.
                                    whole_emp_record_inString = the_record.PatientID + "~" + the_record.FirstName + "~" + the_record.MobileNo + "~" + the_record.FatherName + "~" + (the_record.Building == "-" ? "" : (the_record.Building) + ", ") + (the_record.Road == "-" ? "" : the_record.Road + ", ") + (the_record.Area == "-" ? "" : the_record.Area + ", ") + (the_record.State == "-" ? "" : the_record.State) + "~" + the_record.Occupation + "~" + oldORnew + "~" + the_record.ProfileURL + the_record.Gender;

                                }
                               

                            }

                            // The reply lists each counted visit's date and station name, followed
                            // by the full service reply.
                            return "Duplicate~" + whole_emp_record_inString + "~ယခုလူနာသည် " + whole_visit_record_in_one_forthismonth_inString + " စုစုပေါင်း တစ်လထဲ တွင်သုံးကြိမ်နှင့် အထက်ပြသပြီးဖြစ်ပါသည်။~" + get_emp_record;
                        }


                    
                }


            }

          
        }

    }
}
