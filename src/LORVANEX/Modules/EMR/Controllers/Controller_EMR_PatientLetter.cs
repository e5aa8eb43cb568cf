/*
 * Returns, as a JSON array string, the approved letters of one letter type whose approval is at
 * least 14 days old. It first checks the caller's read access, then limits letters to the caller's
 * station locations and to the requested follow-up state. For each letter it resolves a station
 * name and copies expense details from a related letter on the same visit, using blanks when there
 * is none.
 */
using Newtonsoft.Json.Linq;
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using System;
using System.Linq;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMR_PatientLetter
    {
        #region Follow-Up

        public static string GetHSA9JSONByFollow(string RequestID, string isFollowUp)
        {
            // A failed read check returns a plain error sentence rather than JSON, so callers must
            // tell the two apart.
            if (Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read") == false)
            {
                return "Error : You don't have permission to view this record.";
            }
            else
            {
                LINQ_EMRDataContext jjo = new LINQ_EMRDataContext();

                dynamic R_Json = new JArray();


                var LeaveLetterTypeList = jjo.EMR_LetterTypes.Where(c => c.LetterTypeName == "ဆ-၉" && c.Active == true).FirstOrDefault();


                var Location = Controller_EMR_Station.GetStationLocation(RequestID);
                // Days are compared on whole dates: a letter approved 13 days ago is left out and
                // one approved 14 days ago is kept. A first location of "SSBHO" skips the location
                // filter. isFollowUp is matched without regard to case. "false" keeps letters
                // whose follow-up flag is false or null, "true" keeps only true, and any other
                // value keeps nothing.
                var outpatient_list = jjo.EMR_PatientLetterViews.Where(c => (DateTime.Now.Date - c.ApprovedOn.Value.Date).Days >= 14 && c.Active == true && c.LetterTypeID == LeaveLetterTypeList.LetterTypeID && (Location[0] == "SSBHO" || Location.Contains(c.LocationID)) && ((isFollowUp.ToLower() == "false" && (c.IsReferalFollowup == false || c.IsReferalFollowup == null)) || (isFollowUp.ToLower() == "true" && c.IsReferalFollowup == true))).ToList();

                foreach (var row in outpatient_list)
                {
                    dynamic R_Child = new JObject();

                    string ToStationName = "";
                    // The letter's location is mapped to its station through the active
                    // station-location link. If either lookup finds nothing, ToStationName stays
                    // empty.
                    var station_location = jjo.EMR_StationLocations.Where(c => c.LocationID == row.LocationID && c.Active == true).FirstOrDefault();
                    if (station_location != null)
                    {
                        var station = jjo.EMR_Stations.Where(c => c.Active == true && c.StationID == station_location.StationID).FirstOrDefault();
                        if (station != null)
                            ToStationName = station.StationName;
                    }

                    // Looks for a second active letter, of a fixed type ID, on the same visit. Its
                    // expense, transport and end-date fields are copied onto this letter's entry.
                    var visitfeeinfo = jjo.EMR_PatientLetterViews.Where(c => c.LetterTypeID == "7d29f1fe-c066-46fc-9293-9a5971e315d4" && c.VisitiID == row.VisitiID && c.Active == true).FirstOrDefault();

                    if (visitfeeinfo != null)
                    {
                        R_Child.FromExpenseType = visitfeeinfo.FromExpenseType;
                        R_Child.FromPatientExpense = visitfeeinfo.FromPatientExpense;
                        R_Child.FromPatientTransport = visitfeeinfo.FromPatientTransport;
                        R_Child.FromHelperExpense = visitfeeinfo.FromHelperExpense;
                        R_Child.FromHelperTransport = visitfeeinfo.FromHelperTransport;


                        R_Child.ToExpenseType = visitfeeinfo.ToExpenseType;
                        R_Child.ToPatientExpense = visitfeeinfo.ToPatientExpense;
                        R_Child.ToPatientTransport = visitfeeinfo.ToPatientTransport;

                        R_Child.EndDate = visitfeeinfo.EndDate;
                    }
                    else
                    {

                        // Without that related letter the same keys are still written as empty
                        // strings, so every entry has the same set of fields.
                        R_Child.FromExpenseType = "";
                        R_Child.FromPatientExpense = "";
                        R_Child.FromPatientTransport = "";
                        R_Child.FromHelperExpense = "";
                        R_Child.FromHelperTransport = "";

                        R_Child.ToExpenseType = "";
                        R_Child.ToPatientExpense = "";
                        R_Child.ToPatientTransport = "";

                        R_Child.EndDate = "";
                    }


                    R_Child.LetterID = row.LetterID;
                    R_Child.LetterNo = row.LetterNo;
                    R_Child.VisitiID = row.VisitiID;
                    R_Child.VisitNo = row.VisitNo;
                    R_Child.LetterTypeID = row.LetterTypeID;
                    R_Child.LetterTypeName = row.LetterTypeName;
                    R_Child.Title = row.Title;
                    R_Child.Body = row.Body;
                    R_Child.ApprovedByCode = row.ApprovedByCode;
                    R_Child.ApprovedByName = row.ApprovedByName;
                    R_Child.ApprovedOn = row.ApprovedOn;
                    R_Child.ApprovalRemark = row.ApprovalRemark;
                    R_Child.IsNeedHelper = row.IsNeedHelper;

                    R_Child.HelperID = row.HelperID;

                    R_Child.Status = row.Status;

                    R_Child.PatientNo = row.PatientNo;
                    // The two numbers are joined with no separator, so "A" and "123" give "A123".
                    R_Child.PerSSINo = row.PerSSINo + row.PatientNo;
                    R_Child.MobileNo = row.MobileNo;
                    R_Child.HelperName = row.HelperName;
                    R_Child.CreatedByCode = row.CreatedByCode;
                    // Uses the same whole-day difference as the filter, so each entry's value is
                    // 14 or more.
                    R_Child.Duration = (DateTime.Now.Date - row.ApprovedOn.Value.Date).Days;

                    // For example, station "X" with letter "L1" on visit "V2" gives "X(LetterNo
                    // :L1, Visit No :V2)".
                    R_Child.StationName = row.ReferralStationName + "(LetterNo :" + row.LetterNo + ", Visit No :" + row.VisitNo + ")";
                    R_Child.LetterNo = row.LetterNo;

                    R_Child.IsReferalFollowup = row.IsReferalFollowup;
                    // A null FU type is sent as false, so the field is never null in the output.
                    if (row.IsReferalFUType == null)
                        R_Child.IsReferalFUType = false;
                    else
                        R_Child.IsReferalFUType = row.IsReferalFUType;


                    R_Json.Add(R_Child);
                }

                // When no letters match, the result is "[]".
                return R_Json.ToString();
            }
        }

        #endregion
    }

}
