/*
 * A script-callable web service for progress notes. Each method forwards to the method of the same
 * name on Controller_EMRProgressNote. The methods list notes for a visit, read one note, save and
 * delete notes, and search. GetAllProgressNote and GetAllProgressNoteDataJSON take only a visit_id
 * and no RequestID, while GetAllProgressNoteDataJSONbyVisitID takes both.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BRARETRO.Modules.EMR.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using System.Web.Services;

namespace BRARETRO.Modules.EMR.WebServices
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService_ProgressNote : System.Web.Services.WebService
    {
        #region Start Progress Note
        /// <summary>
        /// Returns a list of EMR_ProgressNoteView objects, which ASMX serializes, and takes only
        /// the visit id.
        /// </summary>
        [WebMethod]
        public List<EMR_ProgressNoteView> GetAllProgressNote(string visit_id)
        {
            return Controller_EMRProgressNote.GetAllProgressNote(visit_id);
        }

        [WebMethod]
        public EMR_ProgressNoteView GetProgressNoteDetail(string prog_id, string RequestID)
        {
            return Controller_EMRProgressNote.GetProgressNoteDetail(prog_id, RequestID);
        }
        [WebMethod]
        public string DeleteProgressNote(string prog_id, string user_id, string RequestID)
        {
            return Controller_EMRProgressNote.DeleteProgressNote(prog_id, user_id, RequestID);
        }
        /// <summary>
        /// prog_on arrives as text, and parsing it as a date is left to the controller. prog_id is
        /// passed on with the other values, so the controller can tell an edit from a new note.
        /// </summary>
        [WebMethod]
        public string SaveProgressNote(string prog_id, string user_id, string visit_id, string prog_on, string progress, string RequestID)
        {
            return Controller_EMRProgressNote.SaveProgressNote(prog_id, user_id, visit_id, prog_on, progress, RequestID);
        }

        [WebMethod]
        public string GetAllProgressNoteDataJSON(string visit_id)
        {
            return Controller_EMRProgressNote.GetAllProgressNoteDataJSON(visit_id);
        }
        [WebMethod]
        public string GetAllProgressNoteJSON(string RequestID)
        {
            return Controller_EMRProgressNote.GetAllProgressNoteJSON(RequestID);
        }
        [WebMethod]
        public string do_single_search(string search_text, string RequestID)
        {
            return Controller_EMRProgressNote.do_single_search(search_text, RequestID);
        }

        /// <summary>
        /// This also selects notes by visit, but it passes the RequestID that
        /// GetAllProgressNoteDataJSON does not.
        /// </summary>
        [WebMethod]
        public string GetAllProgressNoteDataJSONbyVisitID(string visit_id, string RequestID)
        {
            return Controller_EMRProgressNote.GetAllProgressNoteDataJSONbyVisitID(visit_id, RequestID);
        }

        #endregion End Progress Note

    }
}
