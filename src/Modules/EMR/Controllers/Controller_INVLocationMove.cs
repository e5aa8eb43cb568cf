/*
 * Handles location-move stock vouchers: listing, detail lookup, create or update, cancellation and
 * quick search, each checked against the STOCK-MOVE program code for the caller's request before
 * any data is touched. Each method opens its own LINQ to SQL data context, so no state is shared
 * between calls. Reads go through the INV_LocationMoveViews view and writes go through the
 * INV_LocationMoves table. Write and search methods report results as "Success~..." or "Error~..."
 * strings instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Globalization;
using Newtonsoft.Json;
using BRARETRO.Modules.EMR.LINQs;


namespace BRARETRO.Modules.EMR.Controllers
{
    public class Controller_INVLocationMove
    {
        /// <summary>
        /// Program code passed to every access check in this class, paired with the action "read",
        /// "create", "update" or "delete".
        /// </summary>
        private static string AccessProgramCode = "STOCK-MOVE";

        /// <summary>
        /// Returns active moves newest MoveNo first; the filter applies only when search_period is
        /// exactly "true" (inclusive from_date..to_date range) or "false" (only from_date's day),
        /// and any other value yields an empty list.
        /// </summary>
        public static List<INV_LocationMoveView> GetAllLocationMove(string RequestID, string from_date
            , string to_date, string search_date, string search_period)
        {
            // Unlike the string-returning methods, this one throws on denied access, so callers
            // must catch.
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("You don't have permission to view this record.");

            LINQ_INVDataContext db = new LINQ_INVDataContext();
            System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo("en-US");

            DateTime from_date_search = DateTime.Today;
            DateTime to_date_search = DateTime.Today;

            // TryParseExact writes its out value even on failure, so an unparsable or null date
            // becomes DateTime.MinValue rather than the Today set above; a failed from_date then
            // leaves the range with no lower bound.
            DateTime.TryParseExact(from_date, "yyyy-MM-dd", culture, DateTimeStyles.None, out from_date_search);
            DateTime.TryParseExact(to_date, "yyyy-MM-dd", culture, DateTimeStyles.None, out to_date_search);

            return (from c in db.INV_LocationMoveViews
                    where c.Active == true
                    && ((search_period == "true" && c.MoveDate.Value.Date >= from_date_search.Date && c.MoveDate.Value.Date <= to_date_search.Date)
                        || (search_period == "false" && c.MoveDate.Value.Date == from_date_search.Date))
                    orderby c.MoveNo descending
                    select c).ToList();
        }

        /// <summary>
        /// Returns the active view row whose LocationMoveID matches, or null when none does or the
        /// match is inactive.
        /// </summary>
        public static INV_LocationMoveView GetLocationMoveDetail(string move_id, string RequestID)
        {
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("You don't have permission to view this record.");

            LINQ_INVDataContext db = new LINQ_INVDataContext();
            var loc_move = (from c in db.INV_LocationMoveViews
                          where c.LocationMoveID == move_id
                          && c.Active == true
                          select c).FirstOrDefault();

            return loc_move;
        }

        /// <summary>
        /// Cancels an active move by setting Status to "Cancelled" and deleting every stock flow
        /// row whose RefID is the move id. It returns "Success~&lt;id&gt;" or
        /// "Error~&lt;message&gt;".
        /// </summary>
        public static string DeleteLocationMove(string move_id, string user_id, string RequestID)
        {
            LINQ_INVDataContext db = new LINQ_INVDataContext();
            try
            {
                // The check sits inside the try, so a denial comes back as an "Error~" string
                // instead of an exception.
                if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "delete"))
                    throw new Exception("You don't have permission to delete this record.");

                INV_LocationMove loc_move = new INV_LocationMove();

                loc_move = (from c in db.INV_LocationMoves
                            where c.LocationMoveID == move_id
                            && c.Active == true
                            select c).FirstOrDefault();

                // An unknown id and an already inactive move both end here.
                if (loc_move == null) return "Error~We can't find";

                //only allow cancel when the move is no older than five days

                DateTime d1 = DateTime.Now;
                // Compares against the current time, not midnight: a move dated 10:00 five days
                // and one hour ago is rejected, one dated four days ago passes. A null MoveDate
                // makes the lifted comparison false, so it is not rejected.
                if (d1.AddDays(-5) > loc_move.MoveDate) return "Error~Only allow to Cancel Vouchers  which are opened within Five Day ";

                //Cancel transaction
                loc_move.Status = "Cancelled";
                loc_move.ModifiedOn = DateTime.Now;
                loc_move.ModifiedBy = user_id;
                loc_move.LastAction = Guid.NewGuid().ToString();

                var lt = (from lti in db.INV_LocationMoveItems
                          where lti.LocationMoveID == move_id
                          && lti.Active == true
                          select lti).ToList();

                // The item rows only get new audit fields here; their Active flag and quantities
                // are left as they are.
                foreach (var item in lt)
                {
                    item.ModifiedOn = DateTime.Now;
                    item.ModifiedBy = user_id;
                    item.LastAction = Guid.NewGuid().ToString();
                }

                // This first submit commits the cancelled header and item audits on its own, so a
                // later failure in the stock flow deletion still leaves the move cancelled.
                db.SubmitChanges();
                //Remove Stock Flow record
                List<INV_StockFlow> stock_flow_items = (from sfi in db.INV_StockFlows
                                                        where sfi.RefID == move_id
                                                        select sfi).ToList();
                foreach (var item in stock_flow_items)
                {
                    db.INV_StockFlows.DeleteOnSubmit(item);
                }
                // ContinueOnConflict attempts every delete before reporting conflicts, so one
                // conflicting row does not stop the others from being tried.
                db.SubmitChanges(System.Data.Linq.ConflictMode.ContinueOnConflict);


                return "Success~" + loc_move.LocationMoveID;
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }

        }

        /// <summary>
        /// Creates a move when move_id is null or empty, otherwise updates the existing record. It
        /// fills header fields from the string arguments and returns
        /// "Success~&lt;id&gt;~&lt;MoveNo&gt;" or "Error~&lt;message&gt;".
        /// </summary>
        public static string SaveLocationMove(string move_id, string user_id, string move_no, string move_on, string status, string from_location_id
            , string to_location_id, string remark, string RequestID)
        {
            try
            {
                LINQ_INVDataContext db = new LINQ_INVDataContext();
                LINQ_MasterDataContext dbMaster = new LINQ_MasterDataContext();
                INV_LocationMove loc_move = new INV_LocationMove();
                if (move_id == "" || move_id == null)
                {
                    if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create"))
                        throw new Exception("You don't have permission to Create this record.");

                    // New records get a fresh GUID id and the next "LocationMoveNo" running
                    // number, so MoveNo is drawn before the insert is submitted.
                    loc_move = new INV_LocationMove
                    {
                        CreatedBy = user_id,
                        CreatedOn = DateTime.Now,
                        Active = true,
                        LocationMoveID = Guid.NewGuid().ToString(),
                        MoveNo = BRARETRO.Controllers.Controller_RunningNo.GetNewRunningCode("LocationMoveNo", user_id),
                        LastAction = Guid.NewGuid().ToString(),
                    };

                    db.INV_LocationMoves.InsertOnSubmit(loc_move);
                    // move_id is reassigned so the audit log call below receives the new id.
                    move_id = loc_move.LocationMoveID;
                }
                else
                {
                    if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update"))
                        throw new Exception("You don't have permission to update this record.");

                    // The update lookup has no Active filter, so inactive records can still be
                    // edited.
                    loc_move = (from c in db.INV_LocationMoves
                              where c.LocationMoveID == move_id
                              select c).FirstOrDefault();

                    if (loc_move == null)
                        throw new Exception("System cannot find the record");
                }
                System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo("en-US");

                loc_move.ModifiedBy = user_id;
                loc_move.ModifiedOn = DateTime.Now;
                loc_move.LastAction = Guid.NewGuid().ToString();
                // Turns URL-encoded apostrophes back into quotes; a null remark throws here and is
                // returned as an "Error~" string.
                loc_move.Remark = remark.Replace("%27", "'");

                loc_move.Status = status;

                DateTime move_date = DateTime.Today;
                // The format uses a 12-hour clock with the en-US AM/PM designator, so a 24-hour
                // time such as 15:00 without "PM" fails to parse.
                DateTime.TryParseExact(move_on, "yyyy/MM/dd hh:mm:ss tt", culture, DateTimeStyles.None, out move_date);

                // A failed parse leaves DateTime.MinValue, year 1, which this check replaces with
                // the current time; any parsed year before 2000 is replaced the same way.
                if (move_date.Year < 2000) move_date = DateTime.Now;
                loc_move.MoveDate = move_date;
                loc_move.LocationIDFrom = from_location_id;
                loc_move.LocationIDTo = to_location_id;

                // Only an updated record appears in Updates; a new insert is listed under Inserts,
                // so creation writes no update log.
                var aud_mem_update = db.GetChangeSet().Updates.OfType<INV_LocationMove>().FirstOrDefault();
                if (aud_mem_update != null)
                {
                    // The modified members must be read before SubmitChanges, because the change
                    // set is cleared once changes are committed.
                    BRARETRO.Controllers.Controller_SystemLog.WirteUpdateLog(db.INV_LocationMoves.GetModifiedMembers(aud_mem_update).ToList<System.Data.Linq.ModifiedMemberInfo>(), move_id, user_id);
                }

                db.SubmitChanges();
                return "Success~" + loc_move.LocationMoveID + "~" + loc_move.MoveNo;

            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }


        /// <summary>
        /// Serializes all active moves, newest CreatedOn first with no date filter, keeping only
        /// the listed display fields. A denied read returns "Error : ..." rather than the "Error~"
        /// form used on exceptions.
        /// </summary>
        public static string GetAllLocationMoveDataJSON(string RequestID)
        {
            try
            {
                if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                    return "Error : You don't have permission to view this record.";


                LINQ_INVDataContext db = new LINQ_INVDataContext();


                // Projecting into new view objects leaves every other property at its default in
                // the serialized output.
                var akkrec = (from c in db.INV_LocationMoveViews
                              where c.Active == true
                              orderby c.CreatedOn descending
                              select new INV_LocationMoveView
                              {
                                  LocationMoveID = c.LocationMoveID,
                                  MoveNo = c.MoveNo,
                                  MoveDate=c.MoveDate,
                                  Status=c.Status,
                                  FromLocationName=c.FromLocationName,
                                  ToLocationName=c.ToLocationName,
                                  Remark=c.Remark,
                                  CreatedByCode=c.CreatedByCode
                              }).ToList();
                var result = new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(akkrec);

                return result;

            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }

        }

        /// <summary>
        /// Applies the same search_period filter as GetAllLocationMove, but in the view's natural
        /// order, and builds a JSON array by hand.
        /// </summary>
        public static string GetAllLocationMoveJSON(string RequestID, string from_date
            , string to_date, string search_date, string search_period)
        {

            // Denial here returns "Error : ..." instead of throwing, and it sits outside any try,
            // so query errors still propagate as exceptions.
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                return "Error : You don't have permission to view this record.";

            LINQ_INVDataContext db = new LINQ_INVDataContext();
            System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo("en-US");

            DateTime from_date_search = DateTime.Today;
            DateTime to_date_search = DateTime.Today;

            DateTime.TryParseExact(from_date, "yyyy-MM-dd", culture, DateTimeStyles.None, out from_date_search);
            DateTime.TryParseExact(to_date, "yyyy-MM-dd", culture, DateTimeStyles.None, out to_date_search);

            List<INV_LocationMoveView> loc_move = (from c in db.INV_LocationMoveViews
                                                   where ((search_period == "true" && c.MoveDate.Value.Date >= from_date_search.Date && c.MoveDate.Value.Date <= to_date_search.Date)
                                                       || (search_period == "false" && c.MoveDate.Value.Date == from_date_search.Date))
                                                       && c.Active == true
                                                   select c).ToList();

            dynamic json = new Newtonsoft.Json.Linq.JArray();
            foreach (var loc in loc_move)
            {
                dynamic obj = new Newtonsoft.Json.Linq.JObject();
                obj.LocationMoveID = loc.LocationMoveID;
                obj.MoveNo = loc.MoveNo;
                obj.MoveDate = loc.MoveDate;
                obj.FromLocationName = loc.FromLocationName;
                obj.ToLocationName = loc.ToLocationName;
                obj.Remark = loc.Remark;
                // Leading spaces change plain string ordering: "   New" (three spaces) sorts
                // before "  Completed" (two spaces), and both sort before unpadded statuses such
                // as "Cancelled".
                if (loc.Status == "New")
                    obj.Status = "   " + loc.Status;
                else if (loc.Status == "Completed")
                    obj.Status = "  " + loc.Status;
                else
                    obj.Status = loc.Status;

                json.Add(obj);
            }
            return json.ToString();

        }
        /// <summary>
        /// Searches active moves whose MoveNo, Status or Remark contains the text. It returns
        /// "1~&lt;id&gt;" for exactly one match, else "0~Found N record(s).", which covers zero
        /// matches too.
        /// </summary>
        public static string do_single_search(string search_text, string RequestID)
        {
            try
            {
                if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                    throw new Exception("You don't have permission to view this record..");


                LINQ_INVDataContext db = new LINQ_INVDataContext();

                List<string> loc_moves = (from bc in db.INV_LocationMoves
                                          where (bc.MoveNo.Contains(search_text) || bc.Status.Contains(search_text) || bc.Remark.ToString().Contains(search_text))
                                          && bc.Active == true
                                          select bc.LocationMoveID).ToList();

                if (loc_moves.Count == 1)
                    return "1~" + loc_moves[0];
                else
                    return string.Format("0~Found {0} record(s).", loc_moves.Count.ToString("N0"));
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }
    }
}
