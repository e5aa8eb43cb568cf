using System;
using System.Linq;
using System.Web;
using System.Web.Services;
using BRARETRO.Libs;
using BRARETRO.Libs.S_Message;
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using BRARETRO.Modules.SYSTEM.LINQS;
using Newtonsoft.Json.Linq;
using System.Web.Script.Serialization;
using System.Net.NetworkInformation;
using Newtonsoft.Json;
using System.Text.Json.Nodes;
using RestSharp;
using System.Data.Linq;
using System.Data.SqlClient;
using System.Xml.Serialization;
using System.Globalization;

namespace BRARETRO.Modules.EMR.Controllers
{
    public class Controller_INVStockBalance
    {
        static string AccessProgramCode = "STOCK-BALANCE";

        public static string GetStockBalanceSummary(string from_date, string to_date, string selected_item_id, string selected_location_id, string selected_location_group, string selected_region_id, string selected_station_id, string selected_township_id, string show_all, string show_no_stock, string less_warning_qty, string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                return "Error : You don't have permission to view this record.";

            LINQ_INVDataContext db = new LINQ_INVDataContext();
            LINQ_SYSTEMDataContext sdb = new LINQ_SYSTEMDataContext();
            LINQ_EMRDataContext edb = new LINQ_EMRDataContext();

            var requested_user = sdb.SysUserViews
                                 .Where(c => c.Active == true && c.UserID == RequestID)
                                 .FirstOrDefault();

            CultureInfo provider = new CultureInfo("en-US");

            DateTime fromDate = DateTime.Today;
            DateTime toDate = DateTime.Today;
            DateTime.TryParseExact(from_date, "yyyy/MM/dd", provider, DateTimeStyles.None, out fromDate);
            DateTime.TryParseExact(to_date, "yyyy/MM/dd", provider, DateTimeStyles.None, out toDate);

            dynamic arr = new JArray();

            if (requested_user == null) throw new Exception("User Not Found");
            if (requested_user.RoleName == "Pharmacy Administrator")
            {
                var data_list_temp = db.INV_Stock_Flow_SummaryForFFS(fromDate.Date, toDate.Date, selected_item_id, selected_location_id, selected_location_group, selected_region_id, selected_station_id, selected_township_id).ToList();

                db.CommandTimeout = 180;

                if(less_warning_qty == "true")
                {
                    data_list_temp = data_list_temp.Where(c => c.Closing < (c.WarningLevelQuantity ?? 0) && (c.Closing >= 0)).ToList();
                }
                else if(show_all == "false" && show_no_stock == "false")
                {
                    data_list_temp = data_list_temp.Where(c => (c.Opening > 0 || c.inqty > 0 || c.outQty > 0) ? true : c.Closing > 0).ToList();
                }
                else if(show_no_stock == "true" && show_all == "false")
                {
                    data_list_temp = data_list_temp.Where(c => show_all == "false" && show_no_stock == "true" ? c.Closing <= 0 : true).ToList();
                }
                else if (show_all == "true" && show_no_stock == "true")
                {
                    data_list_temp = data_list_temp.Where(c => (show_all == "true" || show_no_stock == "true")).ToList();
                }

                foreach (var data in data_list_temp)
                {
                    dynamic j_data = new JObject();
                    j_data.ItemID = data.ItemID;
                    j_data.ItemName = data.ItemName;
                    j_data.ItemGroupID = data.ItemGroupID;
                    j_data.ItemGroupName = data.ItemGroupName;
                    j_data.Opening = data.Opening;
                    j_data.Opening_Label = data.Opening_Label;
                    j_data.inqty = data.inqty;
                    j_data.In_Label = data.In_Label;
                    j_data.Out_Label = data.Out_Label;
                    j_data.GenericName = data.GenericName;
                    j_data.outQty = data.outQty;
                    j_data.Closing_label = data.Closing_label;
                    j_data.ShortCode = data.ShortCode;
                    j_data.WarningLevelQuantity = data.WarningLevelQuantity;
                    arr.Add(j_data);
                }
            }
            else
            {
                EMR_CountryView country = new EMR_CountryView();
                EMR_StationView station = new EMR_StationView();
                EMR_StationUserView station_user = edb.EMR_StationUserViews.Where(c => c.Active == true && c.UserID == RequestID).FirstOrDefault();
                if (station_user != null)
                {
                    station = (EMR_StationView)edb.EMR_StationViews.Where(c => c.Active == true && c.StationID == station_user.StationID).FirstOrDefault();
                    country = (EMR_CountryView)edb.EMR_CountryViews.Where(c => c.Active == true && c.CountryID == station.CountryID).FirstOrDefault();
                }
                selected_region_id = requested_user.DepartmentID == "SSBHO" ? selected_region_id == "" ? "" : selected_region_id : country.CountryID;
                selected_station_id = requested_user.DepartmentID == "SSBHO" ? selected_station_id == "" ? "" : selected_station_id : station.StationID;
                selected_township_id = requested_user.DepartmentID == "SSBHO" ? selected_township_id == "" ? "" : selected_township_id : station.TownshipID;
                if(selected_location_id != "")
                {
                    EMR_StationLocationView entity = (EMR_StationLocationView)edb.EMR_StationLocationViews.Where(c => c.Active == true && c.LocationID == selected_location_id).FirstOrDefault();
                    selected_location_id = entity.LocationID;
                    selected_location_group = entity.LocationGroup;
                }
                var data_list_temp = db.INV_Stock_Flow_Summary(fromDate.Date, toDate.Date, selected_item_id, selected_location_id, selected_location_group, selected_region_id, selected_station_id, selected_township_id).ToList();

                db.CommandTimeout = 180;


                if (less_warning_qty == "true")
                {
                    data_list_temp = data_list_temp.Where(c => (c.Closing < (c.WarningLevelQuantity ?? 0) && (c.Closing >= 0))).ToList();
                }
                else if(show_all == "false" && show_no_stock == "false")
                {
                    data_list_temp = data_list_temp.Where(c => (c.Opening > 0 || c.inqty > 0 || c.outQty > 0) ? true : c.Closing > 0).ToList();
                }
                else if(show_no_stock == "true" && show_all == "false")
                {
                    data_list_temp = data_list_temp.Where(c => show_all == "false" && show_no_stock == "true" ? c.Closing <= 0 : true).ToList();
                }
                else if (show_all == "true" && show_no_stock == "true")
                {
                    data_list_temp = data_list_temp.Where(c => (show_all == "true" || show_no_stock == "true")).ToList();
                }

                foreach (var data in data_list_temp)
                {
                    dynamic j_data = new JObject();
                    j_data.ItemID = data.ItemID;
                    j_data.ItemName = data.ItemName;
                    j_data.ItemGroupID = data.ItemGroupID;
                    j_data.ItemGroupName = data.ItemGroupName;
                    j_data.Opening = data.Opening;
                    j_data.Opening_Label = data.Opening_Label;
                    j_data.inqty = data.inqty;
                    j_data.In_Label = data.In_Label;
                    j_data.Out_Label = data.Out_Label;
                    j_data.GenericName = data.GenericName;
                    j_data.outQty = data.outQty;
                    j_data.Closing_label = data.Closing_label;
                    j_data.ShortCode = data.ShortCode;
                    j_data.WarningLevelQuantity = data.WarningLevelQuantity;
                    arr.Add(j_data);
                }
            }

            return arr.ToString();
        }

