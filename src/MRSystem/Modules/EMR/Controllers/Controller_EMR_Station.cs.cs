/*
 * Looks up one active station in a view and returns it as JSON text, and soft-deletes a station by
 * clearing its Active flag. Both methods first pass the request through CheckProgramAccess with
 * the class's AccessProgramCode; a failed read check throws, while a failed delete check returns
 * an error string.
 */
using BRARETRO.Modules.EMR.LINQs;
using System;
using System.Linq;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMR_Station
    {
        public static string GetStationJsonData(string station_id,  string RequestID)
        {
            if(!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {
                throw new Exception("No Access.");
            }
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            // Only rows still marked Active match, so a soft-deleted station is not returned here.
            var u = db.EMR_StationViews.Where(c => c.StationID == station_id && c.Active == true).FirstOrDefault();
            // Through the dynamic JObject, each assignment below adds a JSON property with the
            // same name, and ToString serializes the result.
            dynamic json = new Newtonsoft.Json.Linq.JObject();
            json.StationID = u.StationID;    
            json.StationName = u.StationName;
            json.StationCode = u.StationCode;
            json.Address = u.Address;
            json.Remark = u.Remark;
            json.EnrolledCount = u.EnrolledCount;
            json.CountryID = u.CountryID;
            json.TownshipID = u.TownshipID;
            json.ClinicType = u.ClinicType;
            json.ClinicTypeName = u.ClinicTypeName;
            json.CountryName = u.CountryName;
            json.TownshipName = u.TownshipName;
            json.ClinicTypeID = u.ClinicTypeID;
            json.PaymentMethod = u.PaymentMethod;
            json.Status = u.Status;
            json.Contract_Start = u.Contract_Start;
            json.Contract_End = u.Contract_End;
            json.ProfileURL = u.ProfileURL;

            return json.ToString();
        }

        /// <summary>
        /// Returns "Success~" or "Error~" followed by a message; a denied permission check returns
        /// a differently formatted "Error : " message.
        /// </summary>
        public static string DeleteStation(string station_id, string user_id, string RequestID)
        {
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            EMR_Station new_emr_station = new EMR_Station();
            try
            {
                if(!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "delete"))
                {
                    return "Error : You don't have permission to delete this record.";
                }
                // Filtering on Active means deleting an already deleted station returns "Error~We
                // can't find".
                new_emr_station = db.EMR_Stations.Where(c => c.StationID == station_id && c.Active == true).FirstOrDefault();
                if (new_emr_station == null) return "Error~We can't find";
                // The row stays in the table; only its flag and audit fields change.
                new_emr_station.Active = false;
                new_emr_station.ModifiedOn = DateTime.Now;
                new_emr_station.ModifiedBy = user_id;
                // Each change stores a new GUID as LastAction.
                new_emr_station.LastAction = Guid.NewGuid().ToString();
                // ContinueOnConflict tries every pending update before throwing on conflicts,
                // which the catch turns into an "Error~" result.
                db.SubmitChanges(System.Data.Linq.ConflictMode.ContinueOnConflict);
                return "Success~";
            }
            catch (Exception e)
            {
                return "Error~" + e.Message;
            }

        }
    }

}
