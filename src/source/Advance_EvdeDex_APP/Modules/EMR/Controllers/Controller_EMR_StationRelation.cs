/*
 * Maintains the links between a station and its doctors, locations (warehouse and hospital-type
 * places), users, specialities and service items, each kept as rows with an Active flag in the EMR
 * data context. Every link type follows the same pattern: a Save method inserts a row when the
 * link id is empty or null and otherwise edits the loaded row, a Delete method clears Active
 * instead of removing the row, and Get methods read active view rows and return lists or JSON
 * text. Save and Delete catch every exception and report through a tilde-separated string,
 * "Success~" plus an id or "Error~" plus a message. Master lists come from a separate master data
 * context. When a station location is saved as the stock-in/out store, the station's other active
 * locations lose that flag.
 */
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Linq;
using System.Globalization;
using System.Linq;
using System.Xml.Serialization;

namespace BRARETRO.Modules.EMR.Controllers
{
    /// <summary>
    /// All members are static and each method opens its own data contexts, so no tracked entity or
    /// connection state carries from one call to the next.
    /// </summary>
    public class Controller_EMR_StationRelation
    {
        /// <summary>
        /// Program code handed to the access check; in this class only GetStationByLocationID runs
        /// that check.
        /// </summary>
        private static string AccessProgramCode = "EMR";


        #region ==========Update Station Doctors==========

        /// <summary>
        /// Soft-deletes one station-doctor link and stamps who changed it. Returns "Success~" with
        /// nothing after the tilde, "Error~We can't find" when no active row has the id, or
        /// "Error~" plus the exception message.
        /// </summary>
        public static String DeleteStationDoctor(string stationdoctor_id,  string user_id, string RequestID)
        {
            var db = new LINQ_EMRDataContext();
            EMR_StationDoctor record = new EMR_StationDoctor();
            string re = "";

            try
            {
                record = new EMR_StationDoctor();
                // Only active rows match, so a second delete of the same id reports not found
                // instead of changing the row again.
                record = db.EMR_StationDoctors.Where(c => c.StationDoctorID == stationdoctor_id && c.Active == true).FirstOrDefault();
                if (record == null)
                {
                    return re = "Error~We can't find";
                }

                // The row stays in the table; every active-only query in this class skips it from
                // now on.
                record.Active = false;
                record.ModifiedOn = DateTime.Now;
                record.ModifiedBy = user_id;
                // Each write stamps LastAction with a fresh GUID string, so its value differs
                // after every save or delete.
                record.LastAction = Guid.NewGuid().ToString();
                // With ContinueOnConflict all pending updates are attempted and any conflicts are
                // raised together at the end; the catch below turns that into an error string.
                db.SubmitChanges(ConflictMode.ContinueOnConflict);
                re = "Success~";
            }
            catch (Exception ex)
            {
                // Failures never escape the method; callers must split on the tilde to tell
                // success from error.
                re = "Error~" + ex.Message;
            }
            return re;
        }

        /// <summary>
        /// Creates a station-doctor link when stationdoctor_id is empty or null, otherwise edits
        /// the row with that id. In both cases it sets station, doctor and modification stamps,
        /// logs changed columns on edits, and returns "Success~" plus the link id.
        /// </summary>
        public static string SaveStationDoctor(string stationdoctor_id,  string user_id, string station_id, string doctor_id, string RequestID)
        {
            var db = new LINQ_EMRDataContext();
            EMR_StationDoctor record = new EMR_StationDoctor();
            EMR_StationDoctor dup_record = new EMR_StationDoctor();
            string re = "";
            try
            {
                record = new EMR_StationDoctor();
                dup_record = new EMR_StationDoctor();
               
                // An empty id selects the create path; any other value must match an existing row.
                if (stationdoctor_id == "" || stationdoctor_id == null)
                {
                    // A station may hold a given doctor only once among active rows; inactive
                    // (deleted) links don't block a new one. The duplicate check runs only on this
                    // create path.
                    dup_record = db.EMR_StationDoctors.Where(c => c.Active == true && c.StationID == station_id && c.DoctorID==doctor_id).FirstOrDefault();

                    record = new EMR_StationDoctor()
                    {
                        CreatedBy = user_id,
                        CreatedOn = DateTime.Now,
                        Active = true,
                        StationDoctorID = Guid.NewGuid().ToString(),
                        LastAction = Guid.NewGuid().ToString()


                    };
                    if (dup_record == null)
                    {
                        // InsertOnSubmit only queues the row, so the station and doctor values
                        // assigned further down are still written by the later SubmitChanges.
                        db.EMR_StationDoctors.InsertOnSubmit(record);
                        // The new id replaces the empty parameter so the update log below gets a
                        // real key.
                        stationdoctor_id = record.StationDoctorID;
                    }
                    else
                    {
                        throw new Exception("Duplicate Doctors!");
                    }
                  
                }
                else
                {
                    // The edit path loads by id without filtering on Active, so an inactive link
                    // can be edited and keeps its Active value.
                    record = db.EMR_StationDoctors.Where(c => c.StationDoctorID == stationdoctor_id).FirstOrDefault();
                    if (record == null)
                        throw new Exception("System cannot find the record");
                }


                var ci = new CultureInfo("en-US");
                record.ModifiedBy = user_id;
                record.ModifiedOn = DateTime.Now;
                record.LastAction = Guid.NewGuid().ToString();


                


                record.StationID = station_id;


                record.DoctorID = doctor_id;



                #region "Write Update Log"
                // Only rows loaded from the database and then changed appear under Updates; a
                // freshly inserted row is listed as an insert, so only edits are logged.
                // GetModifiedMembers supplies the original and current value of each changed
                // column.
                var the_updated_rec = db.GetChangeSet().Updates.OfType<EMR_StationDoctor>().FirstOrDefault();
                if (the_updated_rec != null)
                {
                    // The save continues whether or not the log write reports success.
                    if (!Controller_SystemLog.WirteUpdateLog(db.EMR_StationDoctors.GetModifiedMembers(the_updated_rec).ToList(), stationdoctor_id, user_id))
                    {
                    }
                }
                #endregion
                // Inserts or updates the link in one SubmitChanges; a database error lands in the
                // catch and nothing is reported as saved.
                db.SubmitChanges();
                re = "Success~" + record.StationDoctorID;
            }
            catch (Exception ex)
            {
                re = "Error~" + ex.Message;
            }
            return re;
        }