        public static string GetStockBalanceSummaryByItem(string from_date, string to_date, string selected_item_id, string selected_location_id, string selected_location_group, string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                return "Error : You don't have permission to view this record.";

            LINQ_INVDataContext db = new LINQ_INVDataContext();

            CultureInfo provider = new CultureInfo("en-US");

            DateTime fromDate = DateTime.Today;
            DateTime toDate = DateTime.Today;
            DateTime.TryParseExact(from_date, "yyyy/MM/dd", provider, DateTimeStyles.None, out fromDate);
            DateTime.TryParseExact(to_date, "yyyy/MM/dd", provider, DateTimeStyles.None, out toDate);

            var data_list_temp = db.INV_Stock_Flow_Summary_By_Item(fromDate.Date, toDate.Date, selected_item_id, selected_location_id, selected_location_group).ToList();
            data_list_temp = data_list_temp.Where(c => (c.Opening > 0 || c.inqty > 0 || c.outQty > 0) ? true : c.Closing > 0).ToList();

            dynamic arr = new JArray();
            foreach (var data in data_list_temp)
            {
                dynamic j_data = new JObject();
                j_data.ItemID = data.ItemID;
                j_data.ItemName = data.ItemName;
                j_data.ItemGroupID = data.ItemGroupID;
                j_data.ItemGroupName = data.ItemGroupName;
                j_data.Opening = data.Opening;
                j_data.Opening_Label = data.Opening_Label;
                j_data.inqty = data.inqty;
                j_data.In_Label = data.In_Label;
                j_data.Out_Label = data.Out_Label;
                j_data.GenericName = data.GenericName;
                j_data.outQty = data.outQty;
                j_data.Closing_label = data.Closing_label;
                j_data.ShortCode = data.ShortCode;
                arr.Add(j_data);
            }
            return arr.ToString();
        }

