/*
 * Searches active EMR visits by free text, and links one visit as a follow-up of another, each
 * after a read-access check on RequestID. Both return tilde-separated strings whose first field
 * tells the caller how to read the rest.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Dynamic;
using BRARETRO.Modules.EMR;
using BRARETRO.Modules.EMR.LINQs;
using BRARETRO.Controllers;
using Newtonsoft.Json.Linq;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMRVisit
    {
        public static string do_single_search(string search_text, string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("No Access.");

            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            // A visit matches if the text appears in any of the four fields, and only VisitIDs are
            // fetched because just the count and a lone ID are used.
            List<string> data = db.EMR_Visits.Where(c => (c.VisitNo.Contains(search_text) || c.Status.Contains(search_text) || c.Remark.Contains(search_text) || c.VisitType.ToString().Contains(search_text))
            && c.Active == true).Select(c => c.VisitID).ToList();

            // Exactly one match returns "1~" plus its ID; zero or several return "0~" with a
            // count, e.g. 1500 hits gives "0~Found 1,500 record(s)." under an en-US culture.
            if (data.Count == 1)
            {
                return "1~" + data[0].ToString();
            }
            else
            {
                return string.Format("0~Found {0} record(s).", data.Count.ToString("N0"));
            }

        }

        public static string DoFollowUp(string visit_id, string followup_visit_id, string RequestID) 
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("No Access.");

            LINQ_EMRDataContext db = new LINQ_EMRDataContext();

            EMR_Visit data = db.EMR_Visits.Where(c => c.Active == true && c.VisitID == visit_id).FirstOrDefault() ;
            EMR_Visit dataOld = db.EMR_Visits.Where(c => c.Active == true && c.VisitID == followup_visit_id).FirstOrDefault();

            if (data != null && dataOld != null)
            {
                // This runs only when both visits are found and active; the current visit takes
                // the older visit's VisitNo.
                data.VisitType = "FollowUp";
                data.FollowUpVisitNo = dataOld.VisitNo;
                db.SubmitChanges();
            }
            return "Success~" + data.VisitType + "~" + data.FollowUpVisitNo;
        }
    }
}