        /// <summary>
        /// Returns the station's active doctor links as a JSON array, newest first by CreatedOn.
        /// Only the listed fields are copied, so the remaining properties serialize with their
        /// default values; no match yields an empty array.
        /// </summary>
        public static string GetAllStationDoctorDataJSONbyStation(string station_id, string RequestID)
        {

            LINQ_EMRDataContext dc = new LINQ_EMRDataContext();

            List<EMR_StationDoctorView> rows = dc.EMR_StationDoctorViews.Where(c => c.Active == true && c.StationID== station_id).OrderByDescending(c => c.CreatedOn).Select(c => new EMR_StationDoctorView()
            {
                DoctorID = c.DoctorID,
                StationDoctorID = c.StationDoctorID,
                StationID = c.StationID,
                DoctorNameEnglish = c.DoctorNameEnglish,
                Type = c.Type
            }).ToList();


            // JavaScriptSerializer writes the list as JSON text; the caller receives a string, not
            // objects.
            string re = new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(rows);
            return re;

        }

        /// <summary>
        /// Same as the by-station query but keyed on doctor, and it adds station name and code so a
        /// doctor's stations can be shown by name.
        /// </summary>
        public static string GetAllStationDoctorDataJSONbyDoctor(string doctor_id, string RequestID)
        {

            LINQ_EMRDataContext dc = new LINQ_EMRDataContext();

            List<EMR_StationDoctorView> rows = dc.EMR_StationDoctorViews.Where(c => c.Active == true && c.DoctorID == doctor_id).OrderByDescending(c => c.CreatedOn).Select(c => new EMR_StationDoctorView()
            {
                DoctorID = c.DoctorID,
                StationDoctorID = c.StationDoctorID,
                StationID = c.StationID,
                DoctorNameEnglish = c.DoctorNameEnglish,
                StationName = c.StationName,
                StationCode = c.StationCode,
                Type = c.Type


            }).ToList();


            string re = new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(rows);
            return re;

        }
        /// <summary>
        /// Active doctors from the master context, sorted by English name; RequestID is not used.
        /// </summary>
        public static List<Mst_DoctorView> GetAllDoctor(string RequestID)
        {

            LINQ_MasterDataContext dc = new LINQ_MasterDataContext();

            return dc.Mst_DoctorViews.Where(c => c.Active == true).OrderBy(c => c.DoctorNameEnglish).ToList();
        }
        #endregion


        #region ==========Update Station Locations==========
        /// <summary>
        /// Soft-deletes a station-location link unless that link is the station's stock-in/out
        /// store.
        /// </summary>
        public static String DeleteStationLocation(string stationlocation_id,  string user_id, string RequestID)
        {
            var db = new LINQ_EMRDataContext();
            EMR_StationLocation record = new EMR_StationLocation();
            EMR_StationLocation dup_record = new EMR_StationLocation();
            string re = "";

            try
            {
                record = new EMR_StationLocation();
                dup_record = new EMR_StationLocation();
                // An active row flagged IsStockInOutStore is refused here; the flag has to move to
                // another location through SaveStationLocation first.
                dup_record = db.EMR_StationLocations.Where(c => c.StationLocationID == stationlocation_id && c.IsStockInOutStore == true &&  c.Active == true).FirstOrDefault();
                if (dup_record != null)
                {
                    // Returns a fixed error message and leaves the row untouched.
                    return re = "Error~ပစ္စည်းအရောင်း Warehouse အားဖျတ်ချင်ရင် အခြားတစ်ခုအား ပစ္စည်းအရောင်း Warehouse ပြောင်းပေးရပါမည်။";

                }
                // Reached only for rows that aren't the store; an inactive or unknown id gives the
                // not-found error.
                record = db.EMR_StationLocations.Where(c => c.StationLocationID == stationlocation_id && c.Active==true).FirstOrDefault();
                if (record == null)
                {
                    return re = "Error~We can't find";
                }
                record.Active = false;
                record.ModifiedOn = DateTime.Now;
                record.ModifiedBy = user_id;
                record.LastAction = Guid.NewGuid().ToString();
                db.SubmitChanges(ConflictMode.ContinueOnConflict);
                re = "Success~";
            }
            catch (Exception ex)
            {
                re = "Error~" + ex.Message;
            }
            return re;
        }

