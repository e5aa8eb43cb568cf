/*
 * Builds a JSON array of active patient letters of one fixed letter type, filtered by creation
 * date, after checking the caller's read access. Each matching letter type is queried in turn, its
 * letters are fetched from the letter view with the highest letter number first, and every letter
 * is flattened into a JSON object whose station name is looked up through the letter's location.
 * The result is returned as JSON text, or as a plain error message when access is denied.
 */
using Newtonsoft.Json.Linq;
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMR_PatientLetter
    {
        public static string GetHSA3JSONByDate(string RequestID, string from_date, string to_date, string search_period)
        {
            DateTime from_date_search, to_date_search;
            LINQ_EMRDataContext db;

            // Callers get a plain error string here rather than JSON, so they must tell the two
            // results apart.
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {
                return "Error : You don't have permission to view this record.";
            }

            db = new LINQ_EMRDataContext();
            from_date_search = DateTime.Today;
            to_date_search = DateTime.Today;
            // A date that fails the exact yyyy-MM-dd parse comes out as DateTime.MinValue.
            DateTime.TryParseExact(from_date, "yyyy-MM-dd", new System.Globalization.CultureInfo("en-US"), System.Globalization.DateTimeStyles.None, out from_date_search);
            DateTime.TryParseExact(to_date, "yyyy-MM-dd", new System.Globalization.CultureInfo("en-US"), System.Globalization.DateTimeStyles.None, out to_date_search);

            dynamic jArray = new JArray();
            // Only active letter types whose name equals this literal are used, and if none exist
            // the result is an empty array.
            List<EMR_LetterType> ltype = (from c in db.EMR_LetterTypes
                                          where (c.LetterTypeName == "ဆ-၃" && c.Active == true)
                                          select c).ToList();

            foreach (EMR_LetterType leaveletter in ltype)
            {
                // A search_period of "true" keeps letters created on any day from from_date
                // through to_date inclusive, "false" keeps only those created on from_date, and
                // any other value matches nothing.
                List<EMR_PatientLetterView> vlcurrent = db.EMR_PatientLetterViews.Where(c =>
                                                                    ((search_period == "true" && c.CreatedOn.Date >= from_date_search.Date && c.CreatedOn.Date <= to_date_search.Date) || ((search_period == "false" && c.CreatedOn.Date == from_date_search.Date))) &&
                                                                    c.Active == true && c.LetterTypeID == leaveletter.LetterTypeID).OrderByDescending(c => c.LetterNo).ToList();

                foreach (EMR_PatientLetterView row in vlcurrent)
                {
                    dynamic json = new JObject();
                    string station_name = "";

                    // The station name stays empty when the location or its station is missing or
                    // inactive, and these two lookups run once per letter.
                    EMR_StationLocation station_location = db.EMR_StationLocations.Where(c => c.LocationID == row.LocationID && c.Active == true).FirstOrDefault();

                    if (station_location != null)
                    {
                        EMR_Station station = db.EMR_Stations.Where(c => c.Active == true && c.StationID == station_location.StationID).FirstOrDefault();

                        if (station != null)
                            station_name = station.StationName;
                    }

                    json.LetterID = row.LetterID;
                    json.LetterNo = row.LetterNo;
                    json.VisitiID = row.VisitiID;
                    json.VisitNo = row.VisitNo;
                    json.LetterTypeID = row.LetterTypeID;
                    json.LetterTypeName = row.LetterTypeName;
                    json.Title = row.Title;
                    json.Body = row.Body;
                    json.ApprovedByCode = row.ApprovedByCode;
                    json.ApprovedByName = row.ApprovedByName;
                    json.ApprovedOn = row.ApprovedOn;
                    json.ApprovalRemark = row.ApprovalRemark;
                    json.Status = row.Status;
                    json.PatientNo = row.PatientNo;
                    json.PerSSINo = row.PerSSINo;
                    json.CreatedByCode = row.CreatedByCode;
                    json.StationName = station_name;
                    jArray.Add(json);
                }

            }
            // With no matching letters this yields "[]".
            return jArray.ToString();
        }
    }
}
