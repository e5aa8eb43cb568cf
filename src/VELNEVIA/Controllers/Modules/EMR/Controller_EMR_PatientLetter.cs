/*
 * Returns active patient letters of one fixed letter type as a JSON array string, but only if the
 * requester has read access to this program. Rows come from the letter view, filtered by the
 * requester's station locations and by creation date, and each row is copied field by field into a
 * JSON object.
 */
using Newtonsoft.Json.Linq;
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Web;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMR_PatientLetter
    {

        public static String GetAllPatientLetterJSONByDate(String RequestID, String from_date, String to_date, String search_period)
        {
            if (Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {
                LINQ_EMRDataContext db = new LINQ_EMRDataContext();
                DateTime from_date_search = DateTime.Today;
                DateTime to_date_search = DateTime.Today;
                // When the text is not in yyyy-MM-dd form, TryParseExact sets the out variable to
                // DateTime.MinValue, replacing the Today value assigned above.
                DateTime.TryParseExact(from_date, "yyyy-MM-dd", new CultureInfo("en-US"), DateTimeStyles.None, out from_date_search);
                DateTime.TryParseExact(to_date, "yyyy-MM-dd", new CultureInfo("en-US"), DateTimeStyles.None, out to_date_search);
                List<String> Location = Controller_EMR_Station.GetStationLocation(RequestID);

                // If the first station location is "SSBHO", rows from every location pass;
                // otherwise the row's LocationID must be in the list. With search_period "true",
                // both date bounds are inclusive by calendar day; with "false", only from_date's
                // day matches and to_date is ignored; any other value matches no row.
                List<EMR_PatientLetterView> lst_data = db.EMR_PatientLetterViews.Where(
                    c => (Location[0] == "SSBHO" || Location.Contains(c.LocationID)) &&
                    (search_period == "true" && c.CreatedOn.Date >= from_date_search.Date && c.CreatedOn.Date <= to_date_search.Date || search_period == "false" && c.CreatedOn.Date == from_date_search.Date) &&
                    c.Active == true && c.LetterTypeID== "7d29f1fe-c066-46fc-9293-9a5971e315d4"

                ).ToList();

                // An empty result serializes as "[]".
                dynamic route_list = new JArray();
                foreach (var data in lst_data)
                {
                    dynamic route_ob = new JObject();
                    route_ob.LetterID = data.LetterID;
                    route_ob.LetterNo = data.LetterNo;
                    route_ob.VisitiID = data.VisitiID;
                    route_ob.VisitNo = data.VisitNo;
                    route_ob.LetterTypeID = data.LetterTypeID;
                    route_ob.LetterTypeName = data.LetterTypeName;
                    route_ob.Title = data.Title;
                    route_ob.Body = data.Body;
                    route_ob.ApprovedByCode = data.ApprovedByCode;
                    route_ob.ApprovedByName = data.ApprovedByName;
                    route_ob.ApprovedOn = data.ApprovedOn;
                    route_ob.ApprovalRemark = data.ApprovalRemark;
                    route_ob.IsNeedHelper = data.IsNeedHelper;
                    route_ob.HelperID = data.HelperID;
                    route_ob.Status = data.Status;
                    route_ob.PatientNo = data.PatientNo;
                    route_ob.PerSSINo = data.PerSSINo;
                    route_ob.HelperName = data.HelperName;
                    route_ob.CreatedByCode = data.CreatedByCode;


                    route_list.Add(route_ob);
                }

                return route_list.ToString();
            }
            else
            {
                // Callers get plain text here rather than JSON, so they must check for it before
                // parsing.
                return "Error : You don't have permission to view this record.";
            }
        }

    }
}