        /// <summary>
        /// Creates or edits a station-location link, decides its store flag through
        /// checkIsFirstLoation, and rejects a place that is already linked to another active
        /// record. If the row ends up flagged as the store, a second submit clears the flag on the
        /// station's other active locations.
        /// </summary>
        public static string SaveStationLocation(string stationlocation_id,  string user_id,  string station_id,  string location_id, string isStockInOutwareHouse, string RequestID)
        {
            var db = new LINQ_EMRDataContext();
            EMR_StationLocation record = new EMR_StationLocation();
            EMR_StationLocation dup_record = new EMR_StationLocation();
            EMR_StationLocation loc_record = new EMR_StationLocation();
            string re = "";
            List<EMR_StationLocation> existing_record = new List<EMR_StationLocation>();

            try
            {
                // The caller's flag is replaced before anything else. Example: the station's first
                // warehouse returns true even when "false" was sent, and any non-warehouse place
                // returns false even when "true" was sent.
                isStockInOutwareHouse = checkIsFirstLoation(location_id, station_id, isStockInOutwareHouse).ToString();
                if (stationlocation_id == "" || stationlocation_id == null)
                {
                    // Same place already active on this station: reported as a duplicate below.
                    dup_record = db.EMR_StationLocations.Where(c => c.Active == true && c.StationID == station_id && c.LocationID == location_id).FirstOrDefault();
                    // Any active link for this place, on any station; on the create path a hit
                    // here raises the other-office error after the duplicate check passes.
                    loc_record = db.EMR_StationLocations.Where(c => c.Active == true   && c.LocationID == location_id).FirstOrDefault();

                    record = new EMR_StationLocation()
                    {
                        CreatedBy = user_id,
                        CreatedOn = DateTime.Now,
                        Active = true,
                        StationLocationID = Guid.NewGuid().ToString(),
                        LastAction = Guid.NewGuid().ToString()
                    };
                    // The second operand adds nothing beyond the null test; a non-null row always
                    // fails Equals(null).
                    if (dup_record == null || dup_record.Equals(null))
                    {

                        db.EMR_StationLocations.InsertOnSubmit(record);
                        stationlocation_id = record.StationLocationID;
                      
                    }
                    else
                    {
                        throw new Exception("Duplicate Locations!");
                    }
                }
                else
                {

                    // The edit path loads by id regardless of Active.
                    record = db.EMR_StationLocations.Where(c => c.StationLocationID == stationlocation_id).FirstOrDefault();
                    if (record == null)
                        throw new Exception("System cannot find the record");

                    // The row being edited is excluded so re-saving a link with its current place
                    // is not treated as a clash.
                    loc_record = db.EMR_StationLocations.Where(c => c.Active == true && c.LocationID == location_id && c.StationLocationID !=record.StationLocationID).FirstOrDefault();


                }
                // A place may belong to only one active station link; this check covers both
                // paths, and the thrown message ends up after "Error~".
                if(loc_record != null)
                    throw new Exception("တစ်ခြား Office တွင်ရှိနေသော Place ဖြစ်နေပါသည်။ တစ်ခြား Office တွင်ချိတ်ထားသည့် Record အားဖျက်သိမ်းပြီးမှ ပြန်လည်စာရင်းသွင်းပါ။");




                    var ci = new CultureInfo("en-US");
                record.ModifiedBy = user_id;
                record.ModifiedOn = DateTime.Now;
                record.LastAction = Guid.NewGuid().ToString();




                record.StationID = station_id;
               
              
                record.LocationID = location_id;

                // Case-insensitive: "True" and "TRUE" set the flag, any other text clears it.
                record.IsStockInOutStore = isStockInOutwareHouse.ToLower() == "true" ? true : false;


                #region "Write Update Log"
                var the_updated_rec = db.GetChangeSet().Updates.OfType<EMR_StationLocation>().FirstOrDefault();
                if (the_updated_rec != null)
                {
                    if (!Controller_SystemLog.WirteUpdateLog(db.EMR_StationLocations.GetModifiedMembers(the_updated_rec).ToList(), stationlocation_id, user_id))
                    {
                    }
                }
                #endregion
                // The edited row (and its flag) is saved first; the other rows are cleared in a
                // separate SubmitChanges afterwards.
                db.SubmitChanges();

                // Uses the already normalized flag, so this runs only when the saved row is the
                // store.
                if (isStockInOutwareHouse.ToLower() == "true")
                {
                    // Every other active flagged location of this station is loaded; the current
                    // row is excluded by id.
                    existing_record = db.EMR_StationLocations.Where(c => c.Active == true &&
                                                                     c.StationID == station_id &&
                                                                     c.IsStockInOutStore == true &&
                                                                     c.StationLocationID != record.StationLocationID).ToList();
                    foreach (EMR_StationLocation st in existing_record)
                    {

                        // Changes are tracked by the context and written in the next submit.
                        st.IsStockInOutStore = false;
                      
                    }


                    // If this second submit fails, the first one is already committed, so the new
                    // row keeps its flag while older rows may still carry theirs.
                    db.SubmitChanges();

                }


                re = "Success~" + record.StationLocationID;
            }
            catch (Exception ex)
            {
                re = "Error~" + ex.Message;
            }
            return re;
        }


        /// <summary>
        /// Decides the store flag for a location on a station. An active Warehouse place becomes
        /// the store automatically when the station has no active flagged row, otherwise the
        /// caller's "true"/"false" text decides; any other place or type gives false. Example:
        /// station S with no store plus warehouse W returns true; S already having a store returns
        /// true only for "true".
        /// </summary>
        public static Boolean checkIsFirstLoation(string locationID, string stationID, string IsStockinoutstore)
        {

            var db = new LINQ_EMRDataContext();
            LINQ_MasterDataContext mstdb = new LINQ_MasterDataContext();

            // Place type is read from the master context; a Hospital place or an inactive or
            // unknown id falls through to false.
            Mst_Location mstloc = mstdb.Mst_Locations.Where(c => c.Active == true && c.LocationID == locationID && c.LocationType == "Warehouse").FirstOrDefault();
            if (mstloc != null)
            {

                // Looks for any active flagged row on the station; the location being saved is not
                // excluded, so an edit of the current store also takes the caller-flag branch.
                EMR_StationLocation frec = db.EMR_StationLocations.Where(c => c.Active == true &&
                                                                     c.StationID == stationID &&
                                                                     c.IsStockInOutStore == true).FirstOrDefault();

                if (frec == null)
                {


                    // The first warehouse on a station always becomes the store, whatever the
                    // caller sent.
                    return true;
                }
                else
                {
                    // The text is lowercased before comparing, so the flag must not be null on
                    // this branch.
                    return IsStockinoutstore.ToLower() == "true" ? true : false;
                }
            }
            else
            {
                // Only warehouse places can be the stock-in/out store.
                return false;
            }
        }

