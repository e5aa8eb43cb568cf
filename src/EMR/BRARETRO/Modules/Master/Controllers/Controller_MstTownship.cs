/*
 * Reads and writes township master records through LINQ to SQL data contexts, and also lists
 * township offices. Each method opens its own context or contexts, so no state is shared between
 * calls and nothing needs calling first. Read methods keep only rows with Active true and return
 * either entity lists or JSON strings. Write methods return "Success~" or "Error~" followed by a
 * message instead of throwing, and deletion is soft: it only clears Active. Two listing methods
 * scope their results to the requesting user, who is looked up by RequestID among the system
 * users.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using BRARETRO.Modules.Master.LINQS;
using BRARETRO.Modules.EMR.LINQs;
using LINQ_MasterDataContext = BRARETRO.Modules.Master.LINQS.LINQ_MasterDataContext;
using BRARETRO.Modules.SYSTEM.LINQS;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace BRARETRO.Modules.Master.Controllers
{
    public class Controller_MstTownship
    {
        /// <summary>
        /// Returns every active township, ordered by TownshipCode descending; RequestID is not used
        /// in the query.
        /// </summary>
        public static List<Mst_TownshipView> GetAllTownship(string RequestID)
        {
            LINQ_MasterDataContext db = new LINQ_MasterDataContext();
            return db.Mst_TownshipViews.Where(c => c.Active == true)
                .OrderByDescending(c => c.TownshipCode).ToList();
        }

        /// <summary>
        /// Yields null when no township has this ID or when the matching row is inactive.
        /// </summary>
        public static Mst_TownshipView GetTownship(string Township_id, string RequestID)
        {
            LINQ_MasterDataContext db = new LINQ_MasterDataContext();
            return db.Mst_TownshipViews.Where(c => c.TownshipID == Township_id && c.Active == true).FirstOrDefault();
        }

        /// <summary>
        /// Builds a JSON array of township ID, name, code and CreatedByCode that the user
        /// identified by RequestID may see. Department "SSBHO" and the "Pharmacy Administrator"
        /// role both get every active township; any other user gets only the townships of their
        /// active stations.
        /// </summary>
        public static string GetAllTownshipJSONByUserAccess(string RequestID)
        {
            LINQ_EMRDataContext edb = new LINQ_EMRDataContext();
            LINQ_MasterDataContext db = new LINQ_MasterDataContext();
            LINQ_SYSTEMDataContext sdb = new LINQ_SYSTEMDataContext();
            var user = sdb.SysUserViews.Where(c => c.Active == true && c.UserID == RequestID).FirstOrDefault();
            // Throws rather than returning an error string, so callers must catch an unknown or
            // inactive user.
            if(user == null)
                throw new Exception("User Not Found");
            JArray json = new JArray();
            if(user.DepartmentID != "SSBHO"){
                if (user.RoleName == "Pharmacy Administrator")
                {
                    // The projection copies only the four fields that are written to JSON below;
                    // no ordering is applied in this branch.
                    var ls = db.Mst_TownshipViews.Where(c => c.Active == true)
                        .Select(c => new Mst_TownshipView()
                        {
                            TownshipID = c.TownshipID,
                            TownshipName = c.TownshipName,
                            TownshipCode = c.TownshipCode,
                            CreatedByCode = c.CreatedByCode
                        }).ToList();

                    foreach (var filter in ls)
                    {
                        JObject job = new JObject();
                        job["TownshipID"] = filter.TownshipID;
                        job["TownshipName"] = filter.TownshipName;
                        job["TownshipCode"] = filter.TownshipCode;
                        job["CreatedByCode"] = filter.CreatedByCode;
                        json.Add(job);
                    }
                }
                else
                {
                    //-------user with station-------//
                    var station_user = edb.EMR_StationUserViews.Where(c => c.Active == true && c.UserID == RequestID).ToList();
                    // One query per station row; a township is added once per station, so two
                    // stations in the same township give two identical entries.
                    foreach (var row in station_user)
                    {
                        var station = edb.EMR_StationViews.Where(c => c.Active == true && c.StationID == row.StationID).FirstOrDefault();
                        // Stations that are inactive or missing are skipped silently, as are
                        // stations whose township is inactive.
                        if (station != null)
                        {
                            var township = db.Mst_TownshipViews.Where(c => c.Active == true && c.TownshipID == station.TownshipID)
                                .Select(c => new Mst_TownshipView()
                                {
                                    TownshipID = c.TownshipID,
                                    TownshipName = c.TownshipName,
                                    TownshipCode = c.TownshipCode,
                                    CreatedByCode = c.CreatedByCode
                                }).FirstOrDefault();
                            if (township != null)
                            {
                                JObject job = new JObject();
                                job["TownshipID"] = township.TownshipID;
                                job["TownshipName"] = township.TownshipName;
                                job["TownshipCode"] = township.TownshipCode;
                                job["CreatedByCode"] = township.CreatedByCode;
                                json.Add(job);
                            }
                        }
                    }
                }

                
            }
            else
            {
                // Same unscoped listing as the "Pharmacy Administrator" branch, used for every
                // "SSBHO" department user whatever their role.
                var ls = db.Mst_TownshipViews.Where(c => c.Active == true)
                        .Select(c => new Mst_TownshipView()
                        {
                            TownshipID = c.TownshipID,
                            TownshipName = c.TownshipName,
                            TownshipCode = c.TownshipCode,
                            CreatedByCode = c.CreatedByCode
                        }).ToList();

                foreach (var filter in ls)
                {
                    JObject job = new JObject();
                    job["TownshipID"] = filter.TownshipID;
                    job["TownshipName"] = filter.TownshipName;
                    job["TownshipCode"] = filter.TownshipCode;
                    job["CreatedByCode"] = filter.CreatedByCode;
                    json.Add(job);
                }
            }


            return json.ToString();
        }

        /// <summary>
        /// Soft-deletes a township by clearing Active and stamping the modifier, time and a fresh
        /// LastAction GUID. Returns "Success~" on success. It returns "Error~We can't find" when no
        /// active row has this ID, which includes a row already deleted, and "Error~" plus the
        /// exception message on any other failure.
        /// </summary>
        public static string DeleteTownship(string Township_id, string user_id, string RequestID)
        {

            LINQ_MasterDataContext db = new LINQ_MasterDataContext();
            try
            {
                Mst_Township rec = new Mst_Township();
                rec = db.Mst_Townships.Where(c => c.TownshipID == Township_id && c.Active == true).FirstOrDefault();
                if (rec == null)
                    return "Error~We can't find";
                rec.Active = false;
                rec.ModifiedOn = DateTime.Now;
                rec.ModifiedBy = user_id;
                rec.LastAction = Guid.NewGuid().ToString();
                // ContinueOnConflict makes LINQ to SQL attempt all pending updates and report
                // conflicts together after the attempt, rather than stopping at the first one.
                db.SubmitChanges(System.Data.Linq.ConflictMode.ContinueOnConflict);
                return "Success~";
            }
            catch (Exception e)
            { return "Error~" + e.Message; }
        }

        /// <summary>
        /// Inserts or updates a township and returns "Success~" plus its TownshipID. An empty or
        /// null Township_id means insert; any other value means update that record whether or not
        /// it is active. Exceptions are turned into "Error~" strings, including the "cannot find"
        /// case thrown below.
        /// </summary>
        public static string SaveTownship(string Township_id, string user_id, string Township_code, string Township_name,
            string Township_name2, string note, string region_id, string RequestID)
        {

            LINQ_MasterDataContext db;
            Mst_Township record;
            try
            {
                db = new LINQ_MasterDataContext();
                record = new Mst_Township();
                // Insert path: first look for an active township that already uses the requested
                // code.
                if (Township_id == "" || Township_id == null)
                {
                    // Township_id is empty or null on this path, so this effectively finds any
                    // active row with the same TownshipCode.
                    record = db.Mst_Townships.Where(c => c.TownshipCode == Township_code && c.Active == true
                        && (Township_id == "" || (Township_id != "" && c.TownshipID != Township_id))).FirstOrDefault();
                    if (record == null)
                    {
                        // New rows get generated GUID strings for both TownshipID and LastAction.
                        // Township_id is updated so later code sees the new key.
                        record = new Mst_Township()
                        {
                            CreatedBy = user_id,
                            CreatedOn = DateTime.Now,
                            Active = true,
                            TownshipID = Guid.NewGuid().ToString(),
                            LastAction = Guid.NewGuid().ToString()
                        };
                        db.Mst_Townships.InsertOnSubmit(record);
                        Township_id = record.TownshipID;
                    }
                    else
                    {
                        // A row was found by matching this code, so this returns the duplicate
                        // error and nothing is inserted.
                        if (record.TownshipCode == Township_code)
                            return "Error~Duplicate Township Code";
                    }

                }
                else
                {
                    // The update lookup does not filter on Active, so an inactive township can be
                    // edited.
                    record = db.Mst_Townships.Where(c => c.TownshipID == Township_id).FirstOrDefault();
                    if (record == null)
                        throw new Exception("System cannot find the record");
                }
                // Runs for both insert and update: audit fields and every editable column are
                // overwritten from the arguments, so passing null clears a column.
                record.ModifiedBy = user_id;
                record.ModifiedOn = DateTime.Now;
                record.LastAction = Guid.NewGuid().ToString();
                record.TownshipCode = Township_code;
                record.TownshipName = Township_name;
                record.TownshipName2 = Township_name2;
                record.RegionID = region_id;
                record.Note = note;
                // A single SubmitChanges commits either the insert or the update. For example, a
                // new code "T01" with an empty ID becomes one inserted row and returns "Success~"
                // plus the new GUID.
                db.SubmitChanges();
                return "Success~" + record.TownshipID;
            }
            catch (Exception e)
            {
                return "Error~" + e.Message;
            }
        }

        /// <summary>
        /// Lists all active townships by code descending as JSON with ID, code and both names. Note
        /// is fetched in the projection but is not written to the output objects.
        /// </summary>
        public static string GetAllTownshipJSON(string RequestID)
        {
            LINQ_MasterDataContext db = new LINQ_MasterDataContext();
            var ls = db.Mst_TownshipViews.Where(c => c.Active == true)
                .OrderByDescending(c => c.TownshipCode)
                .Select(c => new Mst_TownshipView()
                {
                    TownshipID = c.TownshipID,
                    TownshipCode = c.TownshipCode,
                    TownshipName = c.TownshipName,
                    TownshipName2 = c.TownshipName2,
                    Note = c.Note
                }).ToList();
            JArray arr = new JArray();

            foreach (var filter in ls)
            {
                JObject jrow = new JObject();
                jrow["TownshipID"] = filter.TownshipID;
                jrow["TownshipCode"] = filter.TownshipCode;
                jrow["TownshipName"] = filter.TownshipName;
                jrow["TownshipName2"] = filter.TownshipName2;
                arr.Add(jrow);
            }
            return arr.ToString();
        }

        /// <summary>
        /// Lists active townships of one region as JSON, scoped like
        /// GetAllTownshipJSONByUserAccess. An empty or null region_id returns "[]" before the user
        /// is checked, so an unknown user only causes an exception when a region is given.
        /// </summary>
        public static string GetAllTownshipJSONWithRegion(string RequestID,string region_id)
        {
            LINQ_MasterDataContext db = new LINQ_MasterDataContext();
            LINQ_SYSTEMDataContext sdb = new LINQ_SYSTEMDataContext();
            LINQ_EMRDataContext edb = new LINQ_EMRDataContext();
            // The user lookup always runs, even when the region check below returns early.
            var user = sdb.SysUserViews.Where(c => c.Active == true && c.UserID == RequestID).FirstOrDefault();
            if (region_id == "" || region_id == null)
            {
                return JsonConvert.SerializeObject(new JArray());
            }
            else
            {
                if (user == null)
                    throw new Exception("User Not Found");
                if (user.DepartmentID != "SSBHO")
                {
                    if (user.RoleName == "Pharmacy Administrator")
                    {
                        // JavaScriptSerializer writes every public property of the view objects,
                        // so properties not set in this projection appear with default values.
                        // This output shape differs from the JArray-built strings elsewhere.
                        var ls = db.Mst_TownshipViews.Where(c => c.RegionID == region_id && c.Active == true)
                        .OrderByDescending(c => c.TownshipCode)
                        .Select(c => new Mst_TownshipView()
                        {
                            TownshipID = c.TownshipID,
                            TownshipCode = c.TownshipCode,
                            TownshipName = c.TownshipName,
                            TownshipName2 = c.TownshipName2,
                            Note = c.Note
                        }).ToList();
                        var js = new System.Web.Script.Serialization.JavaScriptSerializer();
                        return js.Serialize(ls);
                    }
                    else
                    {
                        // Takes only the user's first active station assignment, so here a user
                        // linked to several stations sees at most one township.
                        var station_user = edb.EMR_StationUserViews.Where(c => c.Active == true && c.UserID == RequestID).FirstOrDefault();
                        // A user without a station, or with an inactive station, gets an empty
                        // array rather than an error.
                        if (station_user == null)
                            return JsonConvert.SerializeObject(new JArray());
                        var station = edb.EMR_StationViews.Where(c => c.Active == true && c.StationID == station_user.StationID).FirstOrDefault();
                        if (station == null)
                            return JsonConvert.SerializeObject(new JArray());
                        // Returns at most the station's own township, and only when that township
                        // belongs to the requested region.
                        var ls = db.Mst_TownshipViews.Where(c => c.RegionID == region_id && c.Active == true && c.TownshipID == station.TownshipID)
                        .OrderByDescending(c => c.TownshipCode)
                        .Select(c => new Mst_TownshipView()
                        {
                            TownshipID = c.TownshipID,
                            TownshipCode = c.TownshipCode,
                            TownshipName = c.TownshipName,
                            TownshipName2 = c.TownshipName2,
                            Note = c.Note
                        }).ToList();
                        var js = new System.Web.Script.Serialization.JavaScriptSerializer();
                        return js.Serialize(ls);
                    }
                }
                else
                {
                    // "SSBHO" users are unrestricted within the region regardless of role.
                    var ls = db.Mst_TownshipViews.Where(c => c.RegionID == region_id && c.Active == true)
                        .OrderByDescending(c => c.TownshipCode)
                        .Select(c => new Mst_TownshipView()
                        {
                            TownshipID = c.TownshipID,
                            TownshipCode = c.TownshipCode,
                            TownshipName = c.TownshipName,
                            TownshipName2 = c.TownshipName2,
                            Note = c.Note
                        }).ToList();
                    var js = new System.Web.Script.Serialization.JavaScriptSerializer();
                    return js.Serialize(ls);
                }
            }
        }

        /// <summary>
        /// Searches active townships whose code or name contains the text, to decide whether a
        /// single record can be opened directly. Exactly one match gives "1~" plus its ID. Zero or
        /// several matches give "0~Found N record(s)." with N formatted by N0 using the current
        /// culture's group separators, e.g. 1234 becomes "1,234" under en-US.
        /// </summary>
        public static string do_single_search(string search_text, string RequestID)
        {
            LINQ_MasterDataContext db = new LINQ_MasterDataContext();
            List<string> ls = db.Mst_Townships.Where(c => (c.TownshipCode.Contains(search_text)
                || c.TownshipName.Contains(search_text)) && c.Active == true)
                .Select(c => c.TownshipID)
                .ToList();
            if (ls.Count == 1)
            {
                return "1~" + ls[0];
            }
            else
            {
                return string.Format("0~Found {0} record(s).", ls.Count.ToString("N0"));
            }
        }

        /// <summary>
        /// Returns active townships of a region as JSON, sorted by name ascending. An empty
        /// searchText applies no name filter; otherwise it keeps names containing the text. An
        /// empty or null region_id returns "[]".
        /// </summary>
        public static string SearchAllTownshipDetailJSON(string RequestID, string searchText, string region_id)
        {
            LINQ_MasterDataContext db = new LINQ_MasterDataContext();

            if (region_id == "" || region_id == null)
            {
                return JsonConvert.SerializeObject(new JArray());
            }
            else
            {

                // The searchText comparison is part of the query, so the empty-text case is
                // decided in the generated filter rather than by separate C# branches.
                List<Mst_TownshipView> ls = db.Mst_TownshipViews.Where(c => c.Active == true && c.RegionID == region_id && (searchText == "" || (searchText != "" && c.TownshipName.Contains(searchText))))
                                .OrderBy(c => c.TownshipName)
                                .ToList();
                JArray arr = new JArray();
                foreach (Mst_TownshipView row in ls)
                {
                    JObject jrow = new JObject();
                    jrow["TownshipID"] = row.TownshipID;
                    jrow["TownshipName"] = row.TownshipName;
                    jrow["Note"] = row.Note;
                    jrow["TownshipCode"] = row.TownshipCode;
                    jrow["CreatedByCode"] = row.CreatedByCode;
                    arr.Add(jrow);
                }
                return arr.ToString();
            }
        }


        //---------Township Office--------//
        public static string SearchAllTownshipOfficeDetailJSON(string RequestID, string searchText, string township_code)
        {
            LINQ_MasterDataContext db = new LINQ_MasterDataContext();

            if (township_code == "" || township_code == null)
            {
                return JsonConvert.SerializeObject(new JArray());
            }
            else
            {

                // The township_code argument is compared with Contains against TownshipID, so it
                // matches any office whose TownshipID includes it as a substring, not only exact
                // IDs.
                List<Mst_TownshipOffice> ls = db.Mst_TownshipOffices.Where(c => c.Active == true && c.TownshipID.Contains(township_code) && (searchText == "" || (searchText != "" && c.TownshipName.Contains(searchText))))
                                .OrderBy(c => c.TownshipName)
                                .ToList();
                JArray arr = new JArray();
                // Each office becomes one JSON object carrying its own ID, code, name and type
                // alongside the township ID and name stored on the office row.
                foreach (Mst_TownshipOffice row in ls)
                {
                    JObject jrow = new JObject();
                    jrow["TownshipOfficeID"] = row.TownshipOfficeID;
                    jrow["TownshipID"] = row.TownshipID;
                    jrow["TownshipName"] = row.TownshipName;
                    jrow["OfficeName"] = row.OfficeName;
                    jrow["OfficeCode"] = row.OfficeCode;
                    jrow["OfficeType"] = row.OfficeType;
                    arr.Add(jrow);
                }
                return arr.ToString();
            }
        }
    }
}
