/*
 * Two static report methods that each return a JSON array as a string. Each one first runs a
 * read-access check for the RequestID, then parses optional yyyy-MM-dd start and end dates, using
 * today's date when a value is missing. GetVisitOrderItem turns invoice item rows for a clinic and
 * item type into objects holding name, cost and quantity. GetAllVisitDailyJSONByStation lists
 * active stations, runs one visit-count query per station, and puts the counts into fixed
 * visit-type fields.
 */
using RestSharp;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Web;
using BRARETRO.Modules.EMR.LINQs;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMRVisit
    {
        public static string GetVisitOrderItem(string startdate, string enddate, string visit_status, string Clinic_id, string ItemType, string RequestID)
        {
            var db = new LINQ_EMRDataContext();
            // The access check runs before any date parsing or querying, so a denied request
            // throws "No Access." and does no database work.
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID,"read")) throw new Exception("No Access.");
            // Both dates default to today, so empty or null inputs give a report covering only the
            // current day.
            DateTime start = DateTime.Today;
            DateTime end = DateTime.Today;

            // Fixing the culture keeps parsing the same on any server. ParseExact throws
            // FormatException on input that does not match yyyy-MM-dd exactly, such as a value
            // that includes a time.
            var culture = new CultureInfo("en-US");
            if (startdate != "" && startdate != null)
            {
                start = DateTime.ParseExact(startdate, "yyyy-MM-dd", culture);
            }
            if (enddate != "" && enddate != null)
            {
                end = DateTime.ParseExact(enddate, "yyyy-MM-dd", culture);
            }
            dynamic VisitItem = new Newtonsoft.Json.Linq.JArray();
            List<Daily_InvoiceItem_By_StationDetailResult> InvoiceItem = db.Daily_InvoiceItem_By_StationDetail(start, end, visit_status, Clinic_id, ItemType).ToList();

            foreach (Daily_InvoiceItem_By_StationDetailResult item in InvoiceItem)
            {
                dynamic JOItem = new Newtonsoft.Json.Linq.JObject();
                JOItem.ItemName = item.ItemName;
                // TotalCost is written to JSON as a string, while TotalQty keeps its original
                // type.
                JOItem.TotalCost = item.TotalCost.ToString();
                JOItem.TotalQty = item.TotalQty;
                VisitItem.Add(JOItem);
            }
            return VisitItem.ToString();
        }

        public static string GetAllVisitDailyJSONByStation(string startdate, string enddate, string visit_status, string RequestID)
        {
            var db = new LINQ_EMRDataContext();
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) throw new Exception("No Access.");
            DateTime start = DateTime.Today;
            DateTime end = DateTime.Today;

            var culture = new CultureInfo("en-US");
            if (startdate != "" && startdate != null)
            {
                start = DateTime.ParseExact(startdate, "yyyy-MM-dd", culture);
            }
            if (enddate != "" && enddate != null)
            {
                end = DateTime.ParseExact(enddate, "yyyy-MM-dd", culture);
            }

            // A visit_status of "All" turns off the clinic-type filter. Any other value must equal
            // ClinicType exactly.
            List<EMR_StationView> Stations = db.EMR_StationViews.Where(c => c.Active == true && (visit_status == "All" || c.ClinicType == visit_status)).ToList();
            dynamic VisitInfo = new Newtonsoft.Json.Linq.JArray();
            List<Daily_Patient_VisitByStationResult> VisitsByStation;

            foreach (EMR_StationView FilteredStation in Stations)
            {
                // This issues one query per station, so the number of queries grows with the
                // number of stations.
                VisitsByStation = db.Daily_Patient_VisitByStation(start, end, FilteredStation.StationID).ToList();
                dynamic OneStation = new Newtonsoft.Json.Linq.JObject();
                OneStation.StationID = FilteredStation.StationID;
                OneStation.StationName = FilteredStation.StationName;
                OneStation.TownshipName = FilteredStation.TownshipName;
                OneStation.CountryName = FilteredStation.CountryName;
                // The counts start at zero, so a visit type with no row still shows up as 0.
                OneStation.New = 0;
                OneStation.Old = 0;
                OneStation.Leave = 0;
                OneStation.FollowUp = 0;

                foreach (Daily_Patient_VisitByStationResult item in VisitsByStation)
                {
                    // Any VisitType other than FollowUp, New or Old, including null, goes into
                    // Leave. If two rows share a bucket, the later row overwrites the earlier one.
                    if (item.VisitType == "FollowUp")
                    {
                        OneStation.FollowUp = item.VisitCount;
                    }
                    else if (item.VisitType == "New")
                    {
                        OneStation.New = item.VisitCount;
                    }
                    else if (item.VisitType == "Old")
                    {
                        OneStation.Old = item.VisitCount;
                    }
                    else
                    {
                        OneStation.Leave = item.VisitCount;
                    }
                }
                // VisitID takes the station name, not StationID.
                OneStation.VisitID = FilteredStation.StationName;
                VisitInfo.Add(OneStation);
            }
            // JToken.ToString() outputs indented JSON.
            return VisitInfo.ToString();
        }
    }
}
