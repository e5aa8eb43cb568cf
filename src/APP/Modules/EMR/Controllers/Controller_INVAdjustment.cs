/*
 * Serves inventory stock adjustments: it lists them as JSON for one day or a date range, fetches
 * one, soft-deletes one along with its item and stock-flow rows, saves a new or edited header,
 * loads an adjustment's item lines and runs a text search. Every public method except
 * Load_Adjustment_item_list first checks program access for AccessProgramCode, the caller's
 * RequestID and the action involved, and returns an error string or null when access is denied.
 * Each method opens its own data context, so no state carries over between calls. When a new
 * header is saved, its item lines are then built from a stock-flow summary.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Web.Script.Serialization;

namespace BRARETRO.Modules.EMR.Controllers
{
    public class Controller_INVAdjustment
    {

        /// <summary>
        /// Every access check in this class looks permissions up under this exact string, so
        /// changing it changes which permission records apply.
        /// </summary>
        static string AccessProgramCode = "ADUSTMENT";
        /// <summary>
        /// search_period "true" selects adjustments dated from from_date to to_date inclusive,
        /// "false" selects those on from_date only, and any other value matches nothing and returns
        /// "[]".
        /// </summary>
        public static string GetAllAdjustmentJSON(string RequestID, string from_date ,string to_date  , string search_date, string search_period)
        {
            /*Check Security*/
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                return "Error : You don't have permission to view this record.";


            var data_context = new LINQs.LINQ_INVDataContext();
            var culture_info = new CultureInfo("en-US");

            DateTime from_date_search = DateTime.Today, to_date_search = DateTime.Today;

            // TryParseExact overwrites the Today starting value, so a null or non yyyy-MM-dd
            // string leaves DateTime.MinValue, and the filter then compares against that value
            // instead.
            DateTime.TryParseExact(from_date, "yyyy-MM-dd", culture_info, DateTimeStyles.None, out from_date_search);
            DateTime.TryParseExact(to_date, "yyyy-MM-dd", culture_info, DateTimeStyles.None, out to_date_search);


            // Comparing .Date on both sides ignores time of day, so an adjustment made late on
            // to_date is still included.
            var data_records = data_context.INV_AdjustmentViews.Where(c => c.Active == true && ((search_period == "true" && c.AdjustmentDate.Date >= from_date_search.Date && c.AdjustmentDate.Date <= to_date_search.Date)|| (search_period == "false" && c.AdjustmentDate.Date == from_date_search.Date))).ToList();
            var data_list = new JArray();
            foreach (var item in data_records)
            {
                // A dynamic JObject turns each assignment into a JSON property in this order, and
                // Json.NET writes AdjustmentDate as an ISO 8601 string.
                dynamic additem = new JObject();
                additem.AdjustmentID = item.AdjustmentID;
                additem.AdjustmentNo = item.AdjustmentNo ;
                additem.AdjustmentDate = item.AdjustmentDate ;
                additem.LocationName = item.LocationName ;
                additem.Remark = item.Remark ;
                data_list.Add(additem);
                   
            }
            var json_string = data_list.ToString();
            return json_string;
        }

        /// <summary>
        /// Returns null both when access is denied and when no active record has this ID, so a
        /// caller cannot tell the two cases apart.
        /// </summary>
        public static LINQs.INV_AdjustmentView GetAdjustmentDetail(string adjustment_id, string RequestID)
        {
            /*Check Security*/
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                return null;


            var data_context = new LINQs.LINQ_INVDataContext();
            var data_record = data_context.INV_AdjustmentViews.Where(c => c.AdjustmentID == adjustment_id && c.Active == true).FirstOrDefault();

            return data_record;
        }

        /// <summary>
        /// The header is only soft-deleted (Active false, modification stamp, fresh LastAction
        /// token), while its item rows and their stock-flow rows are removed outright, all in one
        /// SubmitChanges.
        /// </summary>
        public static string DeleteAdjustment(string adjustment_id, string user_id, string RequestID)
        {
            var data_context = new LINQs.LINQ_INVDataContext();

            try
            {
                /*Check Security*/
                if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "delete"))
                    return "Error : You don't have permission to delete this record";



                var data_record = new LINQs.INV_Adjustment();
                data_record = data_context.INV_Adjustments.Where(c => c.AdjustmentID == adjustment_id && c.Active == true).FirstOrDefault();

                if (data_record == null) return "Error~We can't find";

                data_record.Active = false;
                data_record.ModifiedOn = DateTime.Now;
                data_record.ModifiedBy = user_id;
                data_record.LastAction = Guid.NewGuid().ToString();


                // Items are fetched without an Active filter, so inactive lines are deleted too;
                // their IDs are collected first because stock-flow rows are matched by RefID
                // against this list, which becomes a SQL IN clause.
                var data_record_items = data_context.INV_AdjustmentItems.Where(c => c.AdjustmentID == adjustment_id).ToList();
                var stock_adj_item_ids = data_record_items.Select(c => c.AdjustmentItemID).ToList();

                data_context.INV_AdjustmentItems.DeleteAllOnSubmit(data_record_items);
                data_context.INV_StockFlows.DeleteAllOnSubmit(data_context.INV_StockFlows.Where(c => stock_adj_item_ids.Contains(c.RefID)).ToList());


                /*Submit All Changes*/
                data_context.SubmitChanges(System.Data.Linq.ConflictMode.ContinueOnConflict);

                return "Success~";
            }
            catch (Exception ex)
            {
                // With ContinueOnConflict, SubmitChanges attempts every change and then throws
                // ChangeConflictException if any row conflicted; that exception, like any other,
                // is returned here as message text only.
                return "Error~" + ex.Message;
            }

        }

        /// <summary>
        /// A null or empty adjustment_id creates a record and needs "create" permission; otherwise
        /// the existing row is updated and needs "update". The adjustment_no argument is not
        /// stored: new numbers come from the running-number generator. On success it returns
        /// "Success~ID~Number".
        /// </summary>
        public static string SaveAdjustment(string adjustment_id, string user_id, string adjustment_no, string adjustment_on, string location_id, string remark, string RequestID)
        {
            try
            {
                var data_context = new LINQs.LINQ_INVDataContext();
                var masterdata_context = new LINQs.LINQ_MasterDataContext();
                var item = new LINQs.INV_Adjustment();

                if (adjustment_id == "" || adjustment_id == null)
                {
                    /*Check Security*/
                    if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create"))
                        return " Error : You don't have permission to create record";


                    item = new LINQs.INV_Adjustment
                    {
                        CreatedBy = user_id,
                        CreatedOn = DateTime.Now,
                        Active = true,
                        AdjustmentID = Guid.NewGuid().ToString(),
                        AdjustmentNo = BRARETRO.Controllers.Controller_RunningNo.GetNewRunningCode("AdjustmentNo", user_id),
                        LastAction = Guid.NewGuid().ToString()
                    };

                    data_context.INV_Adjustments.InsertOnSubmit(item);
                }
                else
                {
                    /*Check Security*/
                    if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update"))
                        return " Error : You don't have permission to update this record";

                    // The lookup has no Active filter, so a soft-deleted adjustment can still be
                    // edited; a missing ID throws and ends up as "Error~System cannot find the
                    // record".
                    item = data_context.INV_Adjustments.Where(c => c.AdjustmentID == adjustment_id).FirstOrDefault();
                    if (item == null)
                        throw new Exception("System cannot find the record");
                }

                var culture_info = new CultureInfo("en-US");

                item.ModifiedBy = user_id;
                item.ModifiedOn = DateTime.Now;
                item.LastAction = Guid.NewGuid().ToString();
                // remark must not be null, since Replace would throw and the caller would receive
                // an Error~ string.
                item.Remark = remark.Replace("%27","'");

                DateTime my_adj_date = DateTime.Today;
                // The expected format uses a 12-hour clock with an AM/PM designator under en-US
                // rules; if parsing fails, the out value becomes DateTime.MinValue.
                DateTime.TryParseExact(adjustment_on, "yyyy/MM/dd hh:mm:ss tt", culture_info, DateTimeStyles.None, out my_adj_date);
                // A failed parse leaves year 1, so this check swaps in the current time; it does
                // the same for any parsed date before year 2000.
                if(my_adj_date.Year < 2000) my_adj_date = DateTime.Now;
                item.AdjustmentDate = my_adj_date;
               
                item.LocationID = location_id;

                /*Update Complete ChangesSet*/
                var item_updates = data_context.GetChangeSet().Updates.OfType<LINQs.INV_Adjustment>().FirstOrDefault();
                // Only an edit of an existing record appears in Updates, since a new record sits
                // in Inserts, so the log is written for edits only. GetModifiedMembers supplies
                // the original and current value of each changed column, and a false result from
                // the logger is ignored.
                if (item_updates != null)
                {
                    /*Update into system Log*/
                    if (BRARETRO.Controllers.Controller_SystemLog.WirteUpdateLog(data_context.INV_Adjustments.GetModifiedMembers(item_updates).ToList(), adjustment_id, user_id) == false)
                    { /*Nothing*/ }
                }

                /*Submit All Changes*/
                data_context.SubmitChanges();

                /*Generate New Adjustment List*/
                if (string.IsNullOrEmpty(adjustment_id))
                {
                    // Item lines are generated only for a new adjustment, after the header is
                    // committed. If generation throws, the header stays saved but the caller still
                    // receives Error~. Changing the location on a later edit does not rebuild the
                    // lines.
                    adjustment_id = item.AdjustmentID;
                    adjustment_no = item.AdjustmentNo;
                    do_generate_new_adjustment_list(adjustment_id, user_id, location_id);
                }
                
                return "Success~" + item.AdjustmentID + "~" +item.AdjustmentNo;
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }

        /// <summary>
        /// Adds one item line for each row of the stock-flow summary for the location, setting
        /// SystemQty and ActualQty to Opening + inqty − outQty and AdjustQty to 0; for example,
        /// opening 10, in 5 and out 3 gives 12 for both.
        /// </summary>
        private static void do_generate_new_adjustment_list(string adjustment_id, string user_id , string selected_location_id)
        {
            if (adjustment_id == "") return;
            var data_context = new LINQs.LINQ_INVDataContext();
            var record_items = data_context.INV_Stock_Flow_Summary_By_Item(DateTime.Now,DateTime.Now, "", selected_location_id,"").ToList();
            var item_list = new System.Collections.Generic.List<LINQs.INV_AdjustmentItem>();
            foreach (var item in record_items)
            {
               
                item_list.Add(new LINQs.INV_AdjustmentItem() 
                {
                    CreatedBy = user_id,
                    CreatedOn = DateTime.Now,
                    Active = true,
                    ActualQty = (item.Opening + item.inqty) - (item.outQty),
                    AdjustmentID = adjustment_id,
                    AdjustmentItemID = Guid.NewGuid().ToString(),
                    AdjustQty = 0,
                    ItemID = item.ItemID,
                    LastAction = Guid.NewGuid().ToString(),
                    ModifiedBy = user_id,
                    ModifiedOn = DateTime.Now,
                    SystemQty = (item.Opening + item.inqty) - (item.outQty),
                });
            }

            data_context.INV_AdjustmentItems.InsertAllOnSubmit(item_list);
            data_context.SubmitChanges();
          
        }

        

        /// <summary>
        /// show_adjusted_stock "false" returns all active lines, "true" returns only lines with a
        /// nonzero AdjustQty, and any other value returns "[]". JavaScriptSerializer writes dates
        /// as "\/Date(milliseconds)\/", not the ISO form used by GetAllAdjustmentJSON.
        /// </summary>
        public static string Load_Adjustment_item_list(string adjustment_id, string show_adjusted_stock)
        {

            var data_context = new LINQs.LINQ_INVDataContext();
            var record_items = data_context.INV_AdjustmentItemViews.Where(c=> c.AdjustmentID==adjustment_id && c.Active == true && (show_adjusted_stock =="false" || (show_adjusted_stock == "true" && c.AdjustQty != 0 ))).Select(c=> new LINQs.INV_AdjustmentItemView
            {
                AdjustmentItemID = c.AdjustmentItemID,
                ItemID = c.ItemID,
                AdjustmentID = c.AdjustmentID,
                AdjustmentNo = c.AdjustmentNo,
                ItemName = c.ItemName,
                ItemGroupName = c.ItemGroupName,
                AdjustmentDate = c.AdjustmentDate,
                ActualQty = c.ActualQty,
                SystemQty = c.SystemQty,
                AdjustQty = c.AdjustQty,
                ItemNo = c.ItemNo,
                Remark = c.Remark
            }).ToList();


           
            var serializer = new JavaScriptSerializer();
            var json_string = serializer.Serialize(record_items);
            return json_string;
        }



        /// <summary>
        /// Matches active adjustments whose number or remark contains search_text. Exactly one
        /// match returns "1~" plus its ID; any other count returns "0~Found N record(s).", with N
        /// formatted with thousands separators, such as "1,234". An empty search text matches every
        /// record with a non-null number or remark.
        /// </summary>
        public static string do_single_search(string search_text, string RequestID)
        {
            /*Check Security*/
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                return " Error : You don't have permission to view this record"; 



            var data_context = new LINQs.LINQ_INVDataContext();
            var records = data_context.INV_Adjustments.Where(c => (c.AdjustmentNo.Contains( search_text) || c.Remark.ToString().Contains(search_text)) && c.Active == true).Select(c => c.AdjustmentID).ToList();

            if (records.Count == 1)
            {
                return "1~" + records[0];
            }
            else
            {
                return String.Format("0~Found {0} record(s).", records.Count.ToString("N0"));
            }
        }


    }
}
