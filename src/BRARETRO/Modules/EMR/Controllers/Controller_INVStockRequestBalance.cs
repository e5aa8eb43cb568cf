/*
 * Serves three read-only stock request balance reports, each returned as a JSON array string.
 * Every method checks read access under one shared program code and parses its date range in
 * yyyy/MM/dd form. It then queries inventory data through the LINQ data contexts and copies each
 * row into a JSON object. A denied request gets a plain error sentence instead of JSON, so callers
 * must tell the two apart.
 */
using Newtonsoft.Json.Linq;
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using System;
using System.Globalization;
using System.Linq;

namespace BRARETRO.Modules.EMR.Controllers
{
    public class Controller_INVStockRequestBalance
    {
        /// <summary>
        /// Program code checked by all three methods, so one access grant covers the summary,
        /// detail and station balance reports.
        /// </summary>
        static string AccessProgramCode = "REQUEST-BALANCE";

        #region Report

        public static string GetStockRequestBalanceSummary(string from_date, string to_date, string selected_item_id, string selected_station_id, string selected_location_id, string locationgroup, string RequestID)
        {
            // Returns plain text, not JSON, when access is denied.
            if (!(Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))) { return "Error : You don't have permission to view this Page."; }

            LINQ_INVDataContext INVDB = new LINQ_INVDataContext();

            var cultureprovider = new CultureInfo("en-US");
            // If a string does not match yyyy/MM/dd, TryParseExact sets its out variable to
            // DateTime.MinValue, so the Today value set here does not survive a failed parse.
            DateTime tmp_from_date = DateTime.Today, tmp_to_date = DateTime.Today;
            DateTime.TryParseExact(from_date, "yyyy/MM/dd", cultureprovider, DateTimeStyles.None, out tmp_from_date);
            DateTime.TryParseExact(to_date, "yyyy/MM/dd", cultureprovider, DateTimeStyles.None, out tmp_to_date);

            // The .Date calls drop any time part, so the range runs from midnight to midnight.
            // Station comes before location in this call, while the detail query takes location
            // first.
            var item_list = INVDB
                .INV_Stock_Request_Summary_By_Item(tmp_from_date.Date, tmp_to_date.Date, selected_item_id, selected_station_id, selected_location_id, locationgroup)
                .ToList();

            // Keeps a row only if it has requests or stock left. For example, TotalRequest 0 with
            // RemainQty 5 is kept, and TotalRequest 0 with RemainQty 0 is dropped.
            item_list = item_list.Where(c => c.TotalRequest > 0 || c.RemainQty > 0).ToList();

            // As a dynamic JArray, each property set on a JObject below becomes a JSON key with
            // exactly that name.
            dynamic ItemList = new JArray();

            foreach (var item in item_list)
            {
                dynamic objItem = new JObject();
                objItem.ItemID = item.ItemID;
                objItem.ItemName = item.ItemName;
                objItem.ItemGroupID = item.ItemGroupID;
                objItem.ItemGroupName = item.ItemGroupName;
                objItem.TotalRequest = item.TotalRequest;
                objItem.RemainQty = item.RemainQty;
                objItem.GenericName = item.GenericName;
                objItem.TotalRequestQty = item.TotalRequestQty;
                objItem.Remain = item.Remain;
                objItem.Closing = item.Closing;
                objItem.ShortCode = item.ShortCode;
                objItem.EstimateRemain = item.EstimateRemain;

                ItemList.Add(objItem);
            }


            // An empty result gives "[]".
            return ItemList.ToString();
        }

        /// <summary>
        /// Unlike the summary, nothing is filtered out here, so zero-quantity rows reach the
        /// client.
        /// </summary>
        public static string GetStockRequestBalanceDetail(string from_date, string to_date, string selected_item_id, string selected_location_id, string selected_station_id, string locationgroup, string RequestID)
        {
            if (!(Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))) { return "Error : You don't have permission to view this page."; }

            LINQ_INVDataContext INVDB = new LINQ_INVDataContext();

