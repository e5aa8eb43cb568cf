/*
 * Builds a JSON list of patient letters that are waiting for approval by the requesting user.
 * After a read-access check, it loads five active letter types named in the query. For each type
 * it fetches the matching letters and looks up each letter's station name through its location. It
 * returns the serialized array as a string.
 */
using Newtonsoft.Json.Linq;
using BRARETRO.Modules.EMR.LINQs;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using BRARETRO.Controllers;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMR_PatientLetter
    {
        /// <summary>
        /// RequestID is used twice: as the user checked for read access, and as the approver each
        /// returned letter must be assigned to.
        /// </summary>
        public static string GetAllLeaveLetterApprovalJSONByDate(string RequestID)
        {
            // A failed check returns plain text rather than JSON, so callers must tell the two
            // kinds of response apart before parsing.
            if (!Controller_User_Access.CheckProgramAccess(
               AccessProgramCode,
               RequestID,
               "read"))
            {
                return "Error : You don't have permission to view this record.";
            }

            LINQ_EMRDataContext Database = new LINQ_EMRDataContext();

            DateTime FromDate = DateTime.Today;
            DateTime ToDate = DateTime.Today;

            dynamic JSON = new JArray();

            //GET LetterType

            List<EMR_LetterType> LetterTypeList = Database.EMR_LetterTypes.Where(c => (c.LetterTypeName == "ဆ-၁"
                                                                                        || c.LetterTypeName == "ဆ-၁ (က)"
                                                                                        || c.LetterTypeName == "ဆ-၂"
                                                                                        || c.LetterTypeName == "ဆ-၂ (က)"
                                                                                        || c.LetterTypeName == "ဆ-၂ (ခ)")
                                                                                        && c.Active == true).ToList();

            // Letters are grouped by type, in the order the type query returns. Within each type
            // they are sorted newest LetterNo first, and a type with no pending letters adds
            // nothing.
            foreach (EMR_LetterType leaveletter in LetterTypeList)
            {
                // Only active letters that need approval, still have status "Waiting" and name
                // RequestID as approver are kept. Letters already approved or rejected drop out.
                List<EMR_PatientLetterView> Patients = 
                    Database.EMR_PatientLetterViews
                    .Where(c => c.Active == true && c.LetterTypeID == leaveletter.LetterTypeID && c.NeedApproved == true && c.ApprovedStatus == "Waiting" && c.ApprovedByID == RequestID)
                    .OrderByDescending(c => c.LetterNo)
                    .ToList();

                foreach (EMR_PatientLetterView row in Patients)
                {
                    dynamic jo = new JObject();
                    string location = "";

                    // Each row costs up to two extra queries. StationName stays empty if the
                    // location or its station is missing or inactive.
                    EMR_StationLocation station_location = Database.EMR_StationLocations.Where(c => c.LocationID == row.LocationID && c.Active == true).FirstOrDefault();

                    if (station_location != null)
                    {
                        EMR_Station station = Database.EMR_Stations.Where(c => c.Active == true && c.StationID == station_location.StationID).FirstOrDefault();
                        if (station != null)
                        {
                            location = station.StationName;
                        }
                    }
                    // Keys copy the view's column names exactly, including VisitiID, so the client
                    // must read them under the same names.
                    jo.LetterID = row.LetterID;
                    jo.LetterNo = row.LetterNo;
                    jo.VisitiID = row.VisitiID;
                    jo.VisitNo = row.VisitNo;
                    jo.LetterTypeID = row.LetterTypeID;
                    jo.LetterTypeName = row.LetterTypeName;
                    jo.FirstName = row.FirstName;
                    jo.Title = row.Title;
                    jo.Body = row.Body;
                    jo.ApprovedByCode = row.ApprovedByCode;
                    jo.ApprovedByName = row.ApprovedByName;
                    jo.ApprovedOn = row.ApprovedOn;
                    jo.ApprovalRemark = row.ApprovalRemark;
                    jo.IsNeedHelper = row.IsNeedHelper;
                    jo.HelperID = row.HelperID;
                    jo.Status = row.Status;
                    jo.PatientNo = row.PatientNo;
                    jo.PatientName = row.PatientName;
                    jo.PerSSINo = row.PerSSINo;
                    jo.HelperName = row.HelperName;
                    jo.CreatedByCode = row.CreatedByCode;
                    jo.HSA1Type = row.HSA1Type;
                    jo.StationName = location;
                    JSON.Add(jo);
                }
            }

            // When nothing is pending, the result is an empty JSON array rather than an error.
            return JSON.ToString();
        }
    }
}
