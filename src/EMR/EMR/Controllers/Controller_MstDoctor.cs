/*
 * Provides two static doctor lookups over LINQ data contexts. The schedule search walks the active
 * stations of one clinic type and queries each station's active doctors or specialists that match
 * an optional text. It builds one JSON object per match into a JArray, passes that array to
 * RemoveDuplicatesById and returns the result as a string. The single search first checks read
 * access for the program code, then matches active master doctor records. It returns either the
 * lone matching ID or a count message in a tilde-separated string.
 */
using Newtonsoft.Json.Linq;
using BRARETRO.Modules.EMR.LINQs;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Web;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_MstDoctor
    {
        /// <summary>
        /// Program code that do_single_search checks for read access before querying.
        /// </summary>
        private static string AccessProgramCode = "CRM";


        public static string SearchAllDoctorJSONForSchedule(string RequestID, string searchText)
        {
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();

            List<EMR_StationView> lstStation = (from c in db.EMR_StationViews
                                                where c.Active == true
                                                && c.ClinicTypeName == "Workers\' Hospital"
                                                select c).ToList();
            //Doctors
            dynamic qryDoctors = new JArray();
            // One doctor query runs per station, so a doctor linked to several stations is added
            // once per station before the array reaches RemoveDuplicatesById.
            foreach (EMR_StationView station in lstStation)
            {
                // An empty searchText turns the text filter off; otherwise a match in any of the
                // seven listed fields is enough.
                List<EMR_StationDoctorView> lstDoctor = (from c in db.EMR_StationDoctorViews
                                                         where c.Active == true
                                                         && c.StationID == station.StationID
                                                         && (searchText == "" || (searchText != "" && (c.DoctorName.Contains(searchText) || c.DoctorNameEnglish.Contains(searchText) || c.DoctorNo.Contains(searchText) || c.ContactInfo.Contains(searchText) || c.Email.Contains(searchText) || c.EmergencyContact.Contains(searchText) || c.Title.Contains(searchText))))
                                                         && (c.Type == "Doctor" || c.Type == "Specialist")
                                                         select c).ToList();
                foreach (EMR_StationDoctorView doctor in lstDoctor)
                {
                    // Only these fields reach the JSON, so EmergencyContact can match the search
                    // without appearing in the output.
                    dynamic recordRoot = new JObject();
                    recordRoot.DoctorID = doctor.DoctorID;
                    recordRoot.DoctorName = doctor.DoctorName;
                    recordRoot.DoctorNo = doctor.DoctorNo;
                    recordRoot.DoctorNameEnglish = doctor.DoctorNameEnglish;
                    recordRoot.ContactInfo = doctor.ContactInfo;
                    recordRoot.Email = doctor.Email;
                    recordRoot.Title = doctor.Title;
                    recordRoot.CreatedByCode = doctor.CreatedByCode;
                    recordRoot.Type = doctor.Type;
                    qryDoctors.Add(recordRoot);
                }
            }
            dynamic resultObject = RemoveDuplicatesById(qryDoctors);
            string function_ret = resultObject.ToString();
            return function_ret;
        }

        public static string do_single_search(string search_text, string RequestID)
        {
            // An exception stops the search before any database query when read access is refused.
            if (BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read") == false)
                throw new Exception("No Access.");

            LINQ_MasterDataContext db = new LINQ_MasterDataContext();

            List<string> qry = (from c in db.Mst_Doctors
                                where (c.DoctorName.Contains(search_text) || c.DoctorNameEnglish.Contains(search_text) || c.Title.Contains(search_text) || c.ContactInfo.Contains(search_text) || c.Email.Contains(search_text) || c.EmergencyContact.Contains(search_text) || c.Address.Contains(search_text) || c.Remark.Contains(search_text))
                                && c.Active == true
                                select c.DoctorID).ToList();


            // Exactly one match returns "1~" followed by that DoctorID.
            if (qry.Count == 1)
            {
                return "1~" + qry[0];
            }
            else
            {
                // Zero or several matches give a "0~" message. N0 adds the current culture's group
                // separator, so 1234 matches yield "0~Found 1,234 record(s)." under an en-US
                // culture.
                return string.Format("0~Found {0} record(s).", qry.Count.ToString("N0"));
            }
        }


    }
}
