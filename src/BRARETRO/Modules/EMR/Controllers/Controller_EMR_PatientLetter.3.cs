/*
 * Builds a JSON array describing the active patient letters that match a letter ID, for use by a
 * letter printing or display view. For each letter row it first walks from the visit to the
 * location to the station to find the station details, then looks up an earlier letter when the
 * check stage is "second" or "third". It then copies the view columns into a dynamic JObject,
 * formatting dates as dd/MM/yyyy and splitting each leave period into whole weeks and leftover
 * days. Every lookup runs through the single data context created at the start.
 */
using RestSharp;
using BRARETRO.Modules.EMR.LINQs;
using System;
using System.Data;
using System.Linq;
using System.Web;


namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMR_PatientLetter
    {


        /// <summary>
        /// Returns the serialized array, or "[]" when no active letter has this ID; RequestID is
        /// not read.
        /// </summary>
        public static string GetPatientLetterJSON(string RequestID, string letter_id)
        {
            var db = new LINQ_EMRDataContext();
            // Rows are sorted by Title, which fixes the order of the objects in the output array.
            var lst = db.EMR_PatientLetterViews.Where(c => c.Active == true && c.LetterID == letter_id).OrderBy(c => c.Title).ToList();

            dynamic jsonArray = new Newtonsoft.Json.Linq.JArray();
            foreach (var row in lst)
            {
                // Each property assigned through the dynamic JObject becomes a JSON key, so keys
                // that are never assigned do not appear in that object.
                dynamic jsonObj = new Newtonsoft.Json.Linq.JObject();

                // Station details are reached in three steps: visit, then location, then
                // station-location link, then station; the first step that finds no record stops
                // the chain.
                var visit_record = db.EMR_VisitViews.Where(c => c.Active == true && c.VisitID == row.VisitiID).FirstOrDefault();

                // When the visit or the station-location link is missing, no station keys are
                // written at all; only a missing station gets empty strings.
                if (visit_record != null)
                {
                    var location_id = visit_record.LocationID;

                    var station_location_record = db.EMR_StationLocationViews.Where(c => c.Active == true && c.LocationID == location_id).FirstOrDefault();

                    if (station_location_record != null)
                    {
                        var station_id = station_location_record.StationID;

                        var station = db.EMR_StationViews.Where(c => c.Active == true && c.StationID == station_id).FirstOrDefault();

                        if (station != null)
                        {
                            jsonObj.StationAddress = station.Address;
                            jsonObj.TownshipName = station.TownshipName;
                            jsonObj.StationName = station.StationName;
                        }
                        else
                        {
                            jsonObj.StationAddress = "";
                            jsonObj.TownshipName = "";
                            jsonObj.Station = "";
                        }
                    }

                }


                // These defaults are sent whenever no earlier letter is found or the check stage
                // is neither "second" nor "third".
                var prevId = "-";
                var prev_letterId = " ";

                //MCL
                if (row.ChkHSA1 == "second" || row.ChkHSA1 == "third")
                {
                    // Finds the most recent active letter for the same patient, letter type,
                    // speciality and location whose FromDate falls on a strictly earlier calendar
                    // day than this row's.
                    var prev_record = db.EMR_PatientLetterViews.OrderByDescending(c => c.FromDate).Where(c => c.LetterTypeID == row.LetterTypeID && c.Active == true && c.PatientID == row.PatientID && c.SpecialityID == row.SpecialityID && c.FromDate.Value.Date < row.FromDate.Value.Date && c.LocationID == row.LocationID).FirstOrDefault();
                    if (prev_record != null)
                    {
                        prevId = prev_record.LetterNo;
                        prev_letterId = prev_record.LetterID;
                    }
                }

                var year = DateTime.Now.Year;
                jsonObj.LetterID = row.LetterID;
                jsonObj.LetterNo = row.LetterNo;
                jsonObj.VisitiID = row.VisitiID;
                jsonObj.VisitNo = row.VisitNo;
                jsonObj.LetterTypeID = row.LetterTypeID;
                jsonObj.LetterTypeName = row.LetterTypeName;
                jsonObj.PrevLetterNo = prevId;
                jsonObj.PrevLetterID = prev_letterId;
                jsonObj.Title = row.Title;
                jsonObj.Body = row.Body;
                jsonObj.ApprovedByCode = row.ApprovedByCode;
                jsonObj.ApprovedByName = row.ApprovedByName;
                // Convert.ToDateTime on a null value gives DateTime.MinValue, so a missing date is
                // formatted as that value rather than left empty.
                var ApprovedOn = Convert.ToDateTime(row.ApprovedOn);
                jsonObj.ApprovedOn = ApprovedOn.ToString("dd/MM/yyyy");
                var LetterOn = Convert.ToDateTime(row.LetterOn);
                jsonObj.LetterOn = LetterOn.ToString("dd/MM/yyyy");
                // TimeOfDay.ToString() gives a 24-hour "hh:mm:ss" string, so 14:05:30 becomes "14
                // : 05". The AM/PM marker below comes separately from the "tt" format of the
                // current culture.
                var time = LetterOn.TimeOfDay.ToString();
                var myTime = time.Split(':')[0];
                var myTime1 = time.Split(':')[1];
                jsonObj.LetterOnTime = myTime + " : " + myTime1;
                var ampm = LetterOn.ToString("tt");
                jsonObj.LetterOnAmPm = ampm;
                jsonObj.ApprovalRemark = row.ApprovalRemark;
                jsonObj.PatientNo = row.PatientNo;
                jsonObj.PerSSINo = row.PerSSINo;
                jsonObj.PatientName = row.PatientName;
                jsonObj.EmployerCode = row.EmployerCodeNo;
                jsonObj.PatientGender = row.Gender;
                jsonObj.SpecialityCodeNo = row.SpecialityCodeNo;
                jsonObj.SpecialityTitleMM = row.SpecialityTitleMM;
                jsonObj.DoctorName = row.DoctorName;
                jsonObj.HelperName = row.HelperName;
                jsonObj.IsNeedHelper = row.IsNeedHelper;
                jsonObj.HelperID = row.HelperID;
                jsonObj.Status = row.Status;
                jsonObj.ApprovedByNRC = row.ApprovedByNRC;
                jsonObj.ApprovedByAddress = row.ApprovedByAddress;
                jsonObj.Status = row.Status;
                jsonObj.CreatedByCode = row.CreatedByCode;
                jsonObj.Gender = row.Gender;
                jsonObj.CauseOfDeath = row.CauseOfDeath;
                jsonObj.NextOfKin = row.NextOfKin;
                jsonObj.Relationship = row.Relationship;
                // A null part adds nothing to the string, but its ", " separator stays.
                jsonObj.PatientAddress = row.AddressNo + ", " + row.Lane + ", " + row.Road + ", " + row.Area;
                // Subtracts the birth year from the current year, ignoring month and day, so
                // someone born in 1990 shows the same age all through a given year.
                jsonObj.PatientAge = Convert.ToDecimal(year) - Convert.ToDecimal(row.DOB_YYYY);
                jsonObj.FatherName = row.FatherName;
                //Title Back
                jsonObj.Establishment = row.Establishment;
                jsonObj.EmployerCodeNo = row.EmployerCodeNo;
                jsonObj.ReferralStationName = row.ReferralStationName;
                jsonObj.isEdited = row.isEdited;
                //MCL 
                var _FromDate = Convert.ToDateTime(row.FromDate);
                jsonObj.FromDate = _FromDate.ToString("dd/MM/yyyy");
                var _ToDate = Convert.ToDateTime(row.ToDate);
                jsonObj.ToDate = _ToDate.ToString("dd/MM/yyyy");
                // The day count includes both ends. From the 1st to the 10th is 10 days, which
                // gives 1 week here and 3 leftover days below.
                var _Day = (_ToDate.Date - _FromDate.Date).Days + 1;
                var _Week = _Day / 7;
                jsonObj.Duration_Week = _Week;
                var _Day1 = ((_ToDate.Date - _FromDate.Date).Days + 1) % 7;
                jsonObj.Duration_Day = _Day1;
                jsonObj.ChkHSA1 = row.ChkHSA1;
                jsonObj.HSA1Type = row.HSA1Type;
                var _CheckDate = Convert.ToDateTime(row.CheckDate);
                jsonObj.CheckDate = _CheckDate.ToString("dd/MM/yyyy");

                var ReturnToWorkDate = Convert.ToDateTime(row.ReturnToWorkDate);
                jsonObj.ReturnToWorkDate = ReturnToWorkDate.ToString("dd/MM/yyyy");

                //Expected
                var _ExpectedBirthDate = Convert.ToDateTime(row.ExpectedBirthDate);
                jsonObj.ExpectedBirthDate = _ExpectedBirthDate.ToString("dd/MM/yyyy");
                //BeforeBirth
                var _BeforeBirthDurationFromDate = Convert.ToDateTime(row.BeforeBirthFromDate);
                jsonObj.BeforeBirthFromDate = _BeforeBirthDurationFromDate.ToString("dd/MM/yyyy");
                var _BeforeBirthDurationToDate = Convert.ToDateTime(row.BeforeBirthToDate);
                jsonObj.BeforeBirthToDate = _BeforeBirthDurationToDate.ToString("dd/MM/yyyy");
                var _BeforeBirthDay = (_BeforeBirthDurationToDate.Date - _BeforeBirthDurationFromDate.Date).Days + 1;
                var _BeforeBirthWeek = _BeforeBirthDay / 7;
                jsonObj.BeforeBDuration_Week = _BeforeBirthWeek;
                var _BeforeBirthDay1 = ((_BeforeBirthDurationToDate.Date - _BeforeBirthDurationFromDate.Date).Days + 1) % 7;
                jsonObj.NoOfBaby = row.NoOfBaby;
                var _ActualBirthDate = Convert.ToDateTime(row.ActualBirthDate);
                // Only this date and the after-birth dates check for null and send "" instead of a
                // formatted default.
                jsonObj.ActualBirthDate = row.ActualBirthDate == null ? "" : _ActualBirthDate.ToString("dd/MM/yyyy");
                //AfterBirth
                var _AfterBirthDurationFromDate = Convert.ToDateTime(row.AfterBirthFromDate);
                jsonObj.AfterBirthFromDate = row.AfterBirthFromDate == null ? "" : _AfterBirthDurationFromDate.ToString("dd/MM/yyyy");

                var _AfterBirthDurationToDate = Convert.ToDateTime(row.AfterBirthToDate);
                jsonObj.AfterBirthToDate = row.AfterBirthToDate == null ? "" : _AfterBirthDurationToDate.ToString("dd/MM/yyyy");

                // When the after-birth dates are null, both convert to the same default, so the
                // week count comes out 0.
                var _AfterBirthday = (_AfterBirthDurationToDate.Date - _AfterBirthDurationFromDate.Date).Days + 1;
                var _AfterBirthWeek = _AfterBirthday / 7;
                jsonObj.AfterBduration_Week = _AfterBirthWeek;

                // A null from-date forces "0". Otherwise the leftover days are formatted as a
                // whole-number string; from the 1st to the 9th is 9 days, which gives "2".
                string _AfterBirthday1 = row.AfterBirthFromDate == null ? "0" : Convert.ToDouble(((_AfterBirthDurationToDate.Date - _AfterBirthDurationFromDate.Date).Days + 1) % 7).ToString("0");
                jsonObj.AfterBduration_Day = _AfterBirthday1;
                // For this HSA2Type value, the previous-letter number comes from any active letter
                // on the same visit with the other HSA2Type value. FirstOrDefault applies no
                // ordering, so with several matches the one returned is not fixed.
                if (row.HSA2Type == "ကိုယ်ဝန်လျှောမှု")
                {
                    var _match = db.EMR_PatientLetterViews.Where(c => (c.Active == true) && (c.HSA2Type == "မီးဖွားမှု") && (c.VisitiID == row.VisitiID)).FirstOrDefault();
                    jsonObj.AfterBirthPrevLetterNo = _match != null ? _match.LetterNo : "-";
                }
                else
                {
                    // Otherwise the letter cites its own number when its HSA2BirthType matches,
                    // and "-" when it does not.
                    jsonObj.AfterBirthPrevLetterNo = row.HSA2BirthType == "မီးဖွားပြီး" ? row.LetterNo : "-";
                }

                var AdoptedDate = Convert.ToDateTime(row.AdoptedDate);
                jsonObj.AdoptedDate = AdoptedDate.ToString("dd/MM/yyyy");
                jsonObj.ChildAgeMonth = row.ChildAgeMonth;
                jsonObj.ChildAgeDay = row.ChildAgeDay;

                var _AdoptedFromDate = Convert.ToDateTime(row.AdoptedFromDate);
                jsonObj.AdoptedFromDate = _AdoptedFromDate.ToString("dd/MM/yyyy");

                var _AdoptedToDate = Convert.ToDateTime(row.AdoptedToDate);
                jsonObj.AdoptedToDate = _AdoptedToDate.ToString("dd/MM/yyyy");
                // Uses the same inclusive count as the other periods. For example, 15 days gives 2
                // weeks and 1 day.
                var _AdoptDay = (_AdoptedToDate.Date - _AdoptedFromDate.Date).Days + 1;
                var _AdoptWeek = _AdoptDay / 7;
                jsonObj.AdoptDuration_Week = _AdoptWeek;
                var _AdoptDay1 = ((_AdoptedToDate.Date - _AdoptedFromDate.Date).Days + 1) % 7;
                jsonObj.AdoptDuration_Day = _AdoptDay1;
                var _WifeExpBirthDate = Convert.ToDateTime(row.WifeExpBirthDate);
                jsonObj.WifeExpBirthDate = _WifeExpBirthDate.ToString("dd/MM/yyyy");
                var _WifeBirthDate = Convert.ToDateTime(row.WifeBirthDate);
                jsonObj.WifeBirthDate = _WifeBirthDate.ToString("dd/MM/yyyy");
                jsonObj.WifeNoOfBaby = row.WifeNoOfBaby;
                var _PaternityFromDate = Convert.ToDateTime(row.PaternityFromDate);
                jsonObj.PaternityFromDate = _PaternityFromDate.ToString("dd/MM/yyyy");
                var _PaternityToDate = Convert.ToDateTime(row.PaternityToDate);
                jsonObj.PaternityToDate = _PaternityToDate.ToString("dd/MM/yyyy");
                var _PaternityDay = (_PaternityToDate.Date - _PaternityFromDate.Date).Days + 1;
                var _PaternityWeek = _PaternityDay / 7;
                jsonObj.Paternityduration_Week = _PaternityWeek;
                // TotalDays is a double, so this remainder is a floating-point number in the JSON,
                // such as 3.0, unlike the integer remainders of the other periods.
                var _PaternityDay1 = ((_PaternityToDate.Date - _PaternityFromDate.Date).TotalDays + 1) % 7;
                jsonObj.Paternityduration_Day = _PaternityDay1;
                //Percentage
                jsonObj.ClinicPercentage = row.ClinicDisablementPercentage;
                jsonObj.SecondCheckHASTime = row.SecondCheckHASTime;
                var _ClinicConfirmDate = Convert.ToDateTime(row.ClinicConfirmDate);
                jsonObj.ClinicConfirmDate = _ClinicConfirmDate.ToString("dd/MM/yyyy");
                jsonObj.HOPercentage = row.HODisablementPercentage;
                var _HOConfirmDate = Convert.ToDateTime(row.HOConfirmDate);
                jsonObj.HOConfirmDate = _HOConfirmDate.ToString("dd/MM/yyyy");
                // The object is added only after every field is set, so each array element is
                // complete.
                jsonArray.Add(jsonObj);
            }

            // JArray.ToString() writes indented JSON by default.
            string output = jsonArray.ToString();


            return output;
        }
    }
}