        /// <summary>
        /// Active location links of one station and one place type, newest first, serialized as a
        /// JSON array with the store flag included.
        /// </summary>
        public static string GetAllStationLocationDataJSONbyStation(string station_id, string location_type, string RequestID)
        {

            LINQ_EMRDataContext dc = new LINQ_EMRDataContext();

            List<EMR_StationLocationView> rows = dc.EMR_StationLocationViews.Where(c => c.Active == true && c.StationID == station_id && c.LocationType == location_type).OrderByDescending(c => c.CreatedOn).Select(c => new EMR_StationLocationView()
            {
                LocationID = c.LocationID,
                StationLocationID = c.StationLocationID,
                StationID = c.StationID,
                LocationName = c.LocationName,
                LocationType =c.LocationType,
                IsStockInOutStore = c.IsStockInOutStore
            }).ToList();

            string re = new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(rows);
            return re;

        }

        /// <summary>
        /// Active Hospital-type places, optionally limited to a township; an empty or null township
        /// returns all of them. Results are ordered by CreatedBy, not by name.
        /// </summary>
        public static List<Mst_LocationView> GetAllWard(string TownshipID, string RequestID)
        {

            LINQ_MasterDataContext dc = new LINQ_MasterDataContext();
            if (TownshipID == null || TownshipID == "")
            {
                return dc.Mst_LocationViews.Where(c => c.Active == true && c.LocationType == "Hospital" ).OrderBy(c => c.CreatedBy).ToList();

            }
            else
            {
                // Equals translates to a plain equality filter on TownshipID.
                return dc.Mst_LocationViews.Where(c => c.Active == true && c.LocationType == "Hospital" && c.TownshipID.Equals(TownshipID)).OrderBy(c => c.CreatedBy).ToList();

            }
            
        }

        /// <summary>
        /// Hospital-type places in a township that are free for this station: places linked to a
        /// different station by an active row are dropped, places already linked to this station
        /// stay.
        /// </summary>
        public static List<Mst_LocationView> GetAllUnusedWards(string StationID, string TownshipID, string RequestID)
        {
            LINQ_MasterDataContext dc = new LINQ_MasterDataContext();
            LINQ_EMRDataContext dc_emr = new LINQ_EMRDataContext();




            // Without a township the result is empty, unlike GetAllWard which then returns every
            // place.
            if (String.IsNullOrEmpty(TownshipID))
            {
                return new List<Mst_LocationView>();

            }
            else
            {

                // Sorted by name, and the list is materialized before filtering.
                List<Mst_LocationView> list = dc.Mst_LocationViews.Where(c => c.Active == true && c.LocationType == "Hospital" && c.TownshipID == TownshipID).OrderBy(c => c.LocationName).ToList();



                // The filter runs in memory, issuing one Any query against the EMR context per
                // place; 30 places mean 30 extra round trips.
                List<Mst_LocationView> final_list = list.Where(row => !dc_emr.EMR_StationLocationViews.Any(c_station =>
                 c_station.LocationID == row.LocationID && c_station.StationID != StationID && c_station.Active == true)).ToList();



                return final_list;

            }
        }

        /// <summary>
        /// Warehouse counterpart of GetAllWard: same optional township filter, same CreatedBy
        /// ordering.
        /// </summary>
        public static List<Mst_LocationView> GetAllLocation(string TownshipID, string RequestID)
        {

            LINQ_MasterDataContext dc = new LINQ_MasterDataContext();

            if (TownshipID == null || TownshipID == "")
            {
                return dc.Mst_LocationViews.Where(c => c.Active == true && c.LocationType == "Warehouse").OrderBy(c => c.CreatedBy).ToList();

            }
            else
            {

                return dc.Mst_LocationViews.Where(c => c.Active == true && c.LocationType == "Warehouse" && c.TownshipID.Equals(TownshipID)).OrderBy(c => c.CreatedBy).ToList();

            }

        }

        /// <summary>
        /// Warehouse counterpart of GetAllUnusedWards, with the same empty-township result and
        /// per-place query cost.
        /// </summary>
        public static List<Mst_LocationView> GetAllUnusedLocations(string StationID, string TownshipID, string RequestID)
        {
            LINQ_MasterDataContext dc = new LINQ_MasterDataContext();
            LINQ_EMRDataContext dc_emr = new LINQ_EMRDataContext();




            if (String.IsNullOrEmpty(TownshipID))
            {
                return new List<Mst_LocationView>();

            }
            else
            {

                // Only active Warehouse places of the township are considered.
                List<Mst_LocationView> list = dc.Mst_LocationViews.Where(c => c.Active == true && c.LocationType == "Warehouse" && c.TownshipID == TownshipID).OrderBy(c => c.LocationName).ToList();



                // A place linked by an active row to another station is excluded; one linked to
                // this StationID remains selectable.
                List<Mst_LocationView> final_list = list.Where(row => !dc_emr.EMR_StationLocationViews.Any(c_station =>
                 c_station.LocationID == row.LocationID && c_station.StationID != StationID && c_station.Active == true)).ToList();



                return final_list;

            }
        }
        #endregion

        #region ==========Update Station Users==========
        /// <summary>
        /// Soft-deletes a station-user link; same return strings as the other deletes.
        /// </summary>
        public static String DeleteStationUser(string stationuser_id,  string user_id, string RequestID)
        {
            var db = new LINQ_EMRDataContext();
            EMR_StationUser record = new EMR_StationUser();
            string re = "";

            try
            {
                record = new EMR_StationUser();
                record = db.EMR_StationUsers.Where(c => c.StationUserID == stationuser_id && c.Active == true).FirstOrDefault();
                if (record == null)
                {
                    return re = "Error~We can't find";
                }
                record.Active = false;
                record.ModifiedOn = DateTime.Now;
                // Unlike the other deletes, the modifier stamp comes from RequestID, not user_id.
                record.ModifiedBy = RequestID;
                record.LastAction = Guid.NewGuid().ToString();
                db.SubmitChanges(ConflictMode.ContinueOnConflict);
                re = "Success~";
            }
            catch (Exception ex)
            {
                re = "Error~" + ex.Message;
            }
            return re;
        }

