/*
 * Static methods keep the link records between doctors and specialities through a LINQ to SQL data
 * context, and each call builds its own context. Writes either soft-delete a record by clearing
 * Active or insert or edit one. They report the outcome as a "Success~" or "Error~" string
 * followed by an id or an exception message, instead of throwing. On edits, the changed columns go
 * to the system log before the changes are submitted. Reads filter on Active and return either
 * JSON for one doctor or a list of all specialities.
 */
using System;
using System.Data.Linq;
using System.Linq;
using System.Web;
using System.Web.Script.Serialization;
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using System.Globalization;
using System.Collections.Generic;
namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMR_ClaimRequest
    {
    }

    public class Controller_EMR_doctorSpeciality
    {
        /// <summary>
        /// Soft delete: only an active record matches, so deleting the same id a second time
        /// returns the "can't find" error. The row stays in the table with Active false and a fresh
        /// LastAction token.
        /// </summary>
        public static string DeletedoctorSpeciality(string doc_spe_id, string user_id, string RequestID)
        {
            LINQ_MasterDataContext db = new LINQ_MasterDataContext();
            try{
                EMR_DotorSpeciality emrDotorSpeciality = new EMR_DotorSpeciality();
                emrDotorSpeciality = db.EMR_DotorSpecialities.Where(c => c.DoctorSpecialityID == doc_spe_id && c.Active == true).FirstOrDefault();
                if (emrDotorSpeciality == null) return "Error~We can't find";
                emrDotorSpeciality.Active = false;
                emrDotorSpeciality.ModifiedOn = DateTime.Now;
                emrDotorSpeciality.ModifiedBy = user_id;
                emrDotorSpeciality.LastAction = System.Guid.NewGuid().ToString();
                // With ContinueOnConflict, every pending update is attempted before any conflict
                // exception is raised. That exception lands in the catch below and comes back as
                // an "Error~" string.
                db.SubmitChanges(ConflictMode.ContinueOnConflict);
                return "Success~";
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }
        public static string SavedoctorSpeciality(string doc_spe_id, string user_id, string doc_id , string spe_id, string RequestID)
        {

            try
            {
                LINQ_MasterDataContext db = new LINQ_MasterDataContext();
                EMR_DotorSpeciality emrDotorSpeciality = new EMR_DotorSpeciality();
                EMR_DotorSpeciality emrDotorSpecialityResult = new EMR_DotorSpeciality();
                // A null or empty id means insert: the new record gets a generated GUID as its id,
                // and that id is written back into doc_spe_id.
                if (doc_spe_id == "" || doc_spe_id == null)
                {
                    emrDotorSpeciality = new EMR_DotorSpeciality
                    {
                        CreatedBy = user_id,
                        CreatedOn = DateTime.Now,
                        Active = true,
                        DoctorSpecialityID = Guid.NewGuid().ToString(),
                        LastAction = Guid.NewGuid().ToString(),
                    };
                    db.EMR_DotorSpecialities.InsertOnSubmit(emrDotorSpeciality);
                    doc_spe_id = emrDotorSpeciality.DoctorSpecialityID;

                    emrDotorSpecialityResult = db.EMR_DotorSpecialities.Where(c => c.DoctorSpecialityID == doc_spe_id && c.Active == true).FirstOrDefault();


                }
                else
                {
                    // Unlike the delete lookup, this one ignores Active, so an inactive record can
                    // still be edited.
                    emrDotorSpeciality = db.EMR_DotorSpecialities.Where(c => c.DoctorSpecialityID == doc_spe_id).FirstOrDefault();
                    if (emrDotorSpeciality == null) throw new Exception("System cannot find the record");
                }

                // Audit Trail
                CultureInfo ci = new System.Globalization.CultureInfo("en-US");
                emrDotorSpeciality.ModifiedBy = user_id;
                emrDotorSpeciality.ModifiedOn = DateTime.Now;
                emrDotorSpeciality.LastAction = Guid.NewGuid().ToString();

                emrDotorSpeciality.DoctorID = doc_id;
                emrDotorSpeciality.SpecialityID = spe_id;

                // The change set lists only modified entities that already existed, while new
                // inserts sit under Inserts, so the update log runs for edits only. An edited
                // entity always appears here because ModifiedOn and LastAction were just given new
                // values.
                var ModifiedData = db.GetChangeSet().Updates.OfType<EMR_DotorSpeciality>().FirstOrDefault();
                if (ModifiedData != null)
                {
                    if (Controller_SystemLog.WirteUpdateLog(
                            db.EMR_DotorSpecialities.GetModifiedMembers(ModifiedData).ToList(),
                            doc_spe_id, user_id))
                    {

                    }
                }
                // The log reads the pending differences, so it has to run before SubmitChanges
                // accepts them.
                db.SubmitChanges();



                // For an insert, this returns the generated GUID, so the caller can address the
                // new record later.
                return "Success~" + emrDotorSpeciality.DoctorSpecialityID;
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }
        public static string GetAlldoctorSpecialityDataJSONbyUOMID(string doc_id, string RequestID)
        {

            // Rows come newest first. The projection copies only four columns, so the other view
            // fields serialize with their default values.
            LINQ_MasterDataContext db = new LINQ_MasterDataContext();
            // Linq
            var pob =
                from c in db.EMR_DotorSpecialityViews
                where c.Active == true && c.DoctorID == doc_id
                orderby c.CreatedOn descending
                select new EMR_DotorSpecialityView
                {
                    DoctorID = c.DoctorID,
                    DoctorSpecialityID = c.DoctorSpecialityID,
                    SpecialityID = c.SpecialityID,
                    SpecialityTitle = c.SpecialityTitle,
                };
            JavaScriptSerializer jsonSerializer = new JavaScriptSerializer();
            var list = pob.ToList();
            var json = jsonSerializer.Serialize(list);
            return json;
        }
        public static List<EMR_SpecialityView> GetAllSpeciality(string RequestID)
        {

            // The query runs at ToList, so callers get a materialized list of active specialities
            // sorted by title.
            LINQ_MasterDataContext db = new LINQ_MasterDataContext();
            // Linq
            return (from c in db.EMR_SpecialityViews
                    where c.Active == true
                    orderby c.SpecialityTitle ascending
                    select c).ToList<EMR_SpecialityView>();
        }


    }
}
