/*
 * Turns a licence expiry date into readable countdown or overdue text, and tests whether that date
 * falls within six months of today. Separately, it searches active doctors across every active
 * station linked to a user and returns them as a JSON array string. The search builds one JObject
 * per matching station-doctor row, then drops repeats by DoctorID so a doctor assigned to several
 * stations appears once. All date logic measures against DateTime.Today, so results depend on the
 * local date.
 */
using Newtonsoft.Json.Linq;
using BRARETRO.Modules.EMR.LINQs;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Remoting.Contexts;
using System.Web.UI;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_MstDoctor
    {
        private static string CalculateTimeLeft(DateTime licenseExpireDate)
        {
            DateTime today = DateTime.Today;

            // Whole days only, so any time-of-day part of the expiry date is truncated toward zero
            // by TimeSpan.Days.
            int daysTotal = (licenseExpireDate - today).Days;

            if (daysTotal == 0)
            {
                return "Expired (0 day left)";
            }
            else if (daysTotal < 0)
            {
                int expiredDays = Math.Abs(daysTotal);
                // Overdue periods use fixed 30-day months: 45 days overdue gives 1 month and 15
                // days, shown as "Expired ( 1 month, 15 days )".
                int expiredMonths = expiredDays / 30;
                int expiredRemainingDays = expiredDays % 30;

                if (expiredDays == 1)
                {
                    return $"Expired (1 day expired)";
                }
                else if (expiredDays <= 30)
                {
                    return $"Expired ( {expiredDays} day{(expiredDays > 1 ? "s" : "")} )";
                }
                else
                {
                    return $"Expired ( {expiredMonths} month{(expiredMonths > 1 ? "s" : "")}, {expiredRemainingDays} day{(expiredRemainingDays > 1 ? "s" : "")} )";
                }
            }
            else
            {
                // Calendar months for future dates: with today on 20 March and expiry on 10 May,
                // months is 2 and days is -10 before the borrow below.
                int totalMonths = (licenseExpireDate.Year - today.Year) * 12 + licenseExpireDate.Month - today.Month;
                int totalDays = licenseExpireDate.Day - today.Day;

                if (totalDays < 0)
                {
                    totalMonths -= 1;
                    // Borrowing a month adds the length of today's month, so the example becomes 1
                    // month and 21 days (March has 31), giving "1 month, 21 days left".
                    totalDays += DateTime.DaysInMonth(today.Year, today.Month);
                }

                // After the borrow, days is never negative, so this branch fires only when the
                // expiry falls on the same day-of-month exactly six months ahead.
                if (totalMonths == 6 && totalDays <= 0)
                {
                    return "6 months left";
                }
                else if (totalMonths > 0)
                {
                    return $"{totalMonths} month{(totalMonths > 1 ? "s" : "")}, {totalDays} day{(totalDays > 1 ? "s" : "")} left";
                }
                else
                {
                    return $"{totalDays} day{(totalDays > 1 ? "s" : "")} left";
                }
            }
        }

        private static bool IsWithinSixMonths(DateTime licenseExpireDate)
        {
            DateTime today = DateTime.Today;

            // No lower bound is applied, so dates already in the past also return true.
            DateTime cutoffDate = today.AddMonths(6);

            return licenseExpireDate <= cutoffDate;
        }

        #region Search
        public static string SearchAllDoctorDataJSON(string RequestID, string searchText)
        { 
            LINQ_EMRDataContext dt = new LINQ_EMRDataContext();

            // Only stations where this user's assignment is active are searched; no rows yields an
            // empty array "[]".
            List<EMR_StationUser> ListStationUser = dt.EMR_StationUsers.Where(c => c.Active == true && c.UserID == RequestID).ToList();
            dynamic DoctorList = new Newtonsoft.Json.Linq.JArray();

            foreach (EMR_StationUser station in ListStationUser)
            {
                // An empty search text matches every active doctor at the station; otherwise any
                // one of the listed fields containing the text is enough.
                var DoctorList2 = dt.EMR_StationDoctorViews.Where(c => c.Active == true && c.StationID == station.StationID && (searchText == "" || (searchText != "" && (c.DoctorName.Contains(searchText) || c.DoctorNameEnglish.Contains(searchText) || c.DoctorNo.Contains(searchText) ||
                                     c.ContactInfo.Contains(searchText) || c.Email.Contains(searchText) || c.EmergencyContact.Contains(searchText) || c.Title.Contains(searchText))))).ToList();
                foreach (var item in DoctorList2)
                {
                    dynamic DataRow = new JObject();
                    DataRow.DoctorID = item.DoctorID;
                    DataRow.DoctorName = item.DoctorName;
                    DataRow.DoctorNo = item.DoctorNo;
                    DataRow.DoctorNameEnglish = item.DoctorNameEnglish;
                    DataRow.ContactInfo = item.ContactInfo;
                    DataRow.Email = item.Email;
                    DataRow.Title = item.Title;
                    DataRow.CreatedByCode = item.CreatedByCode;
                    DataRow.Type = item.Type;

                    DoctorList.Add(DataRow);
                }
            }
  
            // Results are merged across stations before this step, so the same doctor can appear
            // once per shared station.
            dynamic distinctedDoctors = RemoveDuplicatesById(DoctorList);

            string JSONstring = distinctedDoctors.ToString();
            return JSONstring;

        }


        private static JArray RemoveDuplicatesById(JArray jsonArray)
        {
            // Use a HashSet to store unique IDs
            HashSet<string> uniqueIds = new HashSet<string>();

            // Create a new JArray to hold the filtered array
            JArray result = new JArray();

            // Iterate over each item in the JArray
            foreach (JToken item in jsonArray)
            {
                // Get the "DoctorID" value of the current item
                string id = item["DoctorID"].Value<string>();

                // If the ID is not already in the HashSet, add the item to the result array
                if (uniqueIds.Add(id))
                {
                    // The first occurrence wins and the original order is kept, so the output
                    // follows station order, then query order.
                    result.Add(item);
                }
            }

            return result;
        }
        #endregion
    }
}