        /// <summary>
        /// Links a user to a station. Here user_id is the user being linked, not the acting user;
        /// RequestID supplies CreatedBy on new rows. Saving fails when the user already has an
        /// active link whose department is not "SSBHO".
        /// </summary>
        public static string SaveStationUser(string stationuser_id,  string station_id, string user_id, string RequestID)
        {
            var db = new LINQ_EMRDataContext();
            EMR_StationUser record = new EMR_StationUser();
            EMR_StationUser dup_record = new EMR_StationUser();
            EMR_StationUserView checksecretarypost = new EMR_StationUserView();
            string re = "";
            try
            {
                record = new EMR_StationUser();
                dup_record = new EMR_StationUser();
                checksecretarypost = new EMR_StationUserView();
                if (stationuser_id == "" || stationuser_id == null)
                {
                    // Same user on the same active station is a duplicate.
                    dup_record = db.EMR_StationUsers.Where(c => c.Active == true && c.StationID == station_id && c.UserID==user_id).FirstOrDefault();

                    // CreatedBy takes RequestID, while ModifiedBy below takes the linked user's
                    // id.
                    record = new EMR_StationUser()
                    {
                        CreatedBy = RequestID,
                        CreatedOn = DateTime.Now,
                        Active = true,
                        StationUserID = Guid.NewGuid().ToString(),
                        LastAction = Guid.NewGuid().ToString()


                    };
                    if (dup_record == null)
                    {
                        // The row is queued here, before the department check; if that check
                        // throws, SubmitChanges never runs and the queued insert is dropped with
                        // the context.
                        db.EMR_StationUsers.InsertOnSubmit(record);
                        stationuser_id = record.StationUserID;
                    } else
                    {
                        throw new Exception("Duplicate Users!");
                    }

                    
                }
                else
                {
                    // The edit path loads by id without an Active filter.
                    record = db.EMR_StationUsers.Where(c => c.StationUserID == stationuser_id).FirstOrDefault();
                    if (record == null)
                        throw new Exception("System cannot find the record");
                }
                // Any active link for this user whose DepartmentID differs from "SSBHO" blocks the
                // save; on the edit path the user's own current link can match as well.
                checksecretarypost = db.EMR_StationUserViews.Where(c => c.UserID == user_id && c.DepartmentID != "SSBHO" && c.Active == true).FirstOrDefault();
                // Fields are written and saved only when no such link exists.
                if (checksecretarypost ==null)
                {
                    var ci = new CultureInfo("en-US");
                    record.ModifiedBy = user_id;
                    record.ModifiedOn = DateTime.Now;
                    record.LastAction = Guid.NewGuid().ToString();




                    record.StationID = station_id;




                    record.UserID = user_id;



                    #region "Write Update Log"
                    // Edits show up under Updates; new rows don't, so only edits are logged.
                    var the_updated_rec = db.GetChangeSet().Updates.OfType<EMR_StationUser>().FirstOrDefault();
                    if (the_updated_rec != null)
                    {
                        if (!Controller_SystemLog.WirteUpdateLog(db.EMR_StationUsers.GetModifiedMembers(the_updated_rec).ToList(), stationuser_id, user_id))
                        {
                        }
                    }
                    #endregion
                    db.SubmitChanges();
                    re = "Success~" + record.StationUserID;
                }
                else
                {
                    // The fixed message is returned after "Error~" by the catch below.
                    throw new Exception("ဒီUser နှင့် ချိတ်ဆက်ထားသော ဆေးခန်းသည် ရှိပြီးသား ဖြစ်သည်။");
                }
            }
            catch (Exception ex)
            {
                re = "Error~" + ex.Message;
            }
            return re;
        }


        /// <summary>
        /// Active users of a station as a JSON array, newest link first.
        /// </summary>
        public static string GetAllStationUserDataJSONbyStation(string station_id, string RequestID)
        {

            LINQ_EMRDataContext dc = new LINQ_EMRDataContext();

            List<EMR_StationUserView> rows = dc.EMR_StationUserViews.Where(c => c.Active == true && c.StationID== station_id).OrderByDescending(c => c.CreatedOn).Select(c => new EMR_StationUserView()
            {
                UserID = c.UserID,
                StationUserID = c.StationUserID,
                StationID = c.StationID,
                UserName = c.UserName
            }).ToList();


            string re = new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(rows);
            return re;

        }

        /// <summary>
        /// All active stations of a user as JSON, including station names; no ordering is applied,
        /// so row order is left to the database.
        /// </summary>
        public static string GetAllStationJSONbyUser(string sysuser_id, string RequestID)
        {

            LINQ_EMRDataContext dc = new LINQ_EMRDataContext();

            List<EMR_StationUserView> rows = dc.EMR_StationUserViews.Where(c => c.Active == true && c.UserID == sysuser_id).Select(c => new EMR_StationUserView()
            {
                UserID = c.UserID,
                StationUserID = c.StationUserID,
                StationID = c.StationID,
                UserName = c.UserName,
                StationName = c.StationName
            }).ToList();


            string re = new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(rows);
            return re;

        }

        /// <summary>
        /// Returns the requesting user's most recently created active station link as a single JSON
        /// object, including the clinic type name. RequestID is compared with UserID directly.
        /// </summary>
        public static string GetStationJSONbyUser( string RequestID)
        {
            LINQ_EMRDataContext dc = new LINQ_EMRDataContext();

            // The anonymous type carries only these six fields; FirstOrDefault keeps just the
            // newest row.
            var rows = dc.EMR_StationUserViews.Where(c => c.Active == true && c.UserID == RequestID).OrderByDescending(c => c.CreatedOn).Select(c => new
            {
                UserID = c.UserID,
                StationUserID = c.StationUserID,
                StationID = c.StationID,
                UserName = c.UserName,
                StationName = c.StationName,
                ClinicTypeName = c.ClinicTypeName

            }).FirstOrDefault();


            // When the user has no active link, the serialized value is the JSON literal null.
            string re = new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(rows);
            return re;

        }