            var cultureprovider = new CultureInfo("en-US");
            DateTime tmp_from_date = DateTime.Today, tmp_to_date = DateTime.Today;
            DateTime.TryParseExact(from_date, "yyyy/MM/dd", cultureprovider, DateTimeStyles.None, out tmp_from_date);
            DateTime.TryParseExact(to_date, "yyyy/MM/dd", cultureprovider, DateTimeStyles.None, out tmp_to_date);

            var detail_list = INVDB.INV_Stock_Request_Detail_By_Item(tmp_from_date.Date, tmp_to_date.Date, selected_item_id, selected_location_id, selected_station_id, locationgroup).ToList();

            dynamic DetailList = new JArray();

            foreach (var item in detail_list)
            {
                dynamic objCol = new JObject();
                objCol.RefDate = item.RefDate;
                objCol.RefID = item.RefID;
                objCol.RefType = item.RefType;
                objCol.RefNo = item.RefNo;
                objCol.SubRefType = item.SubRefType;
                objCol.SubRefID = item.SubRefID;
                objCol.RequestTitle = item.RequestTitle;
                // The lowercase key "itemid" is written as it stands, and clients reading this
                // array must use that spelling.
                objCol.itemid = item.itemid;
                objCol.RequestQty = item.RequestQty;
                objCol.IssueQty = item.IssueQty;
                objCol.RemainQty = item.RemainQty;
                objCol.ItemName = item.ItemName;
                objCol.ItemNo = item.ItemNo;
                objCol.GenericName = item.GenericName;
                objCol.ItemGroupID = item.ItemGroupID;
                objCol.ItemGroupName = item.ItemGroupName;
                objCol.ShortCode = item.ShortCode;
                objCol.StationName = item.StationName;

                DetailList.Add(objCol);
            }

            return DetailList.ToString();
        }

        /// <summary>
        /// Reports the closing balance of one item in each warehouse of one station.
        /// </summary>
        public static string check_Item_Remaining_Balance_By_Station(string from_date, string to_date, string selected_item_id, string selected_station_id, string RequestID)
        {
            if (!(Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))) { return "Error : You don't have permission to view this page."; }

            LINQ_INVDataContext INVDB = new LINQ_INVDataContext();
            LINQ_EMRDataContext EMRDB = new LINQ_EMRDataContext();

            var cultureprovider = new CultureInfo("en-US");
            DateTime tmp_from_date = DateTime.Today, tmp_to_date = DateTime.Today;
            DateTime.TryParseExact(from_date, "yyyy/MM/dd", cultureprovider, DateTimeStyles.None, out tmp_from_date);
            DateTime.TryParseExact(to_date, "yyyy/MM/dd", cultureprovider, DateTimeStyles.None, out tmp_to_date);

            dynamic location_list = new JArray();
            // Only active locations of type Warehouse for the chosen station are queried. Any
            // other location type is ignored.
            var store_location_list = EMRDB.EMR_StationLocationViews.Where(c => c.Active == true && c.StationID == selected_station_id && c.LocationType == "Warehouse").ToList();

            foreach (var item in store_location_list)
            {
                dynamic objStock = new JObject();

                // Makes one query per warehouse and uses only the first row it returns.
                var total_list = INVDB.INV_Stock_Flow_Summary_By_Item(tmp_from_date, tmp_to_date, selected_item_id, item.LocationID, item.LocationGroup).FirstOrDefault();

                // A warehouse with no stock flow row for the item is left out entirely, rather
                // than listed with zero.
                if (total_list != null)
                {
                    objStock.LocationID = item.LocationID;
                    objStock.WarehouseName = item.LocationName;
                    // Any group other than the exact string "MainStore" is labelled Sub Store.
                    objStock.WarehouseGroup = item.LocationGroup == "MainStore" ? "Main Store" : "Sub Store";
                    // The Closing figure for the date range is reported as the remaining balance.
                    objStock.RemainingBalance = total_list.Closing;

                    location_list.Add(objStock);
                }
            }

            return location_list.ToString();
        }

        #endregion
    }
}
