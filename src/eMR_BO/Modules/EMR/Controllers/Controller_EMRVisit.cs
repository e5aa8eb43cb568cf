/*
 * Builds a JSON array of active hospital visits for one day or a date range, after checking that
 * the caller has read access. With an empty office ID it walks each active station assigned to the
 * requesting user, then that station's active hospital-type locations, then the visits at each
 * location. With an office ID it uses only that station's hospital locations. Each visit becomes a
 * JObject of display fields, and the filled array is returned as text.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp;
using BRARETRO.Modules.EMR.LINQs;
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Security.Cryptography;
using System.Web;
using static System.Net.WebRequestMethods;
using static BRARETRO.Modules.EMR.LINQs.EMR_VisitView;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMRVisit
    {
        /// <summary>
        /// search_period picks the filter: "true" matches CreatedOn dates between from_date and
        /// to_date inclusive, "false" matches from_date only, and any other value matches no visit.
        /// </summary>
        public static string GetAllVisitJSONHAS14(string RequestID, string from_date, string to_date, string search_date, string search_period, string officeID)
        {

            // The access check runs before any query, so a caller without access gets an exception
            // rather than an empty array.
            if (BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read") == false) { throw new Exception("No Access."); }

            LINQ_EMRDataContext db_EMR = new LINQ_EMRDataContext();

            CultureInfo provider = new CultureInfo("en-US"); ;
            DateTime from_date_search;
            // A failed parse is ignored and leaves DateTime.MinValue. For example, "2024-01-05"
            // has dashes instead of slashes, so it fails and the filter then compares against the
            // minimum date.
            DateTime.TryParseExact(from_date, "yyyy/MM/dd", provider, DateTimeStyles.None, out from_date_search);
            DateTime to_date_search;
            DateTime.TryParseExact(to_date, "yyyy/MM/dd", provider, DateTimeStyles.None, out to_date_search);

            dynamic response = new JArray();

            // Only the empty string takes this branch. A null officeID goes to the else branch and
            // is compared against StationID.
            if (officeID == "")
            {
                List<EMR_StationUserView> stationList = db_EMR.EMR_StationUserViews.Where(c => c.Active == true && c.UserID == RequestID).ToList();

                foreach (var station in stationList)
                {
                    List<EMR_StationLocationView> locationList = db_EMR.EMR_StationLocationViews.Where(c => c.Active == true && c.LocationType == "Hospital" && c.StationID == station.StationID).ToList();

                    foreach (var location in locationList)
                    {
                        // Sorting by VisitNo descending applies within each location only. The
                        // final array is grouped by station and then by location, so it is not
                        // sorted as a whole.
                        List<EMR_VisitView> visitList = db_EMR.EMR_VisitViews.Where(
                       c => c.Active == true && c.LocationID == location.LocationID
                       && (
                           (search_period == "true" && c.CreatedOn.Date >= from_date_search.Date && c.CreatedOn.Date <= to_date_search.Date)
                           || (search_period == "false" && c.CreatedOn.Date == from_date_search.Date)
                           )
                       ).OrderByDescending(c => c.VisitNo).ToList();

                        foreach (var visit in visitList)
                        {
                            dynamic ep = new JObject();

                            ep.VisitID = visit.VisitID;
                            ep.VisitNo = visit.VisitNo;
                            ep.PatientNo = visit.PatientNo;
                            // PerSSINo is written only in this branch. Rows built from an office
                            // ID do not have this field.
                            ep.PerSSINo = visit.PerSSINo;
                            ep.Gender = visit.Gender;
                            ep.PatientName = visit.PatientName;
                            ep.Remark = visit.Remark;
                            ep.Status = visit.Status;
                            ep.LocationName = visit.LocationName;
                            ep.DoctorName = visit.DoctorName;
                            ep.SpecialityTitle = visit.SpecialityTitle;
                            ep.VisitType = visit.VisitType;
                            // VisitOn must have a value. The output is day-first (dd/MM/yyyy),
                            // while the input dates are read as yyyy/MM/dd.
                            ep.VisitOn = visit.VisitOn.Value.ToString("dd/MM/yyyy");

                            // No station record is loaded in this branch, so every row gets a
                            // fixed placeholder name.
                            ep.StationName = " - ";

                            ep.SpecialityCodeNo = visit.SpecialityCodeNo;

                            response.Add(ep);

                        }

                    }


                }

            }
            else
            {
                //MEN0044 R02_a
                EMR_StationView station = db_EMR.EMR_StationViews.Where(c => c.Active == true && c.StationID == officeID).FirstOrDefault();
                // Locations are filtered on officeID directly, not through the station loaded
                // above. That station is used only for its name.
                List<EMR_StationLocationView> locationList = db_EMR.EMR_StationLocationViews.Where(c => c.Active == true && c.LocationType == "Hospital" && c.StationID == officeID).ToList();
                //MEN0044 R02_a

                foreach (var location in locationList)   //MEN0044 R02_a
                {
                    List<EMR_VisitView> visitList = db_EMR.EMR_VisitViews.Where(
                   c => c.Active == true && c.LocationID == location.LocationID   //MEN0044 R02_a
                   && (
                       (search_period == "true" && c.CreatedOn.Date >= from_date_search.Date && c.CreatedOn.Date <= to_date_search.Date)
                       || (search_period == "false" && c.CreatedOn.Date == from_date_search.Date)
                       )
                   ).OrderByDescending(c => c.VisitNo).ToList();

                    foreach (var visit in visitList)
                    {
                        dynamic ep = new JObject();

                        ep.VisitID = visit.VisitID;
                        ep.VisitNo = visit.VisitNo;
                        ep.PatientNo = visit.PatientNo;
                        ep.Gender = visit.Gender;
                        ep.PatientName = visit.PatientName;
                        ep.Remark = visit.Remark;
                        ep.Status = visit.Status;
                        ep.LocationName = visit.LocationName;
                        ep.DoctorName = visit.DoctorName;
                        ep.SpecialityTitle = visit.SpecialityTitle;
                        ep.VisitType = visit.VisitType;
                        ep.VisitOn = visit.VisitOn.Value.ToString("dd/MM/yyyy");
                        // Every row in this branch carries the name of the single station found
                        // from officeID.
                        ep.StationName = station.StationName;  
                        ep.SpecialityCodeNo = visit.SpecialityCodeNo;

                        response.Add(ep);

                    }

                }

            }
           
            // When nothing matches, the result is the text of an empty JSON array.
            return response.ToString();

        }


    }

}