        /// <summary>
        /// Active stations ordered by CreatedBy; RequestID is not used.
        /// </summary>
        public static List<EMR_StationView> GetAllStation(string RequestID)
        {

            LINQ_EMRDataContext dc = new LINQ_EMRDataContext();

            return dc.EMR_StationViews.Where(c => c.Active == true).OrderBy(c => c.CreatedBy).ToList();

        }

        /// <summary>
        /// Active system users from the master context, sorted by user name.
        /// </summary>
        public static List<Sys_UserView> GetAllUser(string RequestID)
        {

            LINQ_MasterDataContext dc = new LINQ_MasterDataContext();

            return dc.Sys_UserViews.Where(c => c.Active == true).OrderBy(c => c.UserName).ToList();
        }
        #endregion



        #region ==========Update Station Specialities==========
        /// <summary>
        /// Soft-deletes a station-speciality link; same lookup, stamps and return strings as the
        /// other deletes.
        /// </summary>
        public static String DeleteStationSpeciality(string stationspeciality_id,  string user_id, string RequestID)
        {
            var db = new LINQ_EMRDataContext();
            EMR_StationSpeciality record = new EMR_StationSpeciality();
            string re = "";

            try
            {
                record = new EMR_StationSpeciality();
                record = db.EMR_StationSpecialities.Where(c => c.StationSpecialityID == stationspeciality_id && c.Active == true).FirstOrDefault();
                if (record == null)
                {
                    return re = "Error~We can't find";
                }
                record.Active = false;
                record.ModifiedOn = DateTime.Now;
                record.ModifiedBy = user_id;
                record.LastAction = Guid.NewGuid().ToString();
                db.SubmitChanges(ConflictMode.ContinueOnConflict);
                re = "Success~";
            }
            catch (Exception ex)
            {
                re = "Error~" + ex.Message;
            }
            return re;
        }
        /// <summary>
        /// Soft-deletes a station-item link; an inactive or unknown id gives the not-found error.
        /// </summary>
        public static String DeleteStationItem(string stationitem_id,  string user_id, string RequestID)
        {
            var db = new LINQ_EMRDataContext();
            EMR_StationItem record = new EMR_StationItem();
            string re = "";

            try
            {
                record = new EMR_StationItem();
                record = db.EMR_StationItems.Where(c => c.StationItemID == stationitem_id && c.Active == true).FirstOrDefault();
                if (record == null)
                {
                    return re = "Error~We can't find";
                }
                record.Active = false;
                record.ModifiedOn = DateTime.Now;
                record.ModifiedBy = user_id;
                record.LastAction = Guid.NewGuid().ToString();
                db.SubmitChanges(ConflictMode.ContinueOnConflict);
                re = "Success~";
            }
            catch (Exception ex)
            {
                re = "Error~" + ex.Message;
            }
            return re;
        }
        /// <summary>
        /// Attaches every active master speciality that the station doesn't yet hold. Each new row
        /// is submitted on its own, so a failure part-way keeps the rows already saved and still
        /// returns an error string.
        /// </summary>
        public static string SaveStationSpeciality_All(string user_id, string station_id, string RequestID)
        {
            var db = new LINQ_EMRDataContext();
            LINQ_MasterDataContext mstdb = new LINQ_MasterDataContext();

            EMR_StationSpeciality record = new EMR_StationSpeciality();
            EMR_StationSpeciality dup_record = new EMR_StationSpeciality();
            List<EMR_Speciality> m_records = new List<EMR_Speciality>();
            string re = "";

            try
            {


                // With an empty or null station nothing is inserted, yet the method still returns
                // "Success~".
                if (station_id != "" &&  station_id != null)
                {

                    // Specialities are read from the master context, while station links go to the
                    // EMR context.
                    m_records = mstdb.EMR_Specialities.Where(c => c.Active == true).ToList();


                    foreach (var row in m_records)
                    {
                        // One query per speciality; an active existing link means that speciality
                        // is skipped, so running this twice adds nothing the second time.
                        dup_record = db.EMR_StationSpecialities.Where(c => c.Active == true && c.StationID == station_id && c.SpecialityID == row.SpecialityID).FirstOrDefault();

                        if (dup_record == null)
                        {
                            record = new EMR_StationSpeciality()
                            {
                                CreatedBy = user_id,
                                CreatedOn = DateTime.Now,
                                Active = true,
                                StationSpecialityID = Guid.NewGuid().ToString(),
                                LastAction = Guid.NewGuid().ToString()


                            };
                            // Fields assigned after InsertOnSubmit are still part of the insert
                            // because the submit comes later.
                            db.EMR_StationSpecialities.InsertOnSubmit(record);


                            var ci = new CultureInfo("en-US");
                            record.ModifiedBy = user_id;
                            record.ModifiedOn = DateTime.Now;
                            record.LastAction = Guid.NewGuid().ToString();
                            record.StationID = station_id;
                            record.SpecialityID = row.SpecialityID;







                            #region "Write Update Log"
                            // A new row counts as an insert rather than an update, so this lookup
                            // finds a row only if the context holds an edited
                            // EMR_StationSpeciality.
                            var the_updated_rec = db.GetChangeSet().Updates.OfType<EMR_StationSpeciality>().FirstOrDefault();
                            if (the_updated_rec != null)
                            {
                                if (!Controller_SystemLog.WirteUpdateLog(db.EMR_StationSpecialities.GetModifiedMembers(the_updated_rec).ToList(), record.StationSpecialityID, user_id))
                                {
                                }
                            }
                            #endregion
                            // Submitting inside the loop commits each speciality separately rather
                            // than all or none.
                            db.SubmitChanges();
                        }




                    }



                }

                // The message carries no id because several rows may have been created.
                re = "Success~";
            }
            catch (Exception ex)
            {
                re = "Error~" + ex.Message;
            }
            return re;
        }



