/*
 * Reports stock request balances over a date range, filtered by item, station, location and
 * location group, by relaying each call to a static method of Controller_INVStockRequestBalance.
 * The summary and detail methods accept the same seven parameters. A third method checks one
 * item's remaining balance at a station. No state is shared between calls, and every result is the
 * controller's string.
 */
using System;
using System.Data.Linq;
using System.Linq;
using System.Web.Services;
using System.Web.Script.Serialization;
using BRARETRO.Modules.EMR.Controllers;
using BRARETRO.Modules.EMR.LINQs;

namespace BRARETRO.Modules.EMR.WebServices
{
    /// <summary>
    /// Summary description for WebService_INVStockRequestBalance
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    // To allow this Web Service to be called from script, using ASP.NET AJAX, uncomment the following line. 
    [System.Web.Script.Services.ScriptService]
    public class WebService_INVStockRequestBalance : System.Web.Services.WebService
    {
        /// <summary>
        /// Dates and filter ids are strings and are not parsed here; they reach the controller in
        /// declared order.
        /// </summary>
        [WebMethod]
        public String GetStockRequestBalanceSummary(String from_date, String to_date, String selected_item_id, String selected_station_id,
            String selected_location_id, String locationgroup, String RequestID)
        {

            return Controller_INVStockRequestBalance.GetStockRequestBalanceSummary(from_date, to_date, selected_item_id, selected_station_id, 
                selected_location_id, locationgroup, RequestID);
                
        }

        /// <summary>
        /// Takes the same filter set as the summary and returns the controller's detail string.
        /// </summary>
        [WebMethod]
        public String GetStockRequestBalanceDetail(String from_date, String to_date, String selected_item_id, String selected_station_id, 
            String selected_location_id, String locationgroup, String RequestID)
        {

            return Controller_INVStockRequestBalance.GetStockRequestBalanceDetail(from_date, to_date, selected_item_id, selected_location_id,
                selected_station_id, locationgroup, RequestID);

        }

        /// <summary>
        /// Location and location group are not taken here; only the dates, the item and the station
        /// are forwarded.
        /// </summary>
        [WebMethod]
        public string check_Item_Remaining_Balance_By_Station( String from_date,
            String to_date, String selected_item_id, String selected_station_id,     String RequestID)
        {
            return Controller_INVStockRequestBalance.check_Item_Remaining_Balance_By_Station(from_date, to_date, selected_item_id,selected_station_id, RequestID);
        }
    }
}
