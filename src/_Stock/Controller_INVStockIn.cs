/*
 * Serves the stock-in vouchers of an inventory module: it lists, shows, cancels, saves and
 * searches vouchers, copies store-issue lines into a voucher's items, and lists costed items from
 * completed "Other"-supplier vouchers that have not yet been claimed. Every public method is
 * static, checks the "STOCK-IN" program right (read, create, update or delete) for RequestID,
 * opens its own data contexts and returns JSON text, an entity, or a string starting "Success~" or
 * "Error". A voucher must already be saved through SaveStockIn before Get_Store_Issue_Data can
 * fill its items. Saving a voucher as "Completed" later copies each item's TotalInQty into the
 * ReceiveQTY of its linked store issue item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Newtonsoft.Json.Linq;
using System.Globalization;
using System.Data.Linq;
using BRARETRO.Modules.EMR.LINQs;
namespace BRARETRO.Modules.EMR.Controllers
{
    public class Controller_INVStockIn
    {
        /// <summary>
        /// Program code passed to every permission check below, so changing it changes which set of
        /// user rights applies to all methods.
        /// </summary>
        private static string AccessProgramCode = "STOCK-IN";

        // View 
        public static string GetAllStockInJSON(string RequestID, string from_date, string to_date, string search_date, string search_period)
        {
            // A denied read returns plain text instead of a JSON array, so callers must test for
            // the "Error" prefix before parsing.
            if(!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {
                return "Error : You don't have permission to view this record.";
            }

            LINQ_INVDataContext _db = new LINQ_INVDataContext();
            // The dates are parsed with an exact pattern in en-US, so the result does not depend
            // on the server's culture.
            CultureInfo culture = new CultureInfo("en-US"); //SPECIAL CASE 
            DateTime from_date_search = DateTime.Today;
            DateTime to_date_search = DateTime.Today;

            // TryParseExact overwrites the out variable with DateTime.MinValue when parsing fails,
            // so the DateTime.Today start value is lost on bad input. A bad from_date then makes a
            // period search start at year 1, and a single-day search match nothing.
            DateTime.TryParseExact(from_date, "yyyy-MM-dd", culture, DateTimeStyles.None, out from_date_search);
            DateTime.TryParseExact(to_date, "yyyy-MM-dd", culture, DateTimeStyles.None, out to_date_search);

                List<string> Location;
                // The filter below reads Location[0], so this list must hold at least one entry. A
                // first entry of "SSBHO" lifts the location filter and returns vouchers from every
                // location.
                Location = Controller_EMR_Station.GetStationWarehouse(RequestID);
            
            // search_period is compared as text. "true" selects vouchers dated from from_date
            // through to_date, both days included because only calendar dates are compared.
            // "false" selects vouchers dated on from_date only. Any other value matches nothing.
            // Only active rows are returned.
            List<INV_StockInView> the_record = _db.INV_StockInViews.Where(c => ((search_period == "true" && c.StockInDate.Value.Date >= from_date_search.Date && c.StockInDate.Value.Date <= to_date_search.Date) || (search_period == "false" && c.StockInDate.Value.Date == from_date_search.Date)) && c.Active == true && (Location[0] == "SSBHO" || Location.Contains(c.LocationID))).ToList();

            JArray list = new JArray();

            foreach (var item in the_record)
            {

                dynamic row = new JObject();
                row.StockInID = item.StockInID;
                row.StockInNo = item.StockInNo;
                row.StockInDate = item.StockInDate;
                row.SupplierName = item.SupplierName;
                row.LocationName = item.LocationName;
                row.CountryID = item.CountryID;
                row.InvoiceNo = item.InvoiceNo;
                row.StockInSupplierID = item.StockInSupplierID;
                row.RefNo = item.RefNo;
                row.CountryName = item.CountryName;

                row.Remark = item.Remark;

                // Leading spaces are added to the status: three for "New", two for "Completed",
                // none for the rest. Since a space sorts before letters, an ascending text sort on
                // this field puts New rows first, then Completed, then the rest. Consumers
                // comparing the status must trim it first.
                if (item.StockInStatus == "New")
                {
                    row.StockInStatus = "   " + item.StockInStatus;
                }
                else if (item.StockInStatus == "Completed")
                {
                    row.StockInStatus = "  " + item.StockInStatus;
                }
                else
                {
                    row.StockInStatus = item.StockInStatus;
                }


                
                list.Add(row);
            }
            // Returns "[]" when no voucher matches.
            return list.ToString();

        }

        // Detail 
        public static INV_StockInView GetStockInDetail(string stockIn_id,string RequestID)
        {
            // A denied read returns null, the same result as a missing or inactive voucher, so the
            // caller cannot tell the two apart.
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {
                return null;
            }

            LINQ_INVDataContext _db = new LINQ_INVDataContext();
            // Only an active voucher is returned; FirstOrDefault gives null when none matches.
            INV_StockInView the_record = _db.INV_StockInViews.Where(c => c.StockInID == stockIn_id && c.Active == true).FirstOrDefault();
            return the_record;
        }

        // Delete 
        public static string DeleteStockIn(string stockIn_id, string user_id,string RequestID)
        {
            LINQ_INVDataContext _db = new LINQ_INVDataContext();
            try
            {
                if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "delete"))
                {
                    return "Error : You don't have permission to delete this record";
                }


                INV_StockIn the_record = new INV_StockIn();
                // This query result replaces the empty object created just above. Only active
                // vouchers can be cancelled.
                the_record = _db.INV_StockIns.Where(c => c.StockInID == stockIn_id && c.Active == true).FirstOrDefault();
                if (the_record == null)
                {
                    return ("Error~We can't find");
                }

                // Rejects vouchers dated more than five days before now. For example, a voucher
                // dated six days ago is earlier than Now minus five days, so it is refused. A null
                // StockInDate makes the lifted comparison false, so such a voucher passes.
                if (DateTime.Now.AddDays(-5) > the_record.StockInDate)
                {
                    return ("Error~Only allow to Cancel Vouchers  which are opened within Five Day ");
                }
                

                // Cancelling keeps the voucher row: Active stays true and only the status changes,
                // so it still appears in the list, detail and search results.
                the_record.ModifiedOn = DateTime.Now;
                    the_record.ModifiedBy = user_id;
                    the_record.StockInStatus = "Cancelled";
                    the_record.LastAction = Guid.NewGuid().ToString();

                    // The voucher's active items only get new audit fields and a new LastAction;
                    // they stay active with unchanged quantities.
                    List<INV_StockInItem> row = _db.INV_StockInItems.Where(c => c.StockInID == stockIn_id && c.Active == true).ToList();

                    foreach (var item in row)
                    {
                        item.ModifiedOn = DateTime.Now;
                        item.ModifiedBy = user_id;
                        item.LastAction = Guid.NewGuid().ToString();
 
                        
                    }

                // Every stock flow row whose RefID is this voucher is physically deleted, whether
                // or not it is active.
                List<INV_StockFlow> the_record_delete = _db.INV_StockFlows.Where(c => c.RefID == stockIn_id).ToList();
                foreach (INV_StockFlow row_delete in the_record_delete)
                {
                    _db.INV_StockFlows.DeleteOnSubmit(row_delete);
                }

                // With ContinueOnConflict, LINQ to SQL tries every change and raises
                // ChangeConflictException at the end if any row conflicted. The catch below turns
                // that exception into an "Error~" string.
                _db.SubmitChanges(ConflictMode.ContinueOnConflict);
                return ("Success~" + the_record.StockInID);



            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }

        }


        // Insert Update 
        public static string SaveStockIn(string stockIn_id, string user_id,string stockIn_no, string invoice_no, string ref_no, string stockIn_on,string status,string location_id, string supplier_id,string stock_in_supplier_id,string country_id, string remark,string RequestID)
        {
            try
            {
                LINQ_INVDataContext _db = new LINQ_INVDataContext();
                LINQ_MasterDataContext _db_master = new LINQ_MasterDataContext();

                INV_StockIn the_record = new INV_StockIn();
                // A null or empty id means a new voucher and needs the create right; any other id
                // needs the update right.
                if (stockIn_id == "" || stockIn_id == null)
                {
                    if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create"))
                    {
                        return (" Error : You don't have permission to create record");
                    }

                    // New 
                    the_record = new INV_StockIn
                    {
                        CreatedBy = user_id,
                        CreatedOn = DateTime.Now,
                        Active = true,

                        StockInID = Guid.NewGuid().ToString(),
                        StockInNo = BRARETRO.Controllers.Controller_RunningNo.GetNewRunningCode("StockInNo", user_id),

                        LastAction = Guid.NewGuid().ToString()
                    };
                    // The new row is only queued until SubmitChanges. Its generated id is copied
                    // back into stockIn_id so the later log call and the return value use the real
                    // key.
                    _db.INV_StockIns.InsertOnSubmit(the_record);
                    stockIn_id = the_record.StockInID;
                }
                else
                {
                    if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update"))
                    {
                        return (" Error : You don't have permission to update this record");
                    }
                    // Load Old 
                    the_record = _db.INV_StockIns.Where(c => c.StockInID == stockIn_id).FirstOrDefault();
                    if (the_record == null) throw new Exception("System cannot find the record");
                }

                CultureInfo culture = new CultureInfo("en-US"); //SPECIAL CASE 

                the_record.ModifiedBy = user_id;
                the_record.ModifiedOn = DateTime.Now;
                the_record.LastAction = Guid.NewGuid().ToString();

                // Only "%27" is turned back into an apostrophe; other percent escapes stay as they
                // are. A null remark throws here, and the catch returns it as "Error~".
                the_record.Remark = remark.Replace("%27", "'");




                the_record.StockInStatus = status;

                DateTime stockIn_on1 = DateTime.Today;

                // Expects a 12-hour time with an AM/PM marker, for example "2020/01/31 02:05:09
                // PM". A failed parse leaves DateTime.MinValue.
                DateTime.TryParseExact(stockIn_on, "yyyy/MM/dd hh:mm:ss tt", culture, DateTimeStyles.None, out stockIn_on1);

                // Catches the MinValue left by a failed parse, and any date before 2000, and
                // replaces it with the current time.
                if (stockIn_on1.Year < 2000) stockIn_on1 = DateTime.Now;
                
                the_record.StockInDate = stockIn_on1;
                the_record.LocationID = location_id;
                the_record.CountryID = country_id;

                the_record.InvoiceNo = invoice_no;
                

                the_record.SupplierID = supplier_id;
                the_record.StockInSupplierID = stock_in_supplier_id;


                the_record.RefNo = ref_no;

                // For a Completed voucher, each active item that has a matching active store issue
                // item writes its TotalInQty into that issue item's ReceiveQTY. The value is
                // overwritten, not added, so saving as Completed again reapplies the same numbers.
                // Items with no link are skipped.
                if(the_record.StockInStatus == "Completed")
                {
                    List<INV_StockInItem> the_record_items = _db.INV_StockInItems.Where(c => c.Active == true && c.StockInID == the_record.StockInID).ToList();
                    foreach (var row in the_record_items)
                    {
                        INV_StoreIssueItem store_item = _db.INV_StoreIssueItems.Where(c => c.Active == true && c.IssueItemID == row.IssueItemID).FirstOrDefault();
                        if(store_item!=null)
                        {
                            store_item.ReceiveQTY = row.TotalInQty;
                        }
                        
                    }
                }


                

                // A new voucher appears among the change set's inserts, not its updates, so only
                // edits of existing vouchers are passed to the update log. The log's result is
                // ignored.
                var _new = _db.GetChangeSet().Updates.OfType<INV_StockIn>().FirstOrDefault();
                if (_new != null) if (!BRARETRO.Controllers.Controller_SystemLog.WirteUpdateLog(_db.INV_StockIns.GetModifiedMembers(_new).ToList(), stockIn_id, user_id)) { }

                // One SubmitChanges saves the voucher and the ReceiveQTY changes together.
                _db.SubmitChanges();

                // On success, returns "Success~", the voucher id, "~" and the voucher number.
                return ("Success~" + the_record.StockInID + "~" + the_record.StockInNo);

            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }

        // Search 
        public static string do_single_search(string search_text, string RequestID)
        {

            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {
                return " Error : You don't have permission to view this record";
            }

            LINQ_INVDataContext _db = new LINQ_INVDataContext();
            // Does a substring match on the number, status or remark of active vouchers, and
            // returns only their ids.
            List<string> the_record =
                _db.INV_StockIns.Where(
                    c => (c.StockInNo.Contains(search_text)
                    || c.StockInStatus.Contains(search_text) || c.Remark.ToString().Contains(search_text)) && c.Active == true)
                    .Select(c => c.StockInID).ToList();

            // Exactly one hit returns "1~" plus the id so the caller can open it directly. Zero or
            // several hits return "0~Found N record(s).", where N is formatted with "N0" in the
            // current culture (1234 becomes "1,234" under en-US).
            if (the_record.Count == 1)
            {
                return "1~" + the_record[0];
            }
            else
            {
                return string.Format(@"0~Found {0} record(s).",the_record.Count.ToString("N0"));
            }
        }


        /// <summary>
        /// Replaces a saved voucher's items with lines built from the active store issue that has
        /// the given number. Missing records raise exceptions instead of returning an "Error"
        /// string.
        /// </summary>
        public static string Get_Store_Issue_Data(string issue_no, string stock_in_id, string RequestID)
        {

            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {
                return " Error : You don't have permission to view this record";
            }


            LINQ_INVDataContext _db = new LINQ_INVDataContext();
            LINQ_MasterDataContext _db_master = new LINQ_MasterDataContext();

            INV_StoreIssue the_record = _db.INV_StoreIssues.Where(c => c.Active == true && c.IssueNo == issue_no).FirstOrDefault();
            if (the_record == null)
            {
                throw new Exception("No record found!");
            }

            INV_StockIn stock_in = _db.INV_StockIns.Where(c => c.Active == true && c.StockInID == stock_in_id).FirstOrDefault();
            if (stock_in == null)
            {
                throw new Exception("Please save Stock In first!");
            }

            


            List<INV_StockInItem> stock_in_items = _db.INV_StockInItems.Where(c => c.Active == true && c.StockInID == stock_in_id).ToList();
            
            // Each existing active item is set inactive and submitted on its own, so these changes
            // are already stored before any new line is inserted.
            foreach (INV_StockInItem item in stock_in_items)
            {
                item.Active = false;
                _db.SubmitChanges();
            }

            // Only active issue lines with a positive IssuedQty or OtherIssue are copied.
            List<INV_StoreIssueItem> the_record_detail = _db.INV_StoreIssueItems.Where(c =>  c.IssueID == the_record.IssueID && c.Active == true && (c.IssuedQty > 0 || c.OtherIssue > 0) ).ToList();
            foreach (INV_StoreIssueItem item in the_record_detail)
            {
                // This empty item is replaced at once by the initialiser below.
                INV_StockInItem row = new INV_StockInItem();

                row = new INV_StockInItem
                {
                    CreatedBy = RequestID,
                    CreatedOn = DateTime.Now,

                    Active = true,
                    StockInItemID = Guid.NewGuid().ToString(),
                    LastAction = Guid.NewGuid().ToString()
                };
                _db.INV_StockInItems.InsertOnSubmit(row);

                row.UnitID = item.UnitID;
                row.ModifiedBy = RequestID;
                row.ModifiedOn = DateTime.Now;
                row.LastAction = Guid.NewGuid().ToString();

                row.ItemID = item.ItemID;
                row.StockInID = stock_in.StockInID;
                // The received and reference quantities both start at the total issued amount; for
                // example, 8 issued plus 2 other gives 10. The total quantity, price and cost
                // start at zero.
                row.InQty = item.IssuedQty + item.OtherIssue;
                row.RefQty = item.IssuedQty + item.OtherIssue;
                row.GenericID = item.GenericID;
                row.ManufactureID = null;
                row.CountryID = null;
                row.DefaultUnitQty = item.DefaultUnitQty;
                row.TotalInQty = 0;
                row.Price = 0;
                row.CurrencyExchangeID = null;
                row.TotalCost = 0;


                // This link back to the issue line is the one SaveStockIn follows to set
                // ReceiveQTY when the voucher is completed.
                row.IssueItemID = item.IssueItemID;

                row.Remark = "";
                // Each new item is committed separately inside the loop.
                _db.SubmitChanges();
            }

            return "Success~";



        }

        #region "Indent Claim Request"

        /// <summary>
        /// Lists costed items that are not yet claimed, from completed vouchers with the "Other"
        /// supplier at the station's warehouses. A denied read throws instead of returning text.
        /// </summary>
        public static string do_get_indent_byClinicJSON(string station_id, string from_date, string to_date,string RequestID)
        {
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {
                throw new Exception("No Access.");
            }
            LINQ_BillingDataContext _db_billing = new LINQ_BillingDataContext();
            LINQ_INVDataContext _db = new LINQ_INVDataContext();
            LINQ_EMRDataContext _db_emr = new LINQ_EMRDataContext();
            LINQ_MasterDataContext _db_master = new LINQ_MasterDataContext();
            CultureInfo culture = new CultureInfo("en-US"); //SPECIAL CASE 
            DateTime from_date_search = DateTime.Today;
            DateTime to_date_search = DateTime.Today;

            // Unlike the list view, these dates use the 12-hour "yyyy/MM/dd hh:mm:ss tt" pattern.
            // A failed parse gives MinValue, and a bad to_date then matches no voucher.
            DateTime.TryParseExact(from_date, "yyyy/MM/dd hh:mm:ss tt", culture, DateTimeStyles.None, out from_date_search);
            DateTime.TryParseExact(to_date, "yyyy/MM/dd hh:mm:ss tt", culture, DateTimeStyles.None, out to_date_search);
           

            dynamic list = new JArray();

            // Keeps only active warehouse locations of the station whose clinic type is one of the
            // three listed names.
            List<EMR_StationLocationView> the_warehouses = _db_emr.EMR_StationLocationViews.Where(c => c.Active == true && c.StationID == station_id  && c.LocationType == "Warehouse" && (c.ClinicTypeName == "ZALVADOR Clinic" || c.ClinicTypeName == "Enterprise" || c.ClinicTypeName == "Workers' Hospital") ).ToList();


            foreach (EMR_StationLocationView item in the_warehouses)
            {

                // Keeps only vouchers that are completed, have "Other" as the supplier and are
                // dated within the range, with both days included.
                List<INV_StockInView> the_stock_ins = _db.INV_StockInViews.Where(c => c.Active == true && c.LocationID == item.LocationID && (c.StockInDate.Value.Date >= from_date_search.Date && c.StockInDate.Value.Date <= to_date_search.Date) && c.StockInStatus == "Completed" && c.StockInSupplierID == "Other").ToList();
                foreach (INV_StockInView visit in the_stock_ins)
                {
                    // Items with zero or negative TotalCost are left out.
                    List<INV_StockInItemView> the_items = _db.INV_StockInItemViews.Where(c => c.Active == true && c.StockInID == visit.StockInID && c.TotalCost > 0).OrderByDescending(c => c.StockInNo).ToList();
                    foreach (INV_StockInItemView row in the_items)
                    {

                        // The line that sets ExpireDate below reads from this record without a
                        // null check, so every listed item needs an active expire-in row.
                        INV_ExpireIn expire_in = _db.INV_ExpireIns.Where(c => c.StockInItemID == row.StockInItemID && c.Active==true).FirstOrDefault();
                        
                        // A claim request item that stores this stock-in item's id in its
                        // IssueItemID marks the item as already claimed, so it is not listed.
                        EMR_IndentClaimRequestItem row_detail =  _db_emr.EMR_IndentClaimRequestItems.Where(c => c.Active == true && c.IssueItemID == row.StockInItemID).FirstOrDefault();
                        if(row_detail==null)
                        {
                            dynamic row1 = new JObject();
                            // The output's IssueItemID holds the voucher id; the item id goes in
                            // StockInItemID.
                            row1.IssueItemID = row.StockInID;
                            row1.StockInItemID = row.StockInItemID;
                            row1.StockInNo = row.StockInNo;
                            row1.StockInDate = visit.StockInDate;
                            row1.ItemName = row.ItemName;
                            
                            row1.UOMCombineLabels = row.UOMCombineLabels;
                            row1.TotalInQty = row.TotalInQty;
                            row1.Price = row.Price;
                            
                           
                            

                            row1.ExpireDate = expire_in.ExpireDate;
                            
                            row1.TotalCost = row.TotalCost;

                            
                            row1.CreatedOn = row.CreatedOn;

                            
                            list.Add(row1);
                        }
                        
                    }
                }
            }
            // The result is JSON array text, or "[]" when nothing qualifies.
            return list.ToString();
        }

        #endregion

    }







}