        public static string GetStockBalanceDetail(string from_date, string to_date, string selected_item_id, string selected_location_id, string selected_location_group, string selected_region_id, string selected_station_id, string selected_township_id, string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                return "Error : You don't have permission to view this record.";

            LINQ_INVDataContext db = new LINQ_INVDataContext();
            LINQ_SYSTEMDataContext sdb = new LINQ_SYSTEMDataContext();
            LINQ_EMRDataContext edb = new LINQ_EMRDataContext();

            var requested_user = sdb.SysUserViews
                                 .Where(c => c.Active == true && c.UserID == RequestID)
                                 .FirstOrDefault();

            if (requested_user == null) throw new Exception("User Not Found");
            CultureInfo provider = new CultureInfo("en-US");

            DateTime fromDate = DateTime.Today;
            DateTime toDate = DateTime.Today;
            DateTime.TryParseExact(from_date, "yyyy/MM/dd", provider, DateTimeStyles.None, out fromDate);
            DateTime.TryParseExact(to_date, "yyyy/MM/dd", provider, DateTimeStyles.None, out toDate);

            dynamic arr = new JArray();
            if(requested_user.RoleName == "Pharmacy Administrator")
            {
                var data_list_temp = db.INV_Stock_Flow_Detail_By_Item_ForFFS(fromDate.Date, toDate.Date, selected_item_id, selected_location_id, selected_location_group, selected_region_id, selected_station_id, selected_township_id).ToList();
                data_list_temp = data_list_temp.Where(c => c.InQty > 0 || c.OutQty > 0).ToList();

                foreach (var data in data_list_temp)
                {
                    dynamic j_data = new JObject();
                    j_data.RefDate = data.RefDate;
                    j_data.RefID = data.RefID;
                    j_data.RefType = data.RefType;
                    j_data.RefNo = data.RefNo;
                    j_data.SubRefType = data.SubRefType;
                    j_data.SubRefID = data.SubRefID;
                    j_data.FlowType = data.FlowType;
                    j_data.itemid = data.itemid;
                    j_data.FlowTitle = data.FlowTitle;
                    j_data.InQty = data.InQty;
                    j_data.In_Label = data.In_Label;
                    j_data.OutQty = data.OutQty;
                    j_data.Out_Label = data.Out_Label;
                    j_data.ItemName = data.ItemName;
                    j_data.GenericName = data.GenericName;
                    j_data.ItemGroupID = data.ItemGroupID;
                    j_data.ItemGroupName = data.ItemGroupName;
                    j_data.LocationName = data.LocationName;
                    j_data.ShortCode = data.ShortCode;
                    arr.Add(j_data);
                }
            }
            else
            {
                EMR_CountryView country = new EMR_CountryView();
                EMR_StationView station = new EMR_StationView();
                EMR_StationUserView station_user = edb.EMR_StationUserViews.Where(c => c.Active == true && c.UserID == RequestID).FirstOrDefault();
                if (station_user != null)
                {
                    station = (EMR_StationView)edb.EMR_StationViews.Where(c => c.Active == true && c.StationID == station_user.StationID).FirstOrDefault();
                    country = (EMR_CountryView)edb.EMR_CountryViews.Where(c => c.Active == true && c.CountryID == station.CountryID).FirstOrDefault();
                }
                selected_region_id = requested_user.DepartmentID == "SSBHO" ? selected_region_id == "" ? "" : selected_region_id : country.CountryID;
                selected_station_id = requested_user.DepartmentID == "SSBHO" ? selected_station_id == "" ? "" : selected_station_id : station.StationID;
                selected_township_id = requested_user.DepartmentID == "SSBHO" ? selected_township_id == "" ? "" : selected_township_id : station.TownshipID;
                if (selected_location_id != "")
                {
                    EMR_StationLocationView entity = (EMR_StationLocationView)edb.EMR_StationLocationViews.Where(c => c.Active == true && c.LocationID == selected_location_id).FirstOrDefault();
                    selected_location_id = entity.LocationID;
                    selected_location_group = entity.LocationGroup;
                }
                var data_list_temp = db.INV_Stock_Flow_Detail_By_Item(fromDate.Date, toDate.Date, selected_item_id, selected_location_id, selected_location_group, selected_region_id, selected_station_id, selected_township_id).ToList();
                data_list_temp = data_list_temp.Where(c => c.InQty > 0 || c.OutQty > 0).ToList();

                foreach (var data in data_list_temp)
                {
                    dynamic j_data = new JObject();
                    j_data.RefDate = data.RefDate;
                    j_data.RefID = data.RefID;
                    j_data.RefType = data.RefType;
                    j_data.RefNo = data.RefNo;
                    j_data.SubRefType = data.SubRefType;
                    j_data.SubRefID = data.SubRefID;
                    j_data.FlowType = data.FlowType;
                    j_data.itemid = data.itemid;
                    j_data.FlowTitle = data.FlowTitle;
                    j_data.InQty = data.InQty;
                    j_data.In_Label = data.In_Label;
                    j_data.OutQty = data.OutQty;
                    j_data.Out_Label = data.Out_Label;
                    j_data.ItemName = data.ItemName;
                    j_data.GenericName = data.GenericName;
                    j_data.ItemGroupID = data.ItemGroupID;
                    j_data.ItemGroupName = data.ItemGroupName;
                    j_data.LocationName = data.LocationName;
                    j_data.ShortCode = data.ShortCode;
                    arr.Add(j_data);
                }
            }

            return arr.ToString();
        }
    }
}
