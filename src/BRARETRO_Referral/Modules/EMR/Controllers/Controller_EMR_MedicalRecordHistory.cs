/*
 * Reads active medical record history rows through a LINQ to SQL data context, separating rows
 * with HistoryType 1 from those with HistoryType 5. Each method creates its own context and shares
 * no state with the others. The list methods return every active row of one type, and the search
 * methods turn a description fragment into a tilde-delimited status string carrying a single
 * HistoryID.
 */
using BRARETRO.Modules.EMR.LINQs;
using System.CodeDom;
using System.Collections.Generic;
using System.Linq;
using System.Web.Script.Serialization;


namespace BRARETRO.Modules.EMR.Controllers
{
    public class Controller_EMR_MedicalRecordHistory
    {
       
        public static string GetAllComplaint(string RequestID)
        {
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            List<EMR_MedicalRecordHistory> ListOf_Complaint = db.EMR_MedicalRecordHistories.Where(c => c.Active == true && c.HistoryType == 1).ToList();
            JavaScriptSerializer SerializeDate = new JavaScriptSerializer();
            // The result is a JSON array of the complaint entities.
            string vSerializeDate = SerializeDate.Serialize(ListOf_Complaint);
            return vSerializeDate;
        }

        public static string searchComplaint(string complaintDesc, string RequestID)
        {
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            List<string> Listcomplaint = db.EMR_MedicalRecordHistories.Where(c => c.HistoryDescription.Contains((complaintDesc)) && c.Active == true && c.HistoryType == 1).Select(c => c.HistoryID).ToList();
            // The ID is returned only if exactly one row matches, so a fragment that matches two
            // rows gives "0~Not Found", just as no match does.
            if (Listcomplaint.Count == 1)
            { return "1~" + Listcomplaint[0]; }
            else
            { return "0~Not Found"; }
        }

        public static List<EMR_MedicalRecordHistory> GetAllPhysicalExam(string RequestID)
        {
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            // Unlike GetAllComplaint, this returns the entity list itself rather than JSON.
            return db.EMR_MedicalRecordHistories.Where(c => c.Active == true && c.HistoryType == 5).ToList();

        }
        public static string searchPhysicalExam(string physicalExamDesc, string RequestID)
        {
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            List<string> Listcomplaint = db.EMR_MedicalRecordHistories.Where(c => c.HistoryDescription.Contains((physicalExamDesc)) && c.Active == true && c.HistoryType == 5).Select(c => c.HistoryID).ToList();
            if (Listcomplaint.Count == 1)
            { return "1~" + Listcomplaint[0]; }
            else
            { return "0~Not Found"; }
        }
    }
}