        /// <summary>
        /// Same create-or-edit pattern as SaveStationDoctor, for a service item on a station;
        /// returns "Success~" plus the link id.
        /// </summary>
        public static string SaveStationItem(string stationitem_id,  string user_id,  string station_id,  string item_id, string RequestID)
        {
            var db = new LINQ_EMRDataContext();
            EMR_StationItem record = new EMR_StationItem();
            EMR_StationItem dup_record = new EMR_StationItem();
            string re = "";
            try
            {
                record = new EMR_StationItem();
                dup_record = new EMR_StationItem();
               
                if (stationitem_id == "" || stationitem_id == null)
                {
                    // An item may appear once among a station's active links; the check runs only
                    // when creating.
                    dup_record = db.EMR_StationItems.Where(c => c.Active == true && c.StationID == station_id && c.ItemID==item_id).FirstOrDefault();

                    record = new EMR_StationItem()
                    {
                        CreatedBy = user_id,
                        CreatedOn = DateTime.Now,
                        Active = true,
                        StationItemID = Guid.NewGuid().ToString(),
                        LastAction = Guid.NewGuid().ToString()


                    };
                    if (dup_record == null)
                    {
                        db.EMR_StationItems.InsertOnSubmit(record);
                        stationitem_id = record.StationItemID;
                    }
                    else
                    {
                        throw new Exception("Dupilcate Services!");
                    }
                  
                }
                else
                {
                    // Edits load by id regardless of Active.
                    record = db.EMR_StationItems.Where(c => c.StationItemID == stationitem_id).FirstOrDefault();
                    if (record == null)
                        throw new Exception("System cannot find the record");
                }


                var ci = new CultureInfo("en-US");
                record.ModifiedBy = user_id;
                record.ModifiedOn = DateTime.Now;
                record.LastAction = Guid.NewGuid().ToString();


                





                record.StationID = station_id;


                record.ItemID = item_id;



                #region "Write Update Log"
                // Only edited rows produce a log entry; the log key is the link id.
                var the_updated_rec = db.GetChangeSet().Updates.OfType<EMR_StationItem>().FirstOrDefault();
                if (the_updated_rec != null)
                {
                    if (!Controller_SystemLog.WirteUpdateLog(db.EMR_StationItems.GetModifiedMembers(the_updated_rec).ToList(), stationitem_id, user_id))
                    {
                    }
                }
                #endregion
                db.SubmitChanges();
                re = "Success~" + record.StationItemID;
            }
            catch (Exception ex)
            {
                re = "Error~" + ex.Message;
            }
            return re;
        }
        /// <summary>
        /// Same create-or-edit pattern for a speciality on a station; duplicates are checked only
        /// on create and only among active rows.
        /// </summary>
        public static string SaveStationSpeciality(string stationspeciality_id, string user_id, string station_id, string speciality_id, string RequestID)
        {
            var db = new LINQ_EMRDataContext();
            EMR_StationSpeciality record = new EMR_StationSpeciality();
            EMR_StationSpeciality dup_record = new EMR_StationSpeciality();
            string re = "";
            try
            {
                record = new EMR_StationSpeciality();
                dup_record = new EMR_StationSpeciality();
               
                if (stationspeciality_id == "" || stationspeciality_id == null)
                {
                    dup_record = db.EMR_StationSpecialities.Where(c => c.Active == true && c.StationID == station_id && c.SpecialityID==speciality_id).FirstOrDefault();

                    record = new EMR_StationSpeciality()
                    {
                        CreatedBy = user_id,
                        CreatedOn = DateTime.Now,
                        Active = true,
                        StationSpecialityID = Guid.NewGuid().ToString(),
                        LastAction = Guid.NewGuid().ToString()


                    };
                    if (dup_record == null)
                    {
                        db.EMR_StationSpecialities.InsertOnSubmit(record);
                        stationspeciality_id = record.StationSpecialityID;
                    }
                    else
                    {
                        throw new Exception("Dupilcate Specialities!");
                    }
                  
                }
                else
                {
                    record = db.EMR_StationSpecialities.Where(c => c.StationSpecialityID == stationspeciality_id).FirstOrDefault();
                    if (record == null)
                        throw new Exception("System cannot find the record");
                }


                var ci = new CultureInfo("en-US");
                record.ModifiedBy = user_id;
                record.ModifiedOn = DateTime.Now;
                record.LastAction = Guid.NewGuid().ToString();


                





                record.StationID = station_id;


                // Changing the speciality on an edit is allowed and is not checked against the
                // station's other links.
                record.SpecialityID = speciality_id;



                #region "Write Update Log"
                var the_updated_rec = db.GetChangeSet().Updates.OfType<EMR_StationSpeciality>().FirstOrDefault();
                if (the_updated_rec != null)
                {
                    if (!Controller_SystemLog.WirteUpdateLog(db.EMR_StationSpecialities.GetModifiedMembers(the_updated_rec).ToList(), stationspeciality_id, user_id))
                    {
                    }
                }
                #endregion
                db.SubmitChanges();
                re = "Success~" + record.StationSpecialityID;
            }
            catch (Exception ex)
            {
                re = "Error~" + ex.Message;
            }
            return re;
        }


        /// <summary>
        /// Active items of a station as JSON, ordered by item name in descending (Z to A) order.
        /// </summary>
        public static string GetAllStationItemDataJSONbyStation(string station_id, string RequestID)
        {

            LINQ_EMRDataContext dc = new LINQ_EMRDataContext();

            List<EMR_StationItemView> rows = dc.EMR_StationItemViews.Where(c => c.Active == true && c.StationID== station_id).OrderByDescending(c => c.ItemName).Select(c => new EMR_StationItemView()
            {
                ItemID = c.ItemID,
                StationItemID = c.StationItemID,
                StationID = c.StationID,
                ItemName = c.ItemName

            }).ToList();


            string re = new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(rows);
            return re;

        }


