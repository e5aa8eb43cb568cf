/*
 * Returns, as JSON text, the active doctors and specialists attached to the requesting user's
 * active stations, optionally narrowed by a search string. It loads the user's station
 * memberships, queries the station doctor view once per station, and copies selected fields of
 * each row into a JObject. The combined array goes through RemoveDuplicatesById before it is
 * serialized.
 */
using Newtonsoft.Json.Linq;
using BRARETRO.Modules.EMR.LINQs;
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_MstDoctor
    {
        public static string SearchAllDoctorJSON(string RequestID, string searchText)
        {
            var db = new LINQ_EMRDataContext();
            // If the user has no active station rows, no doctor query runs.
            var m_department = db.EMR_StationUsers.Where(c => c.Active == true && c.UserID == RequestID).ToList();

            dynamic jsonMaster = new JArray();
            foreach (var station in m_department)
            {
                // An empty searchText matches every row; otherwise a row matches when any of the
                // seven listed columns contains it.
                var m_doctor = db.EMR_StationDoctorViews.Where(c => c.Active == true && c.StationID == station.StationID &&
                (searchText == "" || searchText != "" && (c.DoctorName.Contains(searchText)
              || c.DoctorNameEnglish.Contains(searchText) || c.DoctorNo.Contains(searchText) || c.ContactInfo.Contains(searchText)
              || c.Email.Contains(searchText) || c.EmergencyContact.Contains(searchText) || c.Title.Contains(searchText)
                )) &&
                 (c.Type == "Doctor" || c.Type == "Specialist")
                ).ToList();
                foreach (var doctorView in m_doctor)
                {
                    dynamic json = new JObject();
                    json.DoctorID = doctorView.DoctorID;
                    json.DoctorName = doctorView.DoctorName;
                    json.DoctorNo = doctorView.DoctorNo;
                    json.DoctorNameEnglish = doctorView.DoctorNameEnglish;
                    json.ContactInfo = doctorView.ContactInfo;
                    json.Email = doctorView.Email;
                    json.Title = doctorView.Title;
                    json.CreatedByCode = doctorView.CreatedByCode;
                    json.Type= doctorView.Type;
                    jsonMaster.Add(json);
                }
            }
            // A doctor linked to two of the user's stations is added twice above, once per
            // station.
            jsonMaster = RemoveDuplicatesById(jsonMaster);
            return jsonMaster.ToString();
        }
    }
}
