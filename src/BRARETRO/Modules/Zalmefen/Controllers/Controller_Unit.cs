/*
 * Reads, searches, saves and soft-deletes unit records through a LINQ to SQL data context. Each
 * static method creates its own context, so no state is shared between calls. Reads use the unit
 * view and see only rows whose Active flag is true, while writes go through the unit table.
 * Callers get JSON text, an entity, or a "status~payload" string whose status is "Success",
 * "Error", "1" or "0". Saving passes the changed members of an updated unit to the system log
 * before submitting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Dynamic;
using Newtonsoft.Json.Linq;
using System.Text.Json;
using BRARETRO.Modules.Zalmefen.LINQs;
using System.Data.Linq;
using BRARETRO.Controllers;

namespace BRARETRO.Modules.Zalmefen.Controllers
{
    public class Controller_Unit
    {
        public static string GetAllUnitJSON(string RequestID)
        {

            LINQ_ZalmefenDataContext DB = new LINQ_ZalmefenDataContext();
            // All active units are loaded at once, newest first by CreatedOn.
            List<Zalmefen_UnitView> ResultQuery = DB.Zalmefen_UnitViews.Where(c => c.Active == true).OrderByDescending(c => c.CreatedOn).ToList();
            // Being dynamic, each JObject gets a property of the assigned name; with no rows the
            // result is "[]".
            dynamic ja = new JArray();

            foreach (Zalmefen_UnitView item in ResultQuery)
            {

                dynamic jo = new JObject();
                jo.UnitID = item.UnitID;
                jo.UnitName = item.UnitName;
                jo.UnitName_Uni = item.UnitName_Uni;
                jo.Remark = item.Remark;
                ja.Add(jo);
            }
            return ja.ToString();
        }

        public static Zalmefen_UnitView GetUnit(string unit_id, string RequestID)
        {
            LINQ_ZalmefenDataContext DB = new LINQ_ZalmefenDataContext();
            // Returns null when no active unit has this ID.
            Zalmefen_UnitView ResultQuery = DB.Zalmefen_UnitViews.Where(c => c.UnitID == unit_id && c.Active == true).FirstOrDefault();

            return ResultQuery;

        }


        public static string DeleteUnit(string unit_id, string RequestID)
        {
            LINQ_ZalmefenDataContext DB = new LINQ_ZalmefenDataContext();
            try
            {
                string _result = "";
                Zalmefen_Unit Result = new Zalmefen_Unit();

                Result = DB.Zalmefen_Units.Where(c => c.UnitID == unit_id && c.Active == true).FirstOrDefault();
                // Covers both a missing ID and a unit that is already inactive.
                if (Result == null)
                {

                    _result = "Error~We can't find";
                }
                else
                {
                    // Soft delete: the row stays but Active is cleared, so view-based reads stop
                    // returning it.
                    Result.Active = false;
                    Result.ModifiedOn = DateTime.Now;
                    Result.ModifiedBy = RequestID;
                    Result.LastAction = Guid.NewGuid().ToString();

                    // ContinueOnConflict tries every change before reporting conflicts; the
                    // resulting ChangeConflictException is caught below.
                    DB.SubmitChanges(ConflictMode.ContinueOnConflict);
                    _result = "Success~";

                }
                return _result;
            }
            catch (ChangeConflictException)
            {
                // A conflict on submit gives the caller the same result as a completed delete.
                string _result = "Success~";
                return _result;
            }
        }

        public static string SaveUnit(string unit_id, string unit_name, string unit_name_uni, string remark, string RequestID)
        {
            try
            {
                LINQ_ZalmefenDataContext DB = new LINQ_ZalmefenDataContext();
                Zalmefen_Unit Result = new Zalmefen_Unit();

                // An empty or null ID selects the create path.
                if (unit_id == "" || unit_id == null)
                {
                    // A new unit with a fresh GUID as its ID is built only when this lookup finds
                    // no row.
                    Result = DB.Zalmefen_Units.Where(c => c.Active == true && c.UnitID == unit_id).FirstOrDefault();
                    if (Result == null)
                    {
                        Result = new Zalmefen_Unit
                        {
                            CreatedBy = RequestID,
                            CreatedOn = DateTime.Now,
                            Active = true,
                            UnitID = Guid.NewGuid().ToString(),
                            LastAction = Guid.NewGuid().ToString()
                        };

                        DB.Zalmefen_Units.InsertOnSubmit(Result);
                        // The new ID is copied back so the log call and the result both use it.
                        unit_id = Result.UnitID;
                    }
                }
                else
                {
                    // Matches by ID without checking Active, so inactive units can also be edited;
                    // a missing ID becomes an "Error~" result through the catch below.
                    Result = DB.Zalmefen_Units.Where(c => c.UnitID == unit_id).FirstOrDefault();
                    if (Result == null)
                        throw new Exception("System cannot find the record");
                }

                Result.ModifiedBy = RequestID;
                Result.ModifiedOn = DateTime.Now;
                Result.LastAction = Guid.NewGuid().ToString();
                Result.UnitName = unit_name;
                Result.UnitName_Uni = unit_name_uni;
                Result.Remark = remark;

                // A newly inserted unit appears among the change set's inserts, not its updates,
                // so only edits to existing rows reach the log.
                Zalmefen_Unit ResultUpdate = DB.GetChangeSet().Updates.OfType<Zalmefen_Unit>().FirstOrDefault();
                if (ResultUpdate != null)
                {
                    // The log's return value is not acted on; the submit runs either way.
                    if (Controller_SystemLog.WirteUpdateLog(DB.Zalmefen_Units.GetModifiedMembers(ResultUpdate).ToList(), unit_id, RequestID) == false)
                    {
                    }
                }
                DB.SubmitChanges();

                // Example: "Success~" followed by the new or existing GUID.
                return "Success~" + Result.UnitID;
            }
            catch (Exception ex)
            {
                // Any failure, including the lookup exception above, returns its message after
                // "Error~".
                return "Error~" + ex.Message;
            }
        }


        public static string do_single_search(string search_text, string RequestID)
        {
            LINQ_ZalmefenDataContext DB = new LINQ_ZalmefenDataContext();
            String v_result;

            // Contains becomes a SQL substring match over the three text columns.
            List<string> ms = DB.Zalmefen_UnitViews.Where(c => (c.UnitName.Contains(search_text) || c.UnitName_Uni.Contains(search_text) || c.Remark.Contains(search_text)) && c.Active == true).Select(c => c.UnitID).ToList();

            // Exactly one match gives "1~" and its ID. Zero or several give "0~" and a count, such
            // as "0~Found 1,250 record(s)." under a comma-separated culture.
            if (ms.Count() == 1)
            {
                v_result = "1" + '~' + ms[0];
            }
            else
            {
                v_result = "0" + '~' + string.Format("Found {0} record(s).", ms.Count().ToString("N0"));
            }
            return v_result;
        }
    }
}
