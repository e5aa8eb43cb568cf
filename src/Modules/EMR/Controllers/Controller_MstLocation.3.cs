/*
 * Returns, as a JSON array string, the active warehouse locations flagged as stock-in/out stores,
 * after a "read" access check. Admin and System Admin users get such locations from every station,
 * while other users get only those of the stations they are actively assigned to. An optional
 * search text narrows the rows further, and each matching row is copied into a flat JSON object.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Data.SqlClient;
using System.Data;
using BRARETRO.Modules.EMR.LINQs;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using BRARETRO.Controllers;
using Microsoft.Win32;
using RestSharp;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_MstLocation
    {
        /// <summary>
        /// Program code that is checked with the "read" right before any location data is returned.
        /// </summary>
        static string AccessProgramCode = "MASTER";

        public static string SearchInvoicePatientLocationDetailJSONByWarehouseinlySalaeStore(string RequestID, string searchText)
        {
            string sJSON = "";
            // When access is denied, the result is a plain error message rather than JSON, so
            // callers must tell the two apart.
            if (Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read") == false)
            {
                sJSON = "Error : You don't have permission to view this page.";
            }
            else
            {
                LINQ_EMRDataContext ljdc = new LINQ_EMRDataContext();
                // lResult holds every active station assignment of the user, and only the role of
                // the first one decides the branch. With no assignments, user is null and the
                // non-admin branch loops over an empty list, returning "[]".
                var lResult = ljdc.EMR_StationUserViews.Where(c => c.Active == true && c.UserID == RequestID).ToList();
                var user = ljdc.EMR_StationUserViews.Where(c => c.Active == true && c.UserID == RequestID)
                    .FirstOrDefault();

                var oM_StockIns = new JArray();

                if (user != null && (user.RoleName == "System Admin" || user.RoleName == "Admin"))
                {
                    foreach (var group in lResult)
                    {
                        // This filter ignores the station of group, so each pass yields every
                        // qualifying warehouse. An empty searchText matches all rows; otherwise
                        // the text must occur in the code, name, type, group or description.
                        var lResults = ljdc.EMR_StationLocationViews.Where(c => c.Active == true && c.IsStockInOutStore == true && c.LocationType == "Warehouse" && (searchText == "" || (searchText != "" && (c.LocationCode.Contains(searchText) || c.LocationName.Contains(searchText) || c.LocationType.Contains(searchText) || c.LocationGroup.Contains(searchText) || c.Description.Contains(searchText))))).ToList();

                        foreach (var r in lResults)
                        {
                            // Both branches build the same eight-field object for each location
                            // row.
                            dynamic FOR = new JObject();

                            FOR.LocationID = r.LocationID;
                            FOR.LocationCode = r.LocationCode;
                            FOR.LocationName = r.LocationName;
                            FOR.LocationType = r.LocationType;
                            FOR.LocationGroup = r.LocationGroup;
                            FOR.Description = r.Description;
                            FOR.Status = r.Status;
                            FOR.CreatedByCode = r.CreatedByCode;
                            oM_StockIns.Add(FOR);
                        }
                    }
                    sJSON = oM_StockIns.ToString();
                }
                else
                {
                    foreach (var station in lResult)
                    {
                        // Limits results to the station of each assignment, so a user on stations
                        // 3 and 7 gets the warehouses of 3 followed by those of 7.
                        var lResults = ljdc.EMR_StationLocationViews.Where(c => c.Active == true && c.IsStockInOutStore == true && c.StationID == station.StationID && c.LocationType == "Warehouse" && (searchText == "" || (searchText != "" && (c.LocationCode.Contains(searchText) || c.LocationName.Contains(searchText) || c.LocationType.Contains(searchText) || c.LocationGroup.Contains(searchText) || c.Description.Contains(searchText))))).ToList();

                        foreach (var r in lResults)
                        {
                            dynamic FOR = new JObject();

                            FOR.LocationID = r.LocationID;
                            FOR.LocationCode = r.LocationCode;
                            FOR.LocationName = r.LocationName;
                            FOR.LocationType = r.LocationType;
                            FOR.LocationGroup = r.LocationGroup;
                            FOR.Description = r.Description;
                            FOR.Status = r.Status;
                            FOR.CreatedByCode = r.CreatedByCode;
                            oM_StockIns.Add(FOR);
                        }
                    }
                    sJSON = oM_StockIns.ToString();
                }
            }
            return sJSON;
        }
    }
}
