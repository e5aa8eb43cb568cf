/*
 * Serves a session-enabled web method that lists approved patient letters of one letter type, at
 * least 14 days past approval, as a JSON array string. It first checks read access for the
 * request, then resolves the caller's station locations, and filters letter view rows by age,
 * type, location and follow-up flag. Each matching row's fields are copied into a JSON object.
 * Expense, transport and end date values come from a second letter of a fixed type on the same
 * visit, when one exists.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.Services;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMR_PatientLetter
    {
        [WebMethod(EnableSession = true)]
        public static string GetHSA6JSONByFollow(string RequestID, string isFollowUp)
        {
            // A failed read check returns a plain text message instead of JSON, so callers must
            // tell it apart from an array before parsing.
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {
                return "Error : You don't have permission to view this record.";
            }
            else
            {
                var LINQ_EMRDataContext = new LINQ_EMRDataContext();
                var td = System.DateTime.Today;
                var sd = System.DateTime.Today;
                dynamic arr = new JArray();
                // The letter type is found by its exact active name, and only its ID is used, to
                // narrow the letter query below.
                var LeaveLetterTypeList = LINQ_EMRDataContext.EMR_LetterTypes.Where(c => c.LetterTypeName == "ဆ-၆"
                            && c.Active == true).FirstOrDefault();

                var Location = Controller_EMR_Station.GetStationLocation(RequestID);

                // Age is the whole number of days between today's date and the approval date, so a
                // letter approved 14 days ago qualifies and one approved 13 days ago does not. A
                // first location of "SSBHO" lets every location through; otherwise the row's
                // LocationID must be in the list. isFollowUp is compared case-insensitively:
                // "false" picks rows whose follow-up flag is false or null, "true" picks rows
                // flagged true, and any other text matches nothing.
                var reffallGrouping = LINQ_EMRDataContext.EMR_PatientLetterViews.Where(c => (System.DateTime.Now.Date - c.ApprovedOn.Value.Date).Days >= 14
                && c.Active == true
                && c.LetterTypeID == LeaveLetterTypeList.LetterTypeID
                && (Location[0] == "SSBHO" || Location.Contains(c.LocationID))
                && (isFollowUp.ToLower() == "false" && (c.IsReferalFollowup == false || c.IsReferalFollowup == null) || isFollowUp.ToLower() == "true" && c.IsReferalFollowup == true)
                )
                                   .Select(v => v).ToList();



                foreach (var row in reffallGrouping)
                {
                    dynamic jobj = new JObject();

                    string referalStationName = "";

                    var station_location = LINQ_EMRDataContext.EMR_StationLocations.Where(c => c.LocationID == row.LocationID && c.Active == true).FirstOrDefault();

                    if (station_location != null)
                    {
                        var station = LINQ_EMRDataContext.EMR_Stations.Where(c => c.Active == true && c.StationID == station_location.StationID).FirstOrDefault();

                        if (station != null)
                            referalStationName = station.StationName;
                    }

                    // A second active letter on the same visit, matched by a fixed letter type ID,
                    // supplies the expense, transport and end date fields. When there is none, the
                    // else branch fills the same keys with empty strings, so every object carries
                    // them.
                    var headletter = LINQ_EMRDataContext.EMR_PatientLetterViews.Where(c => c.LetterTypeID == "7d29f1fe-c066-46fc-9293-9a5971e315d4" && c.VisitiID == row.VisitiID && c.Active == true).FirstOrDefault();

                    if (headletter != null)
                    {

                        jobj.FromExpenseType = headletter.FromExpenseType;
                        jobj.FromPatientExpense = headletter.FromPatientExpense;
                        jobj.FromPatientTransport = headletter.FromPatientTransport;
                        jobj.FromHelperExpense = headletter.FromHelperExpense;
                        jobj.FromHelperTransport = headletter.FromHelperTransport;

                        jobj.ToExpenseType = headletter.ToExpenseType;
                        jobj.ToPatientExpense = headletter.ToPatientExpense;
                        jobj.ToPatientTransport = headletter.ToPatientTransport;
                        jobj.EndDate = headletter.EndDate;

                    }
                    else
                    {

                        jobj.FromExpenseType = "";
                        jobj.FromPatientExpense = "";
                        jobj.FromPatientTransport = "";
                        jobj.FromHelperExpense = "";
                        jobj.FromHelperTransport = "";

                        jobj.ToExpenseType = "";
                        jobj.ToPatientExpense = "";
                        jobj.ToPatientTransport = "";
                        jobj.EndDate = "";
                    }

                    jobj.LetterID = row.LetterID;
                    jobj.LetterNo = row.LetterNo;
                    jobj.VisitiID = row.VisitiID;
                    jobj.VisitNo = row.VisitNo;
                    jobj.LetterTypeID = row.LetterTypeID;
                    jobj.LetterTypeName = row.LetterTypeName;
                    jobj.Title = row.Title;
                    jobj.Body = row.Body;
                    jobj.ApprovedByCode = row.ApprovedByCode;
                    jobj.ApprovedByName = row.ApprovedByName;
                    jobj.ApprovedOn = row.ApprovedOn;
                    jobj.ApprovalRemark = row.ApprovalRemark;
                    jobj.IsNeedHelper = row.IsNeedHelper;
                    jobj.HelperID = row.HelperID;
                    jobj.Status = row.Status;
                    jobj.PatientNo = row.PatientNo;
                    // The two values are joined as text, so "A" and "123" give "A123".
                    jobj.PerSSINo = row.PerSSINo + row.PatientNo;
                    jobj.MobileNo = row.MobileNo;
                    jobj.HelperName = row.HelperName;
                    jobj.CreatedByCode = row.CreatedByCode;
                    // Computed the same way as the filter, so it is 14 or more; an approval 20
                    // days before today gives 20.
                    jobj.Duration = (System.DateTime.Now.Date - row.ApprovedOn.Value.Date).Days;
                    // A display label joining the referral station name with the letter and visit
                    // numbers, for example "X(LetterNo :5, Visit No :9)".
                    jobj.StationName = row.ReferralStationName + "(LetterNo :" + row.LetterNo + ", Visit No :" + row.VisitNo + ")";
                    jobj.LetterNo = row.LetterNo;
                    // A null follow-up type is sent as false rather than null.
                    if (row.IsReferalFUType != null)
                    {
                        jobj.IsReferalFUType = row.IsReferalFUType;
                    }
                    else
                    {
                        jobj.IsReferalFUType = false;
                    }

                    arr.Add(jobj);

                }

                // With no matching rows this returns an empty array, "[]".
                return arr.ToString();
            }

        }
    }
}
