/*
 * Builds a JSON array text of active doctor records for a caller, after first checking that the
 * caller has read access. The station doctor list for the request decides the scope. If its first
 * entry is one of four administrator role names, every active doctor is returned, including the
 * station name. Otherwise only doctors whose station ID appears in that list are returned, and the
 * station name is left out. Both branches sort by doctor name in descending order and copy each
 * row field by field into a JObject.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_MstDoctor
    {
        /// <summary>
        /// Returns the serialized JArray. An empty array "[]" results when no rows match.
        /// </summary>
        public static string GetAllDoctorJSON(string RequestID)
        {
            // Read permission is checked against this class's AccessProgramCode before any query
            // runs, so a denied caller gets an exception and no data.
            Boolean AccessRight = Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read");
            if (AccessRight == false) { throw new Exception("No Access."); }

            LINQ_MasterDataContext dcmaster = new LINQ_MasterDataContext();
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();

            // The first element is tested as a role name and the whole list as station IDs. An
            // empty list makes the Doctors[0] access below throw an ArgumentOutOfRangeException.
            List<string> Doctors = Controller_EMR_Station.GetStationDoctor(RequestID);
            JArray JArrayResultTransactionlist = new JArray();

            // The comparison is exact and case-sensitive, so a value such as "admin" falls through
            // to the station-filtered branch.
            if (Doctors[0] == "SSB Human Officer" || Doctors[0] == "System Admin" || Doctors[0] == "Admin" || Doctors[0] == "System Administrator")
            {
                // Administrator scope: all active rows, with no station filter.
                var resultTransactionList = db.EMR_StationDoctorViews.Where(c => c.Active == true).OrderByDescending(c => c.DoctorName).Select(c => new LINQs.EMR_StationDoctorView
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
                    CreatedByCode = c.CreatedByCode
                }).ToList();

                foreach (EMR_StationDoctorView objE in resultTransactionList)
                {
                    // A dynamic JObject lets each assignment create a JSON property with that
                    // name. The property order written here is the order in the output.
                    dynamic JObjectResultTransaction = new JObject();
                    JObjectResultTransaction.DoctorID = objE.DoctorID;
                    JObjectResultTransaction.DoctorName = objE.DoctorName;
                    JObjectResultTransaction.DoctorNo = objE.DoctorNo;
                    JObjectResultTransaction.DoctorNameEnglish = objE.DoctorNameEnglish;
                    JObjectResultTransaction.ContactInfo = objE.ContactInfo;
                    JObjectResultTransaction.Email = objE.Email;
                    JObjectResultTransaction.Title = objE.Title;
                    JObjectResultTransaction.StationName = objE.StationName;
                    JObjectResultTransaction.MedicalLicenseNo = objE.MedicalLicenseNo;
                    JObjectResultTransaction.LicenseExpireDate = objE.LicenseExpireDate;
                    JObjectResultTransaction.Type = objE.Type;
                    JObjectResultTransaction.CreatedByCode = objE.CreatedByCode;

                    JArrayResultTransactionlist.Add(JObjectResultTransaction);
                }

            }
            else
            {
                // Doctors.Contains becomes an SQL IN test. For example, with the list
                // ["ST01","ST02"], only active rows whose StationID is ST01 or ST02 are kept. Rows
                // are projected into Mst_DoctorView, which carries no StationName.
                var resultTransactionList = db.EMR_StationDoctorViews.Where(c => c.Active == true && Doctors.Contains(c.StationID) ).OrderByDescending(c => c.DoctorName).Select(c => new LINQs.Mst_DoctorView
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

                // The output objects here have no StationName property. Client code must allow for
                // it being missing outside administrator scope.
                foreach (Mst_DoctorView objE in resultTransactionList)
                {
                    dynamic JObjectResultTransaction = new JObject();
                    JObjectResultTransaction.DoctorID = objE.DoctorID;
                    JObjectResultTransaction.DoctorName = objE.DoctorName;
                    JObjectResultTransaction.DoctorNo = objE.DoctorNo;
                    JObjectResultTransaction.DoctorNameEnglish = objE.DoctorNameEnglish;
                    JObjectResultTransaction.ContactInfo = objE.ContactInfo;
                    JObjectResultTransaction.Email =objE.Email;
                    JObjectResultTransaction.Title = objE.Title;
                    JObjectResultTransaction.Type = objE.Type;
                    
                    JObjectResultTransaction.CreatedByCode = objE.CreatedByCode;
                    JObjectResultTransaction.MedicalLicenseNo = objE.MedicalLicenseNo;
                    JObjectResultTransaction.LicenseExpireDate = objE.LicenseExpireDate;
                   

                    JArrayResultTransactionlist.Add(JObjectResultTransaction);
                }

            }
                     

            // Serializes the array with Json.NET's default indented formatting.
            return JArrayResultTransactionlist.ToString();
        }

    }
}
