/*
 * Lists, loads, soft-deletes, saves and searches car records, each tied to a driver, salesman,
 * helper and vehicle by name and code. Every method builds its own LINQ to SQL data context; reads
 * come from the car view and writes go to the car table. Uniqueness is enforced on the car number,
 * not on the car code.
 */
using BRARETRO.Modules.Zalmefen.LINQs;
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Web.Script.Serialization;

namespace BRARETRO.Modules.Zalmefen.Controllers
{
    public class Controller_MstCar
    {
        /// <summary>
        /// Returns active cars as a JSON array sorted by car number in ascending order, copying the
        /// ID, number, code and the four name/code pairs into each item.
        /// </summary>
        public static string GetAllCarJSON(string RequestID)
        {
            var dc = new LINQ_ZalmefenDataContext();
            var result = dc.Mst_CarViews.Where(c => c.Active == true).OrderBy(c => c.CarNo).Select(c => new Mst_CarView()
            {
                CarID = c.CarID,
                CarNo = c.CarNo,
                CarCode = c.CarCode,
                DriverName = c.DriverName,
                DriverCode = c.DriverCode,
                SaleManName = c.SaleManName,
                SaleManCode = c.SaleManCode,
                HelperName = c.HelperName,
                HelperCode = c.HelperCode,
                VehicleName = c.VehicleName,
                VehicleCode = c.VehicleCode
            }).ToList();
            var json = new JavaScriptSerializer().Serialize(result);
            return json;
        }
        /// <summary>
        /// Returns null for an unknown ID or for a car that has already been deactivated.
        /// </summary>
        public static Mst_CarView GetCar(string car_id, string RequestID)
        {
            LINQ_ZalmefenDataContext dc = new LINQ_ZalmefenDataContext();
            return dc.Mst_CarViews.Where(c => c.CarID == car_id && c.Active == true).FirstOrDefault();
        }
        /// <summary>
        /// Soft delete: clears Active and stamps the modifier, the time and a fresh LastAction GUID
        /// instead of removing the row.
        /// </summary>
        public static string DeleteCar(string car_id, string user_id, string RequestID)
        {
            LINQ_ZalmefenDataContext dc = new LINQ_ZalmefenDataContext();
            try
            {
                var Car = new Mst_Car();
                Car = dc.Mst_Cars.Where(c => c.CarID == car_id && c.Active == true).FirstOrDefault();
                if (Car == null)
                {
                    return "Error~We can't find";
                }
                Car.Active = false;
                Car.ModifiedOn = DateTime.Now;
                Car.ModifiedBy = user_id;
                Car.LastAction = Guid.NewGuid().ToString();
                // ContinueOnConflict tries every pending change before raising a conflict
                // exception, which the catch returns as "Error~" text.
                dc.SubmitChanges(ConflictMode.ContinueOnConflict);
                return "Success~";
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }
        /// <summary>
        /// Takes the insert path when car_id is empty or null and the update path otherwise;
        /// because exceptions are caught, the result is "Success~" with the car ID or "Error~" with
        /// the message.
        /// </summary>
        public static string SaveCar(string car_id, string user_id, string car_no, string car_code, string driver_name, string driver_code, string sale_name, string sale_code, string helper_name, string helper_code, string vehicle_name, string vehicle_code, string RequestID)
        {
            try
            {
                LINQ_ZalmefenDataContext dc = new LINQ_ZalmefenDataContext();
                var Car = new Mst_Car();
                if (car_id == "" || car_id == null)
                {
                    // Checks for a duplicate car number among active cars only, so a number held
                    // by a deactivated car may be reused.
                    Car = dc.Mst_Cars.Where(c => c.CarNo == car_no && c.Active == true && (car_id == "" || (car_id != "" && c.CarID != car_id))).FirstOrDefault();
                    if (Car == null)
                    {      // insert mode
                        Car = new Mst_Car
                        {
                            CreatedBy = user_id,
                            CreatedOn = DateTime.Now,
                            Active = true,
                            CarID = Guid.NewGuid().ToString(),
                            LastAction = Guid.NewGuid().ToString(),
                        };
                        dc.Mst_Cars.InsertOnSubmit(Car);
                        car_id = Car.CarID;
                    }
                    else
                    {
                        // Any row found here has this number, so the insert is refused before any
                        // field is set.
                        if (Car.CarNo == car_no)
                        {
                            return "Error~Duplicate Car No";
                        }
                    }
                }
                else
                {
                    // The car is loaded without the Active filter, so an inactive car can be
                    // edited but is not reactivated.
                    Car = dc.Mst_Cars.Where(c => c.CarID == car_id).FirstOrDefault();
                    if (Car == null)
                        throw new Exception("System cannot find the record");
                    // update mode
                }
                Car.ModifiedBy = user_id;
                Car.ModifiedOn = DateTime.Now;
                Car.LastAction = Guid.NewGuid().ToString();

                // All ten user fields are overwritten on both paths, so an update must pass every
                // value, not only the changed ones.
                Car.CarNo = car_no;
                Car.CarCode = car_code;
                Car.DriverCode = driver_code;
                Car.DriverName = driver_name;
                Car.SaleManCode = sale_code;
                Car.SaleManName = sale_name;
                Car.HelperCode = helper_code;
                Car.HelperName = helper_name;
                Car.VehicleCode = vehicle_code;
                Car.VehicleName = vehicle_name;

                // Only an edited car that is already stored appears in Updates; a new car sits in
                // Inserts, so an insert writes no update log.
                var modifiedTrack = (Mst_Car)(dc.GetChangeSet().Updates.OfType<Mst_Car>().FirstOrDefault());
                if (modifiedTrack != null)
                {
                    // Changed members are read from the tracker before SubmitChanges, which resets
                    // tracking.
                    if (!BRARETRO.Controllers.Controller_SystemLog.WirteUpdateLog(dc.Mst_Cars.GetModifiedMembers(modifiedTrack).ToList(), car_id, user_id))
                    {
                    }
                }
                dc.SubmitChanges();
                return "Success~" + Car.CarID;
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }
        /// <summary>
        /// Matches active cars where any of the ten text columns contains the text; one match
        /// returns "1~" with the ID, and other counts return text such as "0~Found 12 record(s).",
        /// with the count formatted by N0 using group separators.
        /// </summary>
        public static string do_single_search(string search_text, string RequestID)
        {
            var dc = new LINQ_ZalmefenDataContext();
            List<string> tmp_result = dc.Mst_Cars.Where(c => (c.CarCode.Contains(search_text) || c.CarNo.Contains(search_text) || c.DriverName.Contains(search_text) || c.DriverCode.Contains(search_text) || c.SaleManName.Contains(search_text) || c.SaleManCode.Contains(search_text) || c.HelperName.Contains(search_text) || c.HelperCode.Contains(search_text) || c.VehicleName.Contains(search_text) || c.VehicleCode.Contains(search_text)) && c.Active == true)
                                             .Select(c => c.CarID).ToList();
            if (tmp_result.Count == 1)
            {
                return "1~" + tmp_result[0];
            }
            return String.Format("0~Found {0} record(s).", tmp_result.Count.ToString("N0"));
        }
    }
}
