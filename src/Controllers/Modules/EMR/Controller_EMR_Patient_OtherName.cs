/*
 * Reads, saves and soft-deletes a patient's alternative name records through a LINQ to SQL data
 * context, creating a fresh context in each call. The read returns the patient's active names as a
 * JSON array string. Save and delete report their outcome as a string that starts with "Success~"
 * or "Error~", followed by the record id or an error message. Save also passes the changed columns
 * of an existing record to the system update log before it commits.
 */
using BRARETRO.Modules.EMR.LINQs;
using BRARETRO.Controllers;
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Web;
using System.Data.Linq.SqlClient;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Data.Common;


/*=================EMR_Patient_OtherName Infomration=================*/

namespace BRARETRO.Modules.EMR.Controllers
{
    public class Controller_EMR_Patient_OtherName
    {

        public static string GetAllPatientOtherNameDataJSONbyPatientID(string patient_id, string RequestID)
        {
            LINQ_EMRDataContext dbContext = new LINQ_EMRDataContext();
            // Keeps only active rows for this patient, newest CreatedOn first. The projection
            // copies nine columns into new view objects, so any other view columns stay at their
            // defaults.
            List<EMR_Patient_OtherNameView> patient_allergies_query = (from c in dbContext.EMR_Patient_OtherNameViews
                                                                 where c.Active == true 
                                                                 && c.PatientID == patient_id
                                                                 orderby c.CreatedOn descending
                                                                         select new EMR_Patient_OtherNameView {
                                                                             PatientOtherNameID = c.PatientOtherNameID,
                                                                             PatientID = c.PatientID,
                                                                             AliasType = c.AliasType,
                                                                             FirstName = c.FirstName,
                                                                             LastName = c.LastName,
                                                                             PatientName = c.PatientName,
                                                                             PatientNo = c.PatientNo,
                                                                             MiddleName = c.MiddleName,
                                                                             Title = c.Title

                                                                         }).ToList();
            // A dynamic JArray and JObject turn each property assignment into a JSON property of
            // the same name. If nothing matches, the result is "[]".
            dynamic ja = new JArray();

          
         
            foreach (var p in patient_allergies_query)
            {
                dynamic jo1 = new JObject();
                jo1.PatientOtherNameID = p.PatientOtherNameID;
                jo1.PatientID = p.PatientID     ;
                jo1.AliasType = p.AliasType     ;
                jo1.FirstName = p.FirstName     ;
                jo1.LastName = p.LastName       ;
                jo1.PatientName = p.PatientName  ;
                jo1.PatientNo = p.PatientNo       ;
                jo1.MiddleName = p.MiddleName    ;
                jo1.Title = p.Title        ;                                                                                                                     
                ja.Add(jo1);
            }
         

            string jsonString;
            // JArray.ToString writes indented JSON by default.
            jsonString = ja.ToString();

            return jsonString;
        }

        /// <summary>
        /// Every field arrives as a string. The literal "undefined" becomes an empty string for the
        /// alias type, name parts and title, but patient_id is stored as given. A caller can split
        /// the result on '~' to get the saved id or the error message.
        /// </summary>
        public static string SavePatientOtherName(string patient_otherName_id,string user_id, string patient_id, string aliastype
            , string f_name, string m_name, string l_name, string title, string RequestID)
        {
            LINQ_EMRDataContext db;


            try
            {


                db = new LINQ_EMRDataContext();



                

                var chkExists = new EMR_Patient_OtherName();


                { // Insert or update record
                    chkExists = new EMR_Patient_OtherName();

                    // A null or empty id means insert. InsertOnSubmit only queues the new row,
                    // which has a new GUID id, created stamps and Active set to true. Nothing is
                    // written until SubmitChanges.
                    if (patient_otherName_id == "" || patient_otherName_id == null) {
                        chkExists = new EMR_Patient_OtherName() {
                            CreatedBy = user_id,
                            CreatedOn = System.DateTime.Now,
                            Active = true,
                            PatientOtherNameID = Guid.NewGuid().ToString(),
                            LastAction = Guid.NewGuid().ToString()
                        };
                        db.EMR_Patient_OtherNames.InsertOnSubmit(chkExists);
                        patient_otherName_id = chkExists.PatientOtherNameID;

                    }  else
                    { 
                        // Any other id must match an existing row. An unknown id throws, and the
                        // catch below turns that into "Error~System cannot find the record".
                        chkExists = db.EMR_Patient_OtherNames.Where(c => c.PatientOtherNameID == patient_otherName_id).FirstOrDefault();
                        if (chkExists == null)
                            throw new Exception("System cannot find the record");
                    }

                    // Both the insert and update paths fall through to this shared stamping.
                    // LastAction gets a new GUID on every save.
                    chkExists.ModifiedBy = user_id;
                    chkExists.ModifiedOn = System.DateTime.Now;
                    chkExists.LastAction = Guid.NewGuid().ToString();
                    chkExists.PatientID = patient_id;
                    // For example, an aliastype of "undefined" is stored as "", while "Maiden" is
                    // stored unchanged.
                    chkExists.AliasType = aliastype == "undefined" ? "" : aliastype;
                    chkExists.FirstName = f_name == "undefined" ? "" : f_name;
                    chkExists.MiddleName = m_name == "undefined" ? "" : m_name;
                    chkExists.LastName = l_name == "undefined" ? "" : l_name;
                    chkExists.Title = title == "undefined" ? "" : title;

                    // The change set is read before SubmitChanges, while GetModifiedMembers can
                    // still compare original and current values. A new row counts as an insert,
                    // not an update, so it finds nothing here and writes no log entry. An existing
                    // row always appears because ModifiedOn and LastAction always change.
                    ChangeSet currentChangeSet = db.GetChangeSet();
                    EMR_Patient_OtherName patient_obj = currentChangeSet.Updates.OfType<EMR_Patient_OtherName>().FirstOrDefault();

                    if (patient_obj != null)
                    {
                        List<ModifiedMemberInfo> chk_info = db.EMR_Patient_OtherNames.GetModifiedMembers(patient_obj).ToList();

                        bool is_write_log = Controller_SystemLog.WirteUpdateLog(chk_info, patient_otherName_id, user_id);
                    }

                }

                // A single submit writes either the queued insert or the pending update.
                db.SubmitChanges();


                return "Success~" + chkExists.PatientOtherNameID;
            }
            catch (Exception e)
            {
                return "Error~" + e.Message;
            }
        }


       /// <summary>
       /// The record is soft-deleted by clearing Active, not removed. Only active rows match, so a
       /// second delete of the same id returns "Error~We can't find".
       /// </summary>
       public static string DeletePatientOtherName(string patient_otherName_id, string user_id, string RequestID)
        {
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();

            try
            {
                var chkExists = new EMR_Patient_OtherName();
                chkExists = db.EMR_Patient_OtherNames.Where(c => c.PatientOtherNameID == patient_otherName_id && c.Active == true).FirstOrDefault();
                if (chkExists == null)
                    return "Error~We can't find";


                chkExists.Active = false;
                chkExists.ModifiedOn = System.DateTime.Now;
                chkExists.ModifiedBy = user_id;
                chkExists.LastAction = System.Guid.NewGuid().ToString();
                // With ContinueOnConflict, all pending updates are attempted and any conflicts are
                // reported together. The resulting exception is caught below and returned as
                // "Error~" with its message.
                db.SubmitChanges(System.Data.Linq.ConflictMode.ContinueOnConflict);
                return "Success~";

            }
            catch (Exception e)
            {
                return "Error~" + e.Message;
            }


        }


    }
}
