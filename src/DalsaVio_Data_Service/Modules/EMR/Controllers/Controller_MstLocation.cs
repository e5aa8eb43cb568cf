/*
 * Serves location master data: listing, fetching, soft-deleting, saving and re-assigning
 * townships, and listing a station's warehouses as JSON. Each method first asks
 * Controller_User_Access.CheckProgramAccess whether the RequestID may perform a read, create,
 * update or delete action under AccessProgramCode. Each method then opens its own master or EMR
 * data context. Writes never remove rows: they flip Active, stamp ModifiedBy, ModifiedOn and a
 * fresh LastAction GUID, then call SubmitChanges. Write methods report results as strings, usually
 * "Success~..." or "Error~...", and catch exceptions rather than throwing them.
 */
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Web;
using Newtonsoft.Json.Linq;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_MstLocation
    {
        /// <summary>
        /// Returns null rather than throwing when read access is denied, so callers must check for
        /// null.
        /// </summary>
        public static List<Mst_LocationView> GetAllLocation(string LocationType, string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {
                return null;
            }
            LINQ_MasterDataContext db = new LINQ_MasterDataContext();

            // A LocationType of exactly one space means no type filter, so every active location
            // is returned; any other value, even an empty string, is matched exactly.
            if (LocationType != " ")
            {
                return db.Mst_LocationViews.Where(c => c.Active == true && c.LocationType == LocationType).ToList();
            }
            else
            {
                return db.Mst_LocationViews.Where(c => c.Active == true).ToList();
            }
        }
        /// <summary>
        /// Unlike GetAllLocation, a denied read throws here. A missing or inactive location yields
        /// null.
        /// </summary>
        public static Mst_LocationView GetLocation(string locationid, string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {
                throw new Exception("Error : You don't have permission to view this record.");
            }

            LINQ_MasterDataContext db = new LINQ_MasterDataContext();
            return db.Mst_LocationViews.Where(c => c.LocationID == locationid && c.Active == true).FirstOrDefault();
        }
        
        /// <summary>
        /// Soft-deletes a location and every active station link that points to it; a denied delete
        /// returns an "Error :" message without the tilde separator.
        /// </summary>
        public static string DeleteLocation(string locationid, string user_id, string RequestID)
        {
            LINQ_MasterDataContext db = new LINQ_MasterDataContext();
            LINQ_EMRDataContext db2 = new LINQ_EMRDataContext();
            try
            {
                if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "delete"))
                {
                    return "Error : You don't have permission to delete this record.";
                }
                Mst_Location Mst_Options = new Mst_Location();

                Mst_Options = db.Mst_Locations.Where(c => c.LocationID == locationid && c.Active == true).FirstOrDefault();
                // Station links are loaded before the location is checked, so the extra query
                // still runs when the location does not exist.
                List<EMR_StationLocation> EMR_StationLocation = db2.EMR_StationLocations.Where(d => d.LocationID == locationid && d.Active == true).ToList();


                if (Mst_Options == null)
                {
                    return "Error~We can't find";
                }
                
                Mst_Options.Active = false;
                Mst_Options.ModifiedOn = System.DateTime.Now;
                Mst_Options.ModifiedBy = user_id;
                Mst_Options.LastAction = System.Guid.NewGuid().ToString();

                // The two contexts are submitted one after the other, so the location is already
                // marked inactive before its station links are saved.
                db.SubmitChanges(ConflictMode.ContinueOnConflict);


                foreach (var s in EMR_StationLocation)
                {
                    s.Active = false;
                    s.ModifiedOn = System.DateTime.Now;
                    s.ModifiedBy = user_id;
                    s.LastAction = System.Guid.NewGuid().ToString();
                }

                db2.SubmitChanges(ConflictMode.ContinueOnConflict);

                return "Success~";

            }
            catch (Exception e)
            {
                return "Error~" + e.Message;
            }

        }

        /// <summary>
        /// An empty or null locationid creates a record and anything else updates one; the name is
        /// made unique among active locations by appending a counter. It returns "Success~" plus
        /// the LocationID, or "Error~" plus the exception message.
        /// </summary>
        public static string SaveLocation(string locationid, string location_code, string location_name, string locationtype,string locationgroup, string desc, string township_id, string township_name,string status,string istransfer, string user_id, string RequestID)
        {
            try
            {
                LINQ_MasterDataContext db = new LINQ_MasterDataContext();
                Mst_Location Select_Options = new Mst_Location();
                Mst_Location Check_Options = new Mst_Location();

                if (locationid == "" || locationid == null)
                {
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create"))
                    {
                        return "Error : You don't have permission to create this record.";
                    }

                    // The new record receives a generated LocationID and a LocationCode from the
                    // "EMR_location" running-number sequence; its other fields are filled in
                    // further down, along with those of updated records.
                    Select_Options = new Mst_Location
                    {
                        CreatedBy = user_id,
                        CreatedOn = System.DateTime.Now,
                        Active = true,
                        LocationID = System.Guid.NewGuid().ToString(),
                        LastAction = System.Guid.NewGuid().ToString(),
                        LocationCode = Controller_RunningNo.GetNewRunningCode("EMR_location", user_id),
                    };
                    db.Mst_Locations.InsertOnSubmit(Select_Options);
                    // This makes locationid hold the generated ID, so the change log call further
                    // down receives it.
                    locationid = Select_Options.LocationID;

                    Check_Options = db.Mst_Locations.Where(c => c.LocationName == location_name && c.Active == true).FirstOrDefault();


                }
                else
                {
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update"))
                    {
                        return "Error : You don't have permission to update this record.";
                    }

                    Select_Options = db.Mst_Locations.Where(c => c.LocationID == locationid).FirstOrDefault();
                    if (Select_Options == null)
                    {
                        throw new Exception("System cannot find the record");
                    }

                    // On update, a duplicate is only another active record with the same name; the
                    // record's own row is excluded here.
                    Check_Options = db.Mst_Locations.Where(c => c.LocationName == location_name && c.LocationID != locationid && c.Active == true).FirstOrDefault();
                }

                // Example: if "Ward A" and "Ward A(1)" are both active, the loop tries "Ward A",
                // then "Ward A(1)", and settles on "Ward A(2)". The loop's query matches any
                // active row by name, with no ID exclusion.
                if (Check_Options != null)
                {
                    int n = 1;
                    string result_custname = location_name;
                    string temp_custname = location_name;
                    bool add = true;
                    while (add)
                    {

                        Check_Options = db.Mst_Locations.Where(c => c.LocationName == result_custname && c.Active == true).FirstOrDefault();
                        if (Check_Options != null)
                        {
                            string cust_name = string.Format("{0}({1})", temp_custname, n++);

                            result_custname = cust_name;
                            add = true;
                        }
                        else
                        {
                            add = false;
                        }
                    }
                    location_name = result_custname;
                }

                Select_Options.ModifiedBy = user_id;
                Select_Options.ModifiedOn = System.DateTime.Now;
                Select_Options.LastAction = System.Guid.NewGuid().ToString();
                // Turns a URL-encoded apostrophe back into a quote character; this happens after
                // the uniqueness check, which compared the still-encoded name.
                Select_Options.LocationName = location_name.Replace("%27","'");
                Select_Options.LocationType = locationtype;
                Select_Options.LocationGroup = locationgroup;    
                Select_Options.Description = desc;
                Select_Options.TownshipID = township_id;
                Select_Options.TownshipName = township_name;
                Select_Options.Status = status;
                // Only a case-insensitive "true" sets the flag. A null istransfer throws and is
                // returned as an "Error~" message.
                Select_Options.IsTranferWard = istransfer.ToLower() == "true" ? true : false;
                // Only updates appear in the change set's Updates list, so a new insert writes no
                // update log. The logger's return value is not acted on.
                var temp = (from e in db.GetChangeSet().Updates.OfType<Mst_Location>() select e).FirstOrDefault();
                if (temp != null)
                {
                    if (!Controller_SystemLog.WirteUpdateLog(db.Mst_Locations.GetModifiedMembers(temp).ToList(), locationid, user_id))
                    {
                    }
                }

                db.SubmitChanges();

                return "Success~" + Select_Options.LocationID;
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }

        }
        /// <summary>
        /// Moves every active location linked to a station into a new township. The RequestID, not
        /// a user ID, is stored as ModifiedBy.
        /// </summary>
        public static string UpdateMovedTownshipForLocation(string station_id, string township_id, string township_name, string RequestID)
        {
            try
            {
                LINQ_MasterDataContext db = new LINQ_MasterDataContext();
                LINQ_EMRDataContext db2 = new LINQ_EMRDataContext();

                if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update"))
                {
                    return "Error: You don't have permission to update these records.";
                }

                // Get location IDs for the station via LINQ
                var locationRows = db2.EMR_StationLocations
                    .Where(d => d.StationID == station_id && d.Active == true)
                    .ToList();

                // The IDs are gathered in memory and then passed to a Contains filter, so the
                // master-data query can select across the two contexts.
                List<string> location_ids = locationRows.Select(s => s.LocationID).ToList();

                var locations = db.Mst_Locations
                    .Where(c => location_ids.Contains(c.LocationID) && c.Active == true)
                    .ToList();

                foreach (var loc in locations)
                {
                    loc.TownshipID = township_id;
                    loc.ModifiedBy = RequestID;
                    loc.ModifiedOn = System.DateTime.Now;
                    loc.LastAction = System.Guid.NewGuid().ToString();
                    loc.TownshipName = township_name;
                }

                db.SubmitChanges();
                // The count is the number of locations fetched and stamped, whether or not their
                // township actually changed.
                return string.Format("Success: {0} records updated.", locations.Count);
            }
            catch (Exception ex)
            {
                return "Error: " + ex.Message;
            }
        }
        /// <summary>
        /// Builds a JSON array for the active Warehouse locations of one station. A denied read
        /// returns a plain error string, not JSON.
        /// </summary>
        public static string GetAllLocationJSONByUserAccesswithstationid(string RequestID, string station_id)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {
                return "Error : You don't have permission to view this record.";
            }

            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            LINQ_MasterDataContext db2 = new LINQ_MasterDataContext();
            dynamic Jarr = new JArray();
            List<string> stationwarehouse = Controller_EMR_Station.GetStationWarehouse(RequestID);
            List<EMR_StationLocationView> EMR_StationLocationViews;
            if (station_id == "" || station_id == null)
            {
                // An empty or null station_id gives an empty JSON array, but only after the access
                // check has passed.
                return "[]";
            }
            else
            {
                EMR_StationLocationViews = db.EMR_StationLocationViews.Where(c => c.Active == true && c.LocationType == "Warehouse" && c.StationID==station_id).ToList();

                foreach (var s in EMR_StationLocationViews)
                {
                    // Each array entry carries four properties: LocationID, LocationName,
                    // LocationCode and CreatedByCode.
                    dynamic Jobj1 = new JObject();
                    Jobj1.LocationID = s.LocationID;
                    Jobj1.LocationName = s.LocationName;
                    Jobj1.LocationCode = s.LocationCode;
                    Jobj1.CreatedByCode = s.CreatedByCode;
                    Jarr.Add(Jobj1);
                }
            }

            return Jarr.ToString();
        }
    }
}
