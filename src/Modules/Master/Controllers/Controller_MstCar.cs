/*
 * Lists, loads, searches, saves and soft-deletes car master records through LINQ to SQL. Each
 * public method first asks Controller_User_Access whether the request may read, create, update or
 * delete under the "MASTER" program code. The read methods throw "No Access." when refused.
 * DeleteCar and SaveCar catch every exception and return a "Success~..." or "Error~..." string,
 * where the text after the tilde is the ID or the message. Each call opens its own data context,
 * so no entity tracking is shared between calls.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Web;
using BRARETRO.Modules.Master.LINQS;

namespace BRARETRO.Modules.Master.Controllers
{
    public class Controller_MstCar
    {
        /// <summary>
        /// Program code passed to every access check in this class; Controller_Stage uses the same
        /// value.
        /// </summary>
        private static string AccessProgramCode = "MASTER";
        /// <summary>
        /// Returns active rows from the car view, ordered by CarNo descending, or an empty list
        /// when none are active.
        /// </summary>
        public static List<Mst_CarView> GetAllCar(string RequestID)
        {
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("No Access.");

            LINQ_MasterDataContext DB = new LINQ_MasterDataContext();
            return DB.Mst_CarViews.Where(c => c.Active == true).OrderByDescending(c => c.CarNo).ToList();
        }

        /// <summary>
        /// Returns null when no row has this CarID or the matching row has been deactivated.
        /// </summary>
        public static Mst_CarView GetCar(string car_id, string RequestID)
        {
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("No Access.");

            LINQ_MasterDataContext DB = new LINQ_MasterDataContext();
            return DB.Mst_CarViews.Where(c => c.CarID == car_id && c.Active == true).FirstOrDefault();
        }

        /// <summary>
        /// Soft delete: the row stays in the table with Active set to false, which hides it from
        /// every active-only query here. Refused access and database errors come back as "Error~"
        /// text instead of being thrown.
        /// </summary>
        public static string DeleteCar(string car_id, string user_id, string RequestID)
        {
            LINQ_MasterDataContext DB = new LINQ_MasterDataContext();
            string ret = "";
            try
            {
                if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "delete"))
                    throw new Exception("No Access.");

                Mst_Car db = new Mst_Car();
                // Only an active row qualifies, so deleting the same ID a second time returns the
                // not-found error.
                db = DB.Mst_Cars.Where(c => c.CarID == car_id && c.Active == true).FirstOrDefault();
                if (db == null) { return "Error~We can't find"; }
                db.Active = false;
                db.ModifiedOn = DateTime.Now;
                db.ModifiedBy = user_id;
                db.LastAction = Guid.NewGuid().ToString();
                DB.SubmitChanges(ConflictMode.ContinueOnConflict);
                ret = "Success~";
            }
            catch (Exception ex)
            {
                ret = "Error~" + ex.Message;
            }

            return ret;
        }

        /// <summary>
        /// An empty or null car_id means create, and anything else means update. In both cases the
        /// remaining arguments overwrite every editable column.
        /// </summary>
        public static string SaveCar(string car_id, string user_id, string car_no, string car_code, string driver_name, string driver_code, string sale_name, string sale_code, string helper_name, string helper_code, string vehicle_name, string vehicle_code, string RequestID)
        {
            string ret = "";
            try
            {
                LINQ_MasterDataContext DB = new LINQ_MasterDataContext();
                Mst_Car db = new Mst_Car();
                if (car_id == "" || car_id == null)
                {
                    // Looks for an active car already using car_no. For example, creating "A-100"
                    // while an active "A-100" exists returns the duplicate error, but an inactive
                    // "A-100" does not block it.
                    db = DB.Mst_Cars.Where(c => c.CarNo == car_no && c.Active == true && (car_id == "" || (car_id != "" && c.CarID != car_id))).FirstOrDefault();
                    if (db == null)
                    {
                        if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create"))
                            throw new Exception("No Access.");

                        db = new Mst_Car()
                        {
                            CreatedBy = user_id,
                            CreatedOn = DateTime.Now,
                            Active = true,
                            CarID = Guid.NewGuid().ToString(),
                            LastAction = Guid.NewGuid().ToString()
                        };
                        // The new row is only queued here and is written by SubmitChanges below.
                        DB.Mst_Cars.InsertOnSubmit(db);
                        car_id = db.CarID;
                    }
                    else
                    {
                        if(db.CarNo == car_no) { return "Error~Duplicate Car No"; }
                    }
                }
                else
                {
                    if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update"))
                        throw new Exception("No Access.");

                    // The update path finds the row by ID alone, so an inactive car can still be
                    // edited, and its Active flag is left as it is.
                    db = DB.Mst_Cars.Where(c => c.CarID == car_id).FirstOrDefault();
                    if (db == null) throw new Exception("System cannot find the record");
                }

                db.ModifiedBy = user_id;
                db.ModifiedOn = DateTime.Now;
                db.LastAction = Guid.NewGuid().ToString();
                db.CarNo = car_no;
                db.CarCode = car_code;
                db.DriverCode = driver_code;
                db.DriverName = driver_name;
                db.SaleManCode = sale_code;
                db.SaleManName = sale_name;
                db.HelperCode = helper_code;
                db.HelperName = helper_name;
                db.VehicleCode = vehicle_code;
                db.VehicleName = vehicle_name;

                // The change set is read before SubmitChanges because no changes are pending after
                // it. Updates lists only existing rows, so a newly inserted car writes no update
                // log entry.
                System.Data.Linq.ChangeSet Change = DB.GetChangeSet();
                Mst_Car CarUpdate = Change.Updates.OfType<Mst_Car>().FirstOrDefault();
                if (CarUpdate != null)
                {
                    // GetModifiedMembers pairs each changed column with its original and current
                    // value for the log, and the log call's result does not affect the save.
                    if (!BRARETRO.Controllers.Controller_SystemLog.WirteUpdateLog(DB.Mst_Cars.GetModifiedMembers(CarUpdate).ToList(), car_id, user_id))
                    {
                    }
                }

                DB.SubmitChanges();
                ret = "Success~" + db.CarID;
            }
            catch (Exception ex)
            {
                ret = "Error~" + ex.Message;
            }
            return ret;
        }

        /// <summary>
        /// Uses the same active rows and order as GetAllCar, copies the ID, code and name columns
        /// into new view objects, and serializes them to a JSON array string.
        /// </summary>
        public static string GetAllCarJSON(string RequestID)
        {
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("No Access.");

            LINQ_MasterDataContext DB = new LINQ_MasterDataContext();
            List<Mst_CarView> Level = DB.Mst_CarViews.Where(c => c.Active == true).OrderByDescending(c => c.CarNo).Select(c => new Mst_CarView()
            {
                CarID = c.CarID,
                CarCode = c.CarCode,
                CarNo = c.CarNo,
                DriverName = c.DriverName,
                DriverCode = c.DriverCode,
                SaleManName = c.SaleManName,
                SaleManCode = c.SaleManCode,
                HelperName = c.HelperName,
                HelperCode = c.HelperCode,
                VehicleName = c.VehicleName,
                VehicleCode = c.VehicleCode
            }).ToList();
            var json = new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(Level);
            return json;
        }

        /// <summary>
        /// Matches search_text as a substring of any code or name column on active cars. Exactly
        /// one hit returns "1~" plus its CarID. Zero or several hits return "0~" with the count
        /// formatted by "N0", e.g. 1234 matches give "0~Found 1,234 record(s)." under an English
        /// culture.
        /// </summary>
        public static string do_single_search(string search_text, string RequestID)
        {
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("No Access.");

            LINQ_MasterDataContext DB = new LINQ_MasterDataContext();
            List<string> _Level = DB.Mst_Cars.Where(c => (
                c.CarCode.Contains(search_text) || c.CarNo.Contains(search_text) || c.DriverName.Contains(search_text) ||
                c.DriverCode.Contains(search_text) || c.SaleManName.Contains(search_text) || c.SaleManCode.Contains(search_text) ||
                c.HelperName.Contains(search_text) || c.HelperCode.Contains(search_text) || c.VehicleName.Contains(search_text)
                || c.VehicleCode.Contains(search_text)
                ) && c.Active == true).Select(c => c.CarID).ToList();
            if (_Level.Count == 1)
            {
                return "1~" + _Level[0];
            }
            else
            {
                return string.Format("0~Found {0} record(s).", _Level.Count.ToString("N0"));
            }
        }
    }
}
