/*
 * Builds a JSON array of active patient letters for one day and one clinic type, limited to two
 * fixed letter IDs, after a read-permission check. The search string carries a date and a count
 * key; the key is mapped to a clinic type name and the matching view rows are read in letter-time
 * order. Each row is copied into a JSON object, with a station name looked up through the station
 * location and station tables.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq.SqlClient;
using System.Linq;
using System.Web;
using System.Web.UI.WebControls;

using System.Data;
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;

using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Data.Linq;
using System.Globalization;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMR_PatientLetter
    {
        public static string GetHSA6JSONBysearch(String RequestID, String search)
        {

            // When the read check fails, a plain error string is returned instead of JSON, so
            // callers must tell the two apart.
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                return "Error : You don't have permission to view this record."; ;
            LINQ_EMRDataContext _db = new LINQ_EMRDataContext();
            var culture = new CultureInfo("en-US");

            // The search is split on '~': the first part is the date and the second the count key;
            // without a '~' the index [1] throws.
            var value = search.Split('~')[0];
            string Type = search.Split('~')[1];

            string astion_name = "";

            string data = "";
            dynamic _temp = new JArray();
            // Only these two keys are renamed; any other key is used as the clinic type name
            // exactly as given.
            if (Type == "SSBTransferCount")
            {
                Type = "SSB Clinic";
            }
            else if (Type == "EPTransferCount")
            {
                Type = " Enterprise";
            }
            // DateTime.Parse uses the current thread culture and throws FormatException on text it
            // cannot read.
            DateTime from_date_search = DateTime.Parse(value);

            // Only the date part of LetterOn is compared, so any time on that day matches.
            List<EMR_PatientLetterView> Query = _db.EMR_PatientLetterViews.Where(c => c.Active == true && c.LetterOn.Value.Date == from_date_search.Date && c.ClinicTypeName == Type && (c.LetterID == "69632e0b-5017-4c3c-8365-8ca626b149a9" || (c.LetterID == "5f2d3715-9137-45ee-9183-43585d745231")))
               .OrderBy(c => c.LetterOn)
               .ToList();
            foreach (var row in Query)
            {
                dynamic _temp2 = new JObject();

                string ass_name = "";
                // The station name stays empty when there is no active location or no active
                // station, and the first match is used.
                var station_location = _db.EMR_StationLocations.Where(c => c.LocationID == row.LocationID && c.Active == true).FirstOrDefault();
                if (station_location != null)
                {
                    var station = _db.EMR_Stations.Where(c => c.Active == true && c.StationID == station_location.StationID).FirstOrDefault();
                    if (station != null)
                        ass_name = station.StationName;
                }
                _temp2.LetterID = row.LetterID;
                _temp2.LetterNo = row.LetterNo;


                _temp2.VisitiID = row.VisitiID;
                _temp2.VisitNo = row.VisitNo;

                _temp2.LetterTypeID = row.LetterTypeID;
                _temp2.LetterTypeName = row.LetterTypeName;


                _temp2.Title = row.Title;
                _temp2.Body = row.Body;


                _temp2.ApprovedByCode = row.ApprovedByCode;
                _temp2.ApprovedByName = row.ApprovedByName;
                _temp2.ApprovedOn = row.ApprovedOn;
                _temp2.ApprovalRemark = row.ApprovalRemark;


                _temp2.IsNeedHelper = row.IsNeedHelper;
                _temp2.HelperID = row.HelperID;
                _temp2.Status = row.Status;
                _temp2.PatientNo = row.PatientNo;
                _temp2.PerSSINo = row.PerSSINo;
                _temp2.HelperName = row.HelperName;
                _temp2.CreatedByCode = row.CreatedByCode;
                _temp2.StationName = ass_name;
                _temp.Add(_temp2);
            }
            // With no matching rows this yields an empty JSON array.
            string id = _temp.ToString();

            return id;

        }

    }
}
