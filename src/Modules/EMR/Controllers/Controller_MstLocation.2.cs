/*
 * Serves master location records as JSON text for search screens. Both methods first check read
 * access for AccessProgramCode through Controller_User_Access and return a plain error string
 * instead of JSON when access is denied. Otherwise they query active rows of Mst_LocationViews,
 * keep those whose text appears in one of five text columns, and copy eight fields of each row
 * into a JObject inside a JArray. One method lets the caller pick a location type and sorts by
 * code descending; the other fixes the type to Warehouse and keeps the query's order.
 */
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Services;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_MstLocation
    {
        //----------------------------------------------------------------------------
        public static string SearchAllLocationDetailJSON(string RequestID, string searchText, string location_type)
        {
            // The denial message is returned as the result itself, so callers have to tell it
            // apart from a JSON array by its content.
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {
                return "Error : You don't have permission to view this page.";
            }
            else
            {
                LINQ_MasterDataContext db = new LINQ_MasterDataContext();
                // An empty searchText or location_type turns that filter off; otherwise the text
                // must occur in the code, name, type, group or description, and the type must
                // match exactly. Sorting happens after ToList, so it runs in memory on the fetched
                // rows.
                var thisData = from c in db.Mst_LocationViews.Where(c => c.Active == true && (searchText == "" || (searchText != "" && (c.LocationCode.Contains(searchText) || c.LocationName.Contains(searchText)
                                            || c.LocationType.Contains(searchText) || c.LocationGroup.Contains(searchText) || c.Description.Contains(searchText)))

                               && ((location_type == "") || (location_type != "" && (c.LocationType == location_type))))).ToList().OrderByDescending(c => c.LocationCode)
                               select c;
                // With no matching rows the loop adds nothing and the result is an empty array
                // "[]".
                dynamic ja = new JArray();
                foreach (var dt in thisData)
                {
                    dynamic jsonObj = new JObject();
                    jsonObj.LocationID = dt.LocationID;
                    jsonObj.LocationCode = dt.LocationCode;
                    jsonObj.LocationName = dt.LocationName;
                    jsonObj.LocationType = dt.LocationType;
                    jsonObj.LocationGroup = dt.LocationGroup;
                    jsonObj.Description = dt.Description;
                    jsonObj.Status = dt.Status;
                    jsonObj.CreatedByCode = dt.CreatedByCode;
                    ja.Add(jsonObj);
                }
                return ja.ToString();
            }
        }

        //----------------------------------------------------------------------------
        public static string SearchStockLocationDetailJSON(string RequestID, string searchText)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {
                return "Error : You don't have permission to view this page.";
            }
            else
            {
                LINQ_MasterDataContext db = new LINQ_MasterDataContext();
                // Uses the same text filter as the method above, but the type is always Warehouse
                // and no sort is applied, so rows come back in the order the query returns them.
                List<Mst_LocationView> thisData = (from c in db.Mst_LocationViews.Where
                                                       (c => c.Active == true && (searchText == "" || (searchText != "" && (c.LocationCode.Contains(searchText) || c.LocationName.Contains(searchText)
                                              || c.LocationType.Contains(searchText) || c.LocationGroup.Contains(searchText) || c.Description.Contains(searchText)))

                                 && (c.LocationType == "Warehouse")))
                                                   select c).ToList();
                // The fields copied here match the other method, so both results share one row
                // shape.
                dynamic ja = new JArray();
                foreach (var dt in thisData)
                {
                    dynamic jsonObj = new JObject();
                    jsonObj.LocationID = dt.LocationID;
                    jsonObj.LocationCode = dt.LocationCode;
                    jsonObj.LocationName = dt.LocationName;
                    jsonObj.LocationType = dt.LocationType;
                    jsonObj.LocationGroup = dt.LocationGroup;
                    jsonObj.Description = dt.Description;
                    jsonObj.Status = dt.Status;
                    jsonObj.CreatedByCode = dt.CreatedByCode;
                    ja.Add(jsonObj);
                }
                return ja.ToString();
            }
        }

    }
}
