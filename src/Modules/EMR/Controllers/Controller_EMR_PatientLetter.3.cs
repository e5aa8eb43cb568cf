/*
 * Reads and soft-deletes patient letters through a LINQ to SQL data context, and each method
 * checks program access for the request before querying. Reads return only letters flagged active
 * from the letter view, while delete clears that flag on the base table instead of removing the
 * row. Delete reports its outcome as a "status~message" string rather than throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMR_PatientLetter
    {
        #region "GET"
        public static List<EMR_PatientLetterView> GetAllPatientLetter(string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) { throw new Exception("No Access."); }

            LINQ_EMRDataContext _db = new LINQ_EMRDataContext();
            // Oldest first, by creation time.
            return _db.EMR_PatientLetterViews.Where(c => c.Active == true).OrderBy(c => c.CreatedOn).ToList();
        }

        public static EMR_PatientLetterView GetPatientLetter(string letter_id, string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) { throw new Exception("No Access."); }

            LINQ_EMRDataContext _db = new LINQ_EMRDataContext();
            // Yields null when no active letter has this ID.
            return _db.EMR_PatientLetterViews.Where(c => c.LetterID == letter_id && c.Active == true).FirstOrDefault();
        }
        #endregion

        #region "DELETE"
        public static string DeletePatientLetter(string letter_id, string user_id, string RequestID)
        {
            LINQ_EMRDataContext _db = new LINQ_EMRDataContext();

            try
            {
                // Inside the try, so a denied request returns "Error~No Access." here, whereas the
                // read methods throw.
                if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "delete")) { throw new Exception("No Access."); }
                EMR_PatientLetter _find = new EMR_PatientLetter();
                _find = _db.EMR_PatientLetters.Where(c => c.LetterID == letter_id && c.Active == true).FirstOrDefault();

                if (_find == null)
                {
                    return "Error~We can't find";
                }

                _find.Active = false;
                _find.ModifiedOn = DateTime.Now;
                _find.ModifiedBy = user_id;
                // A fresh GUID marks each change.
                _find.LastAction = Guid.NewGuid().ToString();

                // Any failure on submit, including conflicts, becomes an "Error~" result through
                // the catch below.
                _db.SubmitChanges(System.Data.Linq.ConflictMode.ContinueOnConflict);

                return "Success~";
            }
            catch (Exception ex) { return "Error~" + ex.Message; }
        }

        #endregion
    }
}