        /// <summary>
        /// Active specialities of a station as JSON, newest first.
        /// </summary>
        public static string GetAllStationSpecialityDataJSONbyStation(string station_id, string RequestID)
        {

            LINQ_EMRDataContext dc = new LINQ_EMRDataContext();

            List<EMR_StationSpecialityView> rows = dc.EMR_StationSpecialityViews.Where(c => c.Active == true && c.StationID== station_id).OrderByDescending(c => c.CreatedOn).Select(c => new EMR_StationSpecialityView()
            {
                SpecialityID = c.SpecialityID,
                StationSpecialityID = c.StationSpecialityID,
                StationID = c.StationID,
                SpecialityTitle = c.SpecialityTitle

            }).ToList();


            string re = new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(rows);
            return re;

        }

        /// <summary>
        /// Active master specialities sorted by title; RequestID is not used.
        /// </summary>
        public static List<EMR_SpecialityView> GetAllSpeciality(string RequestID)
        {

            LINQ_MasterDataContext dc = new LINQ_MasterDataContext();

            return dc.EMR_SpecialityViews.Where(c => c.Active == true).OrderBy(c => c.SpecialityTitle).ToList();
        }
        #endregion


        #region ==========Update Station Items==========


        /// <summary>
        /// Active items whose ItemType contains "Service" or "Birth" and whose ClinicTypeID
        /// contains the given id; these are substring matches, so a ClinicTypeID of "A,B" matches
        /// "B".
        /// </summary>
        public static List<EMR_ItemVIew> GetAllItem(string RequestID, string ClinicTypeID)
        {

            LINQ_MasterDataContext dc = new LINQ_MasterDataContext();
            LINQ_EMRDataContext idc = new LINQ_EMRDataContext();

            // The EMR context above is not queried; only master data is read.
            return dc.EMR_ItemVIews.Where(c => c.Active == true && (c.ItemType.Contains("Service") || c.ItemType.Contains("Birth")) && c.ClinicTypeID.Contains(ClinicTypeID)).OrderBy(c => c.ItemName).ToList();
        }


        /// <summary>
        /// Active stations of the requesting user as JSON, newest first, with station code and
        /// name.
        /// </summary>
        public static string GetStationsByUserID( string RequestID)
        {

            LINQ_EMRDataContext dc = new LINQ_EMRDataContext();

            List<EMR_StationUserView> rows = dc.EMR_StationUserViews.Where(c => c.Active == true && c.UserID== RequestID).OrderByDescending(c => c.CreatedOn).Select(c => new EMR_StationUserView()
            {
                UserID = c.UserID,
                UserName =c.UserName,
                StationUserID = c.StationUserID,
                StationID = c.StationID,
                StationCode = c.StationCode,
                StationName = c.StationName

            }).ToList();


            string re = new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(rows);
            return re;

        }

        #endregion

        /// <summary>
        /// Returns the active station link for a place, or null when none exists. The access check
        /// runs first and throws outside any catch, so callers see an exception rather than an
        /// error string.
        /// </summary>
        public static EMR_StationLocationView GetStationByLocationID(string location_id, string RequestID)
        {
            // Requires "read" permission on the EMR program for the requester.
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("Error : You don't have permission to view this record.");
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            // If several active links share the place, the first returned row wins.
            return db.EMR_StationLocationViews.Where(c => c.LocationID == location_id && c.Active == true).FirstOrDefault();

        }


        /// <summary>
        /// Attaches every active master service item of a clinic type that the station doesn't yet
        /// hold, submitting each new row on its own.
        /// </summary>
        public static string SaveStationItem_All(string user_id, string station_id, string clinic_type_id, string RequestID)
        {
            var db = new LINQ_EMRDataContext();
            LINQ_MasterDataContext mstdb = new LINQ_MasterDataContext();

            EMR_StationItem record = new EMR_StationItem();
            EMR_StationItem dup_record = new EMR_StationItem();
            List<EMR_Item> m_records = new List<EMR_Item>();
            string re = "";

            try
            {


                // With an empty or null station nothing happens and "Success~" is still returned.
                if (station_id != "" && station_id != null)
                {

                    // ItemType must equal "Service" exactly here, whereas GetAllItem matches by
                    // substring and also includes "Birth"; ClinicTypeID is still a substring
                    // match.
                    m_records = mstdb.EMR_Items.Where(c => c.Active == true &&
                                                      c.ItemType == "Service" &&
                                                          c.ClinicTypeID.Contains(clinic_type_id)).ToList();

                    foreach (var row in m_records)
                    {
                        // An active existing link skips the item, so repeated runs add nothing
                        // new.
                        dup_record = db.EMR_StationItems.Where(c => c.Active == true && c.StationID == station_id && c.ItemID == row.ItemID).FirstOrDefault();

                        if (dup_record == null)
                        {
                            record = new EMR_StationItem()
                            {
                                CreatedBy = user_id,
                                CreatedOn = DateTime.Now,
                                Active = true,
                                StationItemID = Guid.NewGuid().ToString(),
                                LastAction = Guid.NewGuid().ToString()


                            };
                            db.EMR_StationItems.InsertOnSubmit(record);


                            var ci = new CultureInfo("en-US");
                            record.ModifiedBy = user_id;
                            record.ModifiedOn = DateTime.Now;
                            record.LastAction = Guid.NewGuid().ToString();
                            record.StationID = station_id;
                            record.ItemID = row.ItemID;







                            #region "Write Update Log"
                            var the_updated_rec = db.GetChangeSet().Updates.OfType<EMR_StationItem>().FirstOrDefault();
                            if (the_updated_rec != null)
                            {
                                if (!Controller_SystemLog.WirteUpdateLog(db.EMR_StationItems.GetModifiedMembers(the_updated_rec).ToList(), record.StationItemID, user_id))
                                {
                                }
                            }
                            #endregion
                            // Each item commits separately; an exception stops the loop, earlier
                            // items stay saved and the caller gets "Error~".
                            db.SubmitChanges();

                        }




                    }



                }

                // The success message carries no id because any number of rows, including none,
                // may have been added.
                re = "Success~";
            }
            catch (Exception ex)
            {
                re = "Error~" + ex.Message;
            }
            return re;
        }
    }
}
