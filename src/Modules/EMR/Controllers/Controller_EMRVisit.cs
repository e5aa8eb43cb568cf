/*
 * Turns rows of daily visit counts from stored procedures on LINQ_EMRDataContext into a JSON array
 * of {day, val} objects, one per day of month. Both methods check read access for RequestID, parse
 * an optional yyyy-MM-dd range that defaults to today, call a procedure and fold its rows into a
 * visit_list_count list keyed by day before serializing it. GetVisitDailyDataJSON chooses between
 * an all-status and a per-status procedure. GetVisitDailyDataJSONByStation always uses the
 * station-detail procedure and adds a Clinic_id filter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using BRARETRO.Modules.EMR.LINQs;
using BRARETRO.Controllers;
using System.Globalization;
using System.Data.Linq;
namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMRVisit
    {
        /// <summary>
        /// Returns daily visit totals for the range, unfiltered when visit_status is "All" and
        /// filtered by that status otherwise.
        /// </summary>
        public static string GetVisitDailyDataJSON(string startdate,string enddate,string visit_status,string RequestID)
        {
            LINQ_EMRDataContext context = new LINQ_EMRDataContext();
            // The access check runs before any date is parsed, so a caller without read rights
            // gets "No Access." even when the dates are malformed. The data context is created
            // first but is not queried until later.
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) throw new Exception("No Access.");
            DateTime start_date = DateTime.Today;
            DateTime end_date = DateTime.Today;
            CultureInfo enUS = new CultureInfo("en-US");
            // A null or empty value leaves the bound at today, so with both blank the query covers
            // only today. A non-empty value must match yyyy-MM-dd exactly, or ParseExact throws
            // FormatException; for example, a one-digit month fails.
            if (startdate != "" && startdate != null)
            {             
                start_date = DateTime.ParseExact(startdate, "yyyy-MM-dd", enUS);

            }
            if (enddate != "" && enddate != null)
            {
                end_date = DateTime.ParseExact(enddate, "yyyy-MM-dd", enUS);

            }

            JArray alldata = new JArray();
            // The comparison is exact and case-sensitive, so "all" goes to the status-filtered
            // procedure as a status value.
            if (visit_status == "All")
            {
                List<Daily_Patient_VisitResult> result = context.Daily_Patient_Visit(start_date, end_date).ToList();
                List<visit_list_count> Final_data = new List<visit_list_count>();

                foreach (Daily_Patient_VisitResult row in result)
                {

                    // Rows merge on day of month only: the "dd" text is parsed to Int16, so the
                    // 5th of two different months both land on day 5. VisitOn must have a value,
                    // otherwise .Value throws InvalidOperationException.
                    visit_list_count output = Final_data.Where(c => c.day == Convert.ToInt16(row.VisitOn.Value.ToString("dd"))).FirstOrDefault();
                    if (output == null)
                    {
                        visit_list_count udp = new visit_list_count();
                        udp.day = Convert.ToInt16(row.VisitOn.Value.ToString("dd"));

                        udp.count = row.VisitCount.ToString();
                        Final_data.Add(udp);

                    }
                    else
                    {
                        // The running total is kept as a string and re-parsed on each merge; an
                        // existing "3" plus a row count of 2 gives "5". A sum above 32767
                        // overflows Int16 and throws OverflowException.
                        output.count = (Convert.ToInt16(row.VisitCount) + Convert.ToInt16(output.count)).ToString();

                    }
                }

                // Days come out in the order they first appear in the procedure result, with no
                // sorting. An empty result yields "[]".
                foreach (visit_list_count data in Final_data)
                {

                    dynamic visit = new JObject();
                    visit.day = Convert.ToInt16(data.day);
                    visit.val = Convert.ToInt16(data.count);

                    alldata.Add(visit);

                }

            }
            else
            {
                // This branch uses the same per-day folding as the All branch, applied to rows the
                // procedure has filtered by visit_status.
                List<Daily_Patient_Visit_By_StatusResult> result = context.Daily_Patient_Visit_By_Status(start_date, end_date, visit_status).ToList();
                List<visit_list_count> Final_data = new List<visit_list_count>();
                foreach (Daily_Patient_Visit_By_StatusResult row in result)
                {

                    visit_list_count output = Final_data.Where(c => c.day == Convert.ToInt16(row.VisitOn.Value.ToString("dd"))).FirstOrDefault();
                    if (output == null)
                    {
                        visit_list_count udp = new visit_list_count();
                        udp.day = Convert.ToInt16(row.VisitOn.Value.ToString("dd"));

                        udp.count = row.VisitCount.ToString();
                        Final_data.Add(udp);

                    }
                    else
                    {
                        output.count = (Convert.ToInt16(row.VisitCount) + Convert.ToInt16(output.count)).ToString();

                    }
                }

                foreach (visit_list_count data in Final_data)
                {

                    dynamic visit = new JObject();
                    visit.day = Convert.ToInt16(data.day);
                    visit.val = Convert.ToInt16(data.count);

                    alldata.Add(visit);

                }

            }

                return alldata.ToString();
        }
          //GetVisitDailyDataJSONByStation
        public static string GetVisitDailyDataJSONByStation(string startdate, string enddate, string visit_status,string Clinic_id,string RequestID)
        {
            // The flow matches GetVisitDailyDataJSON but is limited to Clinic_id. Both branches
            // below make the identical procedure call, so "All" reaches the procedure as an
            // ordinary status argument.
            LINQ_EMRDataContext context = new LINQ_EMRDataContext();
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) throw new Exception("No Access.");
            DateTime start_date = DateTime.Today;
            DateTime end_date = DateTime.Today;
            CultureInfo enUS = new CultureInfo("en-US");
            if (startdate != "" && startdate != null)
            {
                start_date = DateTime.ParseExact(startdate, "yyyy-MM-dd", enUS);

            }
            if (enddate != "" && enddate != null)
            {
                end_date = DateTime.ParseExact(enddate, "yyyy-MM-dd", enUS);

            }

            JArray alldata = new JArray();
            if (visit_status == "All")
            {
                List<Daily_Patient_Visit_By_StationDetailResult> result = context.Daily_Patient_Visit_By_StationDetail(start_date, end_date, visit_status,Clinic_id).ToList();
                List<visit_list_count> Final_data = new List<visit_list_count>();

                foreach (Daily_Patient_Visit_By_StationDetailResult row in result)
                {

                    // Rows are keyed on day of month alone, as in the other method, and a null
                    // VisitOn throws here.
                    visit_list_count output = Final_data.Where(c => c.day == Convert.ToInt16(row.VisitOn.Value.ToString("dd"))).FirstOrDefault();
                    if (output == null)
                    {
                        visit_list_count udp = new visit_list_count();
                        udp.day = Convert.ToInt16(row.VisitOn.Value.ToString("dd"));

                        udp.count = row.VisitCount.ToString();
                        Final_data.Add(udp);

                    }
                    else
                    {
                        // The total is summed as Int16 and stored back as text, so a day total
                        // above 32767 throws OverflowException.
                        output.count = (Convert.ToInt16(row.VisitCount) + Convert.ToInt16(output.count)).ToString();

                    }
                }

                foreach (visit_list_count data in Final_data)
                {

                    dynamic visit = new JObject();
                    visit.day = Convert.ToInt16(data.day);
                    visit.val = Convert.ToInt16(data.count);

                    alldata.Add(visit);

                }

            }
            else
            {
                List<Daily_Patient_Visit_By_StationDetailResult> result = context.Daily_Patient_Visit_By_StationDetail(start_date, end_date, visit_status,Clinic_id).ToList();
                List<visit_list_count> Final_data = new List<visit_list_count>();
                foreach (Daily_Patient_Visit_By_StationDetailResult row in result)
                {

                    visit_list_count output = Final_data.Where(c => c.day == Convert.ToInt16(row.VisitOn.Value.ToString("dd"))).FirstOrDefault();
                    if (output == null)
                    {
                        visit_list_count udp = new visit_list_count();
                        udp.day = Convert.ToInt16(row.VisitOn.Value.ToString("dd"));

                        udp.count = row.VisitCount.ToString();
                        Final_data.Add(udp);

                    }
                    else
                    {
                        output.count = (Convert.ToInt16(row.VisitCount) + Convert.ToInt16(output.count)).ToString();

                    }
                }

                foreach (visit_list_count data in Final_data)
                {

                    dynamic visit = new JObject();
                    visit.day = Convert.ToInt16(data.day);
                    visit.val = Convert.ToInt16(data.count);

                    alldata.Add(visit);

                }

            }

            // The method returns a JSON array such as [{"day":5,"val":5}], or "[]" when the
            // procedure returns no rows.
            return alldata.ToString();
        }

    } 
    //End Class Definition

}
