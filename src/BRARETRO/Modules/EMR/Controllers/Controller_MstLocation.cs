/*
 * Builds a JSON array of active warehouse locations that a user may choose from, filtered by an
 * optional search text and by the user's role. After a read-access check, it looks up the user's
 * active station assignments. Admin-type roles see every main-store warehouse, and other assigned
 * users see only the main-store warehouses of their own stations. Users with no station assignment
 * fall back to their system role, where pharmacy roles see the stock-in/out warehouses of
 * fee-for-service stations. Every branch emits the same eight fields per location, while a failed
 * access check returns a plain error string instead of JSON.
 */
using Newtonsoft.Json.Linq;
using BRARETRO.Controllers;
using System;
using System.Collections.Generic;
using System.Linq;
using BRARETRO.Modules.EMR.LINQs;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_MstLocation
    {


        /// <summary>
        /// Returns either a JSON array string or an error sentence, so callers must tell the two
        /// apart by content; an empty searchText turns the text filter off.
        /// </summary>
        public static string SearchPatientLocationDetailJSONByWarehouseinlySalaeStore(string RequestID, string searchText)
        {
            #region //Temp variable
            string rsp = "";
            #endregion
            // The access check runs before any data context is created, so a denied request does
            // no query work and gets only the error text.
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {
                rsp = "Error : You don't have permission to view this page.";
            }
            else
            {
                #region //Linq
                LINQ_EMRDataContext linqDB_EMR = new LINQ_EMRDataContext();
                LINQ_MasterDataContext linqDB_Master = new LINQ_MasterDataContext();


                #endregion
                #region //Query

                // All of the user's active station rows feed the non-admin branch. The separate
                // FirstOrDefault below takes the role from whichever row comes back first, so a
                // user holding rows with different roles is judged by that single row.
                var StationUser = (from c in linqDB_EMR.EMR_StationUserViews
                                   where c.Active == true
                                   && c.UserID == RequestID
                                   select c).ToList();
                EMR_StationUserView StationUserRole = (from c in linqDB_EMR.EMR_StationUserViews
                                                       where c.Active == true
                                                       && c.UserID == RequestID
                                                       select c).FirstOrDefault();
                #endregion

                #region //JSON Format
                JArray Json_Result = new JArray();

                // Having no active station row means the user is not tied to any station, and the
                // role is then read from the system user table in the else branch.
                if (StationUserRole != null)
                {
                    // System Admin, Admin and BOD skip the per-station filter and get every active
                    // main-store warehouse regardless of station.
                    if ((StationUserRole != null && (StationUserRole.RoleName == "System Admin" || StationUserRole.RoleName == "Admin")) || StationUserRole.RoleName == "BOD")
                    {
                        // When searchText is empty every row passes. Otherwise a row passes if any
                        // of the five text columns contains it; for example "WH" matches a
                        // location whose code, name or description includes "WH".
                        List<EMR_StationLocationView> locationList = (from c in linqDB_EMR.EMR_StationLocationViews
                                                                      where c.Active == true
                                                                      && c.LocationGroup == "MainStore"
                                                                      && c.LocationType == "Warehouse"
                                                                      && (searchText == "" || (searchText != ""
                                                                                             && (c.LocationCode.Contains(searchText)
                                                                                             || c.LocationName.Contains(searchText)
                                                                                             || c.LocationType.Contains(searchText)
                                                                                             || c.LocationGroup.Contains(searchText)
                                                                                             || c.Description.Contains(searchText))))
                                                                      select c).ToList();

                        // Each location becomes one object with the same eight property names used
                        // in the other branches, so the client reads one shape whatever the role.
                        foreach (EMR_StationLocationView recItem in locationList)
                        {
                            dynamic jsonObj = new JObject();
                            jsonObj.LocationID = recItem.LocationID;
                            jsonObj.LocationCode = recItem.LocationCode;
                            jsonObj.LocationName = recItem.LocationName;
                            jsonObj.LocationType = recItem.LocationType;
                            jsonObj.LocationGroup = recItem.LocationGroup;
                            jsonObj.Description = recItem.Description;
                            jsonObj.Status = recItem.Status;
                            jsonObj.CreatedByCode = recItem.CreatedByCode;
                            Json_Result.Add(jsonObj);
                        }

                        // With no matching locations this serializes an empty array, "[]", rather
                        // than an error.
                        rsp = Json_Result.ToString();


                    }
                    else
                    {
                        #region stations
                        List<EMR_StationUserView> stationUserList = StationUser;
                        #endregion
                        // One query runs per assigned station, and each station's results are
                        // appended to the shared array in the order the stations came back. A user
                        // at two stations therefore gets both stations' warehouses in a single
                        // list.
                        foreach (var station in stationUserList)
                        {
                            #region if 
                            List<EMR_StationLocationView> locationList = (from c in linqDB_EMR.EMR_StationLocationViews
                                                                          where c.Active == true
                                                                          && c.StationID == station.StationID
                                                                          && c.LocationGroup == "MainStore"
                                                                          && c.LocationType == "Warehouse"
                                                                          && (searchText == "" || (searchText != ""
                                                                                             && (c.LocationCode.Contains(searchText)
                                                                                             || c.LocationName.Contains(searchText)
                                                                                             || c.LocationType.Contains(searchText)
                                                                                             || c.LocationGroup.Contains(searchText)
                                                                                             || c.Description.Contains(searchText))))
                                                                          select c).ToList();


                            foreach (EMR_StationLocationView recItem in locationList)
                            {
                                dynamic jsonObj = new JObject();
                                jsonObj.LocationID = recItem.LocationID;
                                jsonObj.LocationCode = recItem.LocationCode;
                                jsonObj.LocationName = recItem.LocationName;
                                jsonObj.LocationType = recItem.LocationType;
                                jsonObj.LocationGroup = recItem.LocationGroup;
                                jsonObj.Description = recItem.Description;
                                jsonObj.Status = recItem.Status;
                                jsonObj.CreatedByCode = recItem.CreatedByCode;
                                Json_Result.Add(jsonObj);
                            }
                            #endregion
                        }
                        // Serialized only after every station has been processed, so the response
                        // holds the combined list.
                        rsp = Json_Result.ToString();
                    }
                }
                else
                {
                    // Here the role comes from the system user record, not from the station view
                    // used above.
                    Sys_UserView UserRole = (from c in linqDB_Master.Sys_UserViews
                                             where c.Active == true
                                             && c.UserID == RequestID
                                             select c).FirstOrDefault();
                    #region stations
                    // Only active stations of clinic type "Fee For Service" are searched for the
                    // pharmacy roles.
                    List<EMR_StationView> stationList = (from c in linqDB_EMR.EMR_StationViews
                                                         where c.Active == true
                                                         && c.ClinicTypeName == "Fee For Service"
                                                         select c).ToList();
                    #endregion
                    // Only Pharmacy Administrator and Pharmacy Stock get locations in this branch;
                    // every other role falls through to the empty array.
                    if (UserRole.RoleName == "Pharmacy Administrator" || UserRole.RoleName == "Pharmacy Stock")
                    {
                        #region if 
                        foreach (var station in stationList)
                        {
                            // Unlike the station-user branches, this filter requires
                            // IsStockInOutStore and drops the MainStore group condition, so a
                            // stock in/out warehouse of any group qualifies. The search text still
                            // checks LocationGroup among its five columns.
                            List<EMR_StationLocationView> locationList = (from c in linqDB_EMR.EMR_StationLocationViews
                                                                          where c.Active == true
                                                                          && c.IsStockInOutStore == true
                                                                          && c.StationID == station.StationID
                                                                          && c.LocationType == "Warehouse"
                                                                          && (searchText == "" || (searchText != ""
                                                                                             && (c.LocationCode.Contains(searchText)
                                                                                             || c.LocationName.Contains(searchText)
                                                                                             || c.LocationType.Contains(searchText)
                                                                                             || c.LocationGroup.Contains(searchText)
                                                                                             || c.Description.Contains(searchText))))
                                                                          select c).ToList();
                            foreach (EMR_StationLocationView recItem in locationList)
                            {
                                dynamic jsonObj = new JObject();
                                jsonObj.LocationID = recItem.LocationID;
                                jsonObj.LocationCode = recItem.LocationCode;
                                jsonObj.LocationName = recItem.LocationName;
                                jsonObj.LocationType = recItem.LocationType;
                                jsonObj.LocationGroup = recItem.LocationGroup;
                                jsonObj.Description = recItem.Description;
                                jsonObj.Status = recItem.Status;
                                jsonObj.CreatedByCode = recItem.CreatedByCode;
                                Json_Result.Add(jsonObj);
                            }
                        }
                        #endregion
                        rsp = Json_Result.ToString();
                    }
                    else
                    {
                        // Other roles receive the still-empty array, which serializes as "[]"
                        // rather than an error message.
                        rsp = Json_Result.ToString();
                    }
                }
                #endregion
            }
            // Single exit point: rsp holds either the permission error text or the serialized
            // array from whichever branch ran.
            return rsp;
        }





    }
}
