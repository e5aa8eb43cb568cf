/*
 * Builds a JSON list of active doctors whose medical licences expire within six months, for a
 * caller with read access to the program. The first entry of the caller's station list sets the
 * scope: one of four admin role names opens every active doctor, and any other value limits the
 * query to doctors at the listed stations. Each matching row is copied into a JObject along with
 * its time left. The array text is returned with the record count appended after a tilde.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp;
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Text.Json;
using System.Linq;


namespace BRARETRO.Modules.EMR.Controllers{
    public partial class Controller_MstDoctor
    {
        public static string GetMedicalLicenseExpiredSixMonthJSON(string RequestID)
        {
            // Access is checked before any data context is opened, so a caller without read rights
            // gets an exception and no query runs.
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("No Access.");

            LINQ_MasterDataContext ssmdc = new LINQ_MasterDataContext();
            LINQ_EMRDataContext emdc = new LINQ_EMRDataContext();

            // This list serves two purposes: its first entry is a role marker, and in the
            // non-admin branch the whole list is the station ID filter. An empty list makes
            // Doctors[0] throw.
            List<string> Doctors = Controller_EMR_Station.GetStationDoctor(RequestID);

            dynamic json = new JArray();
            // s counts the records added, so at return it equals the length of the array.
            int s = 0;

          


            // Role names are compared exactly, so any difference in case or spacing falls through
            // to the station-filtered branch.
            if (Doctors[0] == "SSB Human Officer" || Doctors[0] == "System Admin" || Doctors[0] == "Admin" || Doctors[0] == "System Administrator")
            {
                // ToList runs the query once, and the descending name order becomes the order of
                // the JSON array.
                var doctors = emdc.EMR_StationDoctorViews
                 .Where(c => c.Active == true)
                          .OrderByDescending(c => c.DoctorName)
                          .Select(c => new EMR_StationDoctorView
                          {
                              DoctorID = c.DoctorID,
                              DoctorName = c.DoctorName,
                              DoctorNo = c.DoctorNo,
                              DoctorNameEnglish = c.DoctorNameEnglish,
                              ContactInfo = c.ContactInfo,
                              Email = c.Email,
                              Title = c.Title,
                              StationName = c.StationName,
                              MedicalLicenseNo = c.MedicalLicenseNo,
                              LicenseExpireDate = c.LicenseExpireDate,
                              Type = c.Type,
                              CreatedByCode = c.CreatedByCode,
                          }).ToList();


                foreach (var da in doctors)
                {

                    // A doctor with no expire date gets null here and is skipped, so the .Value
                    // read below only happens when a date exists.
                    var timeLeft = da.LicenseExpireDate.HasValue ? CalculateTimeLeft(da.LicenseExpireDate.Value) : null;


                  
                    if (timeLeft != null && IsWithinSixMonths(da.LicenseExpireDate.Value))
                    {
                        // Fields are assigned through dynamic, so each assignment adds a property
                        // of that name to the JObject, in this order.
                        dynamic record = new JObject();


                        record.DoctorID = da.DoctorID;
                        record.DoctorName = da.DoctorName;
                        record.DoctorNo = da.DoctorNo;
                        record.DoctorNameEnglish = da.DoctorNameEnglish;
                        record.ContactInfo = da.ContactInfo;
                        record.Email = da.Email;
                        record.Title = da.Title;
                        record.StationName = da.StationName;
                        record.MedicalLicenseNo = da.MedicalLicenseNo;
                        record.LicenseExpireDate = da.LicenseExpireDate;
                        record.CreatedByCode = da.CreatedByCode;
                        record.TimeLeft = timeLeft;
                        json.Add(record);
                        s++;
                    }
                }
            }
            else
            {


                // Contains keeps only doctors whose StationID appears in the list. This projection
                // has no StationName, so records from this branch carry no such field.
                var doctors = emdc.EMR_StationDoctorViews
                      .Where(c => c.Active == true && Doctors.Contains(c.StationID))  // Filtering by station IDs
                      .OrderByDescending(c => c.DoctorName)  // Ordering by DoctorName
                      .Select(c => new Mst_DoctorView
                      {
                          DoctorID = c.DoctorID,
                          DoctorName = c.DoctorName,
                          DoctorNo = c.DoctorNo,
                          DoctorNameEnglish = c.DoctorNameEnglish,
                          ContactInfo = c.ContactInfo,
                          Email = c.Email,
                          Title = c.Title,
                          Type = c.Type,
                          CreatedByCode = c.CreatedByCode,
                          MedicalLicenseNo = c.MedicalLicenseNo,
                          LicenseExpireDate = c.LicenseExpireDate
                      }).ToList();



                foreach (var da in doctors)
                {

                    var timeLeft = da.LicenseExpireDate.HasValue ? CalculateTimeLeft(da.LicenseExpireDate.Value) : null;

                    // A record is added only when a date exists, CalculateTimeLeft returns
                    // non-null and IsWithinSixMonths accepts the date.
                    if (timeLeft != null && IsWithinSixMonths(da.LicenseExpireDate.Value))
                    {

                        dynamic record = new JObject();

                        record.DoctorID = da.DoctorID;
                        record.DoctorName = da.DoctorName;
                        record.DoctorNo = da.DoctorNo;
                        record.DoctorNameEnglish = da.DoctorNameEnglish;
                        record.ContactInfo = da.ContactInfo;
                        record.Email = da.Email;
                        record.Title = da.Title;
                        record.MedicalLicenseNo = da.MedicalLicenseNo;
                        record.LicenseExpireDate = da.LicenseExpireDate;
                        record.CreatedByCode = da.CreatedByCode;
                        record.TimeLeft = timeLeft;
                        json.Add(record);
                        s++;
                    }
                }
            }

            // Two matches give text like "[...]~2" and no matches give "[]~0". The count always
            // follows the last tilde.
            return json.ToString() + "~" + s.ToString();
        }

    }
}
