/*
 * Builds a JSON array of nurse records visible to a user. It first reads the user's active
 * stations, then queries each station's active nurse rows that match the search text and turns
 * each row into a JSON object. Results are added station by station, so a nurse linked to several
 * of the user's stations appears once per station.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using BRARETRO.Modules.EMR.LINQs;
using RestSharp;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using BRARETRO.Modules.EMR;
using System.Text.Json.Serialization;
using System.Data.Linq;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_MstDoctor
    {
        public static string SearchNurseDetailJSON(string RequestID, string searchText)
        {
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            // Each station found here triggers its own nurse query below. A user with no active
            // stations gets "[]".
            var station = db.EMR_StationUsers.Where(c => c.Active == true && c.UserID == RequestID).ToList();
            dynamic jsonRoot = new JArray();

            foreach (var arrStation in station)
            {
                // An empty searchText skips text filtering. Otherwise a row matches if any of
                // seven text fields contains it, including EmergencyContact, which is not copied
                // into the output.
                var Doctor = db.EMR_StationDoctorViews.Where(c =>
                    c.Active == true &&
                    c.StationID == arrStation.StationID &&
                    (
                        searchText == "" || (
                        searchText != "" && (
                        c.DoctorName.Contains(searchText) ||
                        c.DoctorNameEnglish.Contains(searchText) ||
                        c.DoctorNo.Contains(searchText) ||
                        c.ContactInfo.Contains(searchText) ||
                        c.Email.Contains(searchText) ||
                        c.EmergencyContact.Contains(searchText) ||
                        c.Title.Contains(searchText)))) &&
                    c.Type == "Nurse"
                ).ToList();

                foreach (var arrDoctor in Doctor)
                {
                    dynamic jsonData = new JObject();
                    jsonData.DoctorID = arrDoctor.DoctorID;
                    jsonData.DoctorName = arrDoctor.DoctorName;
                    jsonData.DoctorNo = arrDoctor.DoctorNo;
                    jsonData.DoctorNameEnglish = arrDoctor.DoctorNameEnglish;
                    jsonData.ContactInfo = arrDoctor.ContactInfo;
                    jsonData.Email = arrDoctor.Email;
                    jsonData.Title = arrDoctor.Title;
                    jsonData.CreatedByCode = arrDoctor.CreatedByCode;
                    jsonData.Type = arrDoctor.Type;

                    jsonRoot.Add(jsonData);
                }
            }
            // JArray.ToString() with no arguments emits indented JSON.
            string jsonResult = jsonRoot.ToString();
            return jsonResult;
        }
    }
}
