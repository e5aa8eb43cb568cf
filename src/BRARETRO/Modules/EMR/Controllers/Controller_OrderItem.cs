/*
 * Builds a JSON list of active, referred-out order items that have no invoice created on refer,
 * for every active station the requesting user belongs to, filtered by start date. Each station's
 * matching items are read from the billing database, newest order number first. For each item, the
 * visit's location in the EMR database names the referring station. The rows are appended as JSON
 * objects and the array is returned as a string.
 */
using System;
using System.Linq;
using BRARETRO.Modules.EMR.LINQs;
using String = System.String;
using RestSharp;

using System.Data.Linq.SqlClient;
using System.Globalization;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_OrderItem
    {
        public static String GetAllOrderItemJSONByAccess(String RequestID, String from_date, String to_date, String search_date, String search_period)
        {
            LINQs.LINQ_BillingDataContext DB = new LINQs.LINQ_BillingDataContext();
            LINQs.LINQ_EMRDataContext DBE = new LINQs.LINQ_EMRDataContext();
            CultureInfo enUS = new CultureInfo("en-US");

            DateTime from_date_search = DateTime.Today;
            // When the text is not in exact yyyy-MM-dd form, TryParseExact sets the out value to
            // DateTime.MinValue, so the Today default does not survive a failed parse.
            DateTime.TryParseExact(from_date, "yyyy-MM-dd", enUS, DateTimeStyles.None, out from_date_search);

            DateTime to_date_search = DateTime.Today;
            DateTime.TryParseExact(to_date, "yyyy-MM-dd", enUS, DateTimeStyles.None, out to_date_search);

            // Stations come from the EMR database, and each one triggers a separate billing query
            // below.
            var StationUser = DBE.EMR_StationUsers.Where(c => c.Active == true && c.UserID == RequestID).ToList();

            dynamic json = new Newtonsoft.Json.Linq.JArray();

            foreach (var station in StationUser)
            {
                // With search_period "true", StartOn's date must fall in the inclusive range
                // from_date..to_date. With "false", it must equal from_date, and to_date is
                // ignored. Any other value matches no rows.
                var q = DB.EMR_OrderItemViews.Where(c => c.Active == true

                && (search_period == "true" &&

                c.StartOn.Value.Date >= from_date_search.Date && c.StartOn.Value.Date <= to_date_search.Date ||

                search_period == "false" && c.StartOn.Value.Date == from_date_search.Date) &&

                c.ReFerClinicID == station.StationID && c.isReferOutside == true

                && c.isCreateInvoiceOnRefer == false).OrderByDescending(c => c.OrderNo).ToList();

                foreach (var row in q)
                {
                    dynamic jmeta = new Newtonsoft.Json.Linq.JObject();

                    string ReFerFromStationName = "";

                    // One visit query per row, plus one location query when a visit is found. If
                    // either is missing, ReFerFromStationName stays an empty string.
                    EMR_VisitForAllDataView VisitNo = DBE.EMR_VisitForAllDataViews.Where
                    (c => c.Active == true && c.VisitNo == row.VisitNo).FirstOrDefault();

                    if (VisitNo != null)
                    {
                        EMR_StationLocationView ReferFromLocation = DBE.EMR_StationLocationViews.Where
                        (c => c.Active == true && c.LocationID == VisitNo.LocationID).FirstOrDefault();

                        if (ReferFromLocation != null)
                        {
                            ReFerFromStationName = ReferFromLocation.StationName;
                        }
                    }

                    jmeta.OrderID = row.OrderID;
                    jmeta.OrderItemID = row.OrderItemID;
                    jmeta.PatientID = row.PatientID;
                    jmeta.PatientName = row.PatientName;
                    jmeta.PatientNo = row.PatientNo;
                    jmeta.FirstName = row.FirstName;
                    jmeta.PerSSINo = row.PerSSINo;
                    jmeta.OrderNo = row.OrderNo;
                    jmeta.StartOn = row.StartOn;
                    // The view's StationName is emitted as the referred-to station. The referring
                    // station comes from the visit lookup above.
                    jmeta.ReferToStationName = row.StationName;
                    jmeta.ReferFromStationName = ReFerFromStationName;
                    jmeta.ReferenceType = row.ReferenceType;
                    jmeta.isCreateInvoiceOnRefer = row.isCreateInvoiceOnRefer;
                    jmeta.isReferOutside = row.isReferOutside;
                    jmeta.ReFerClinicID = row.ReFerClinicID;
                    jmeta.ReferenceID = row.ReferenceID;
                    jmeta.VisitNo = row.VisitNo;
                    jmeta.ItemName = row.ItemName;
                    jmeta.UomLabel = row.UomLabel;
                    jmeta.Qty = row.Qty;

                    json.Add(jmeta);
                }

            }
            
            // With no active stations or no matching items, the result is an empty JSON array.
            string strJSON = json.ToString();
            return strJSON;
        }        
    }
}
