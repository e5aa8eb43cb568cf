/*
 * Manages stock exception records through static methods that each open their own LINQ data
 * contexts and first check the caller's rights for the "EXCEPTION" program. Reads return JSON or
 * view rows; writes return tilde-separated strings such as "Success~..." or "Error~message".
 * Saving with status "Completed" first stores the exception. It then calls
 * AddStockExceptionToStockIn, which builds a completed stock-in and its items from the exception's
 * items and posts both to the stock flow. If that fails, it deletes the partly created stock-in
 * records. do_single_search finds active exceptions by text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using BRARETRO.Modules.EMR.LINQs;
using BRARETRO.Controllers;
using System.Data.Linq;
using System.Runtime.CompilerServices;


namespace BRARETRO.Modules.EMR.Controllers
{
    public class Controller_INVStockException
    {
        /// <summary>
        /// Program code checked against the user's rights in every public method except
        /// AddStockExceptionToStockIn.
        /// </summary>
        private static string AccessProgramCode = "EXCEPTION";

        /// <summary>
        /// Returns a JSON array of active exceptions, or a plain "Error : ..." string when read
        /// access is denied.
        /// </summary>
        public static string GetAllStockExceptionJSON(string RequestID,string from_date, string to_date, string search_date,  string search_period)
        {
            DateTime from_date_search;
            DateTime to_date_search;
            
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                return "Error : You don't have permission to view this page.";

            LINQ_INVDataContext db = new LINQ_INVDataContext();
            CultureInfo enUS = new CultureInfo("en-US");

            from_date_search = DateTime.Today;
            to_date_search = DateTime.Today;

         
            // Dates must be in yyyy-MM-dd form. A failed parse sets the out value to
            // DateTime.MinValue, replacing the Today default set above.
            DateTime.TryParseExact(from_date, "yyyy-MM-dd", enUS, DateTimeStyles.None, out from_date_search);
            DateTime.TryParseExact(to_date, "yyyy-MM-dd", enUS, DateTimeStyles.None, out to_date_search);

            // search_period "true" keeps rows whose date part lies within from..to, inclusive.
            // "false" keeps rows on exactly the from date. Any other value matches no row, so an
            // empty array is returned.
            List<INV_StockExceptionView> exceptions = db.INV_StockExceptionViews.Where(c => c.Active == true&&(
                (search_period=="true" && c.Date.Value.Date >= from_date_search.Date && c.Date.Value.Date <= to_date_search.Date)
                ||
                (search_period == "false" && c.Date.Value.Date == from_date_search.Date))).ToList();
            dynamic JSONDynamic = new Newtonsoft.Json.Linq.JArray();


            foreach (INV_StockExceptionView c in exceptions)
            {
                dynamic row = new Newtonsoft.Json.Linq.JObject();

                row.StockExceptionID = c.StockExceptionID;
                row.Date = c.Date;
                row.UserName = c.UserName;
                row.ExceptionType = c.ExceptionType;
                row.Status = c.Status;
                row.RequestByName = c.RequestByName;
                row.RequestOn = c.RequestOn;
                // Row Status is rewritten here: "New" gets three leading spaces, "Pending" two,
                // and other values are copied unchanged.
                if (c.Status == "New")
                    row.Status = "   "+c.Status;
                else if (c.Status == "Pending")
                    row.Status = "  " + c.Status;
                else
                    row.Status = c.Status;

                JSONDynamic.Add(row);

            }

            return JSONDynamic.ToString();




        }
        /// <summary>
        /// Returns the view row for the id, or null. Denied access throws inside the try and is
        /// caught, so it also gives null, just like an unknown id.
        /// </summary>
        public static INV_StockExceptionView GetStockException(string exception_id,string RequestID)
        {
            try
            {
                LINQ_INVDataContext db = new LINQ_INVDataContext();

                if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                    throw new Exception("Error: You don't have permission to view this page.");



                INV_StockExceptionView c = db.INV_StockExceptionViews.Where(c => c.StockExceptionID == exception_id).FirstOrDefault();


                return c;


            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Soft delete: the row stays in the table with Active set to false. The permission message
        /// uses a colon, unlike the "Error~" format used for other failures.
        /// </summary>
        public static string DeleteStockException(string exception_id, string RequestID)
        {



            try
            {
                LINQ_INVDataContext db = new LINQ_INVDataContext();

                if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "delete"))
                    return "Error : You don't have permission to delete this record.";


                INV_StockException c = db.INV_StockExceptions.Where(c => c.StockExceptionID == exception_id).FirstOrDefault();

                if (c == null)
                    throw new Exception("The record is not found.");

                c.Active = false;

                db.SubmitChanges();

                return "Success~";


            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }







        }
        /// <summary>
        /// Creates a record when exception_id is null or empty, or otherwise updates the active
        /// record with that id. Returns "Success~id~ExceptionNo" or an error string.
        /// </summary>
        public static string SaveStockException(string exception_id, string exception_date, string exception_status, string user_name,
            string exception_type, string request_by_id, string request_on,string status_by_id,string status_on,string from_location_id,string to_location_id, string from_station_id, string to_station_id, string exception_desp, string RequestID)
        {
            try
            {
                LINQ_INVDataContext db = new LINQ_INVDataContext();
                LINQ_MasterDataContext dbMaster = new LINQ_MasterDataContext();

                INV_StockException c = new INV_StockException();

                if (exception_id == "" || exception_id == null)
                {
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create"))
                        return "Error : You don't have permission to create this record.";


                    // New records get a fresh GUID as id, start active, and take the next
                    // "StockExceptionNo" running code. exception_id is then reassigned so the
                    // completion step and the log use the new id.
                    c = new INV_StockException { CreatedBy = RequestID, CreatedOn = DateTime.Now, Active = true, StockExceptionID = Guid.NewGuid().ToString() };
                    c.ExceptionNo = Controller_RunningNo.GetNewRunningCode("StockExceptionNo",RequestID);
                    db.INV_StockExceptions.InsertOnSubmit(c);
                    exception_id = c.StockExceptionID;

                }
                else
                {
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update"))
                        return "Error : You don't have permission to update this record.";

                    // Inactive (deleted) records are not found here, so updating them fails with
                    // an error.
                    c = db.INV_StockExceptions.Where(c => c.StockExceptionID == exception_id && c.Active == true).FirstOrDefault();

                    if (c == null)
                        throw new Exception("System cannot find the record");
                }


                CultureInfo enUS = new CultureInfo("en-US");

                DateTime dt = DateTime.Today;
                // Expects en-US "yyyy/MM/dd hh:mm:ss tt" text. On a failed parse dt becomes
                // DateTime.MinValue, year 1, so the check below replaces it with the current time.
                // The same pattern is used for request_on and status_on.
                DateTime.TryParseExact(exception_date, "yyyy/MM/dd hh:mm:ss tt", enUS, DateTimeStyles.None, out dt);
                if (dt.Year < 2000)
                    dt = DateTime.Now;
                c.Date = dt;
                c.UserName = user_name;
                c.Status = exception_status == "Completed" ? c.Status : exception_status;
                c.ExceptionType = exception_type ;
                c.RequestBy = request_by_id;

                dt = DateTime.Today;
                DateTime.TryParseExact(request_on, "yyyy/MM/dd hh:mm:ss tt", enUS, DateTimeStyles.None, out dt);
                if (dt.Year < 2000)
                    dt = DateTime.Now;
                c.RequestOn = dt;
               
                c.StatusBy = status_by_id;
               

                dt = DateTime.Today;
                DateTime.TryParseExact(status_on, "yyyy/MM/dd hh:mm:ss tt", enUS, DateTimeStyles.None, out dt);
                if (dt.Year < 2000)
                    dt = DateTime.Now;
                c.StatusOn = dt;
                

                c.FromLocation =from_location_id;
                c.ToLocation = to_location_id;
                c.Status = exception_status;
                c.FromStation = from_station_id;
                c.ToStation = to_station_id;
                // "%27" sequences in the description are turned back into apostrophes.
                c.Description = exception_desp.Replace("%27", "'");
                c.ModifiedBy = RequestID;
                c.ModifiedOn = DateTime.Now;
                c.LastAction = Guid.NewGuid().ToString();
                // Saved before completion because AddStockExceptionToStockIn reloads the record
                // through a new data context. For a new record, the row must already exist in the
                // database.
                db.SubmitChanges();



             

                // On completion the stock-in is created. A reply whose first tilde part is not
                // "Success" is turned into an exception carrying the second part.
                if (exception_status == "Completed")
                {
                    string d=AddStockExceptionToStockIn(exception_id);

                    if (d.Split('~')[0] != "Success")
                        throw new Exception(d.Split('~')[1]);

                    c.Status = exception_status;
                    db.SubmitChanges();

                

                }


                /////////////////log////////////
                var ChangeSet = db.GetChangeSet();

                // Looks for a pending update to an INV_StockException in this context's change
                // set. If one is present, its modified members go to the system log under the
                // exception id. The log call's result is not acted on.
                var updated = ChangeSet.Updates.OfType<INV_StockException>().FirstOrDefault();

                if (updated != null)
                {
                    if (!Controller_SystemLog.WirteUpdateLog(
                        db.INV_StockExceptions.GetModifiedMembers(updated).ToList(),
                        exception_id,
                        RequestID))
                    {

                    }
                    
                }

                return "Success~" + c.StockExceptionID + "~" + c.ExceptionNo;

            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }

        }

        /// <summary>
        /// Needs an active exception with this id already saved. Returns "Success~" or
        /// "Error~message". It takes no RequestID and does no access check itself.
        /// </summary>
        public static string AddStockExceptionToStockIn(string exception_id)
        {
            // Conversion factor used when an item's UOM has no active conversion row.
            int default_uom = 1;
            LINQ_INVDataContext db = new LINQ_INVDataContext();
            LINQ_MasterDataContext dbMaster = new LINQ_MasterDataContext();

            string stockIn_id = "";


            INV_StockException c = new INV_StockException();

            try
            {
                c = db.INV_StockExceptions.Where(c => c.Active == true&&c.StockExceptionID==exception_id).FirstOrDefault();

               
                // Creates a completed stock-in from the exception. It uses the requester, the
                // exception number as reference, StatusOn formatted as SaveStockIn's date text,
                // the from-location, and the status user. When the description is empty, "Stock
                // Exception for <type>" is used instead.
                string result = Controller_INVStockIn.SaveStockIn("", c.RequestBy,"","",c.ExceptionNo, c.StatusOn?.ToString("yyyy/MM/dd hh:mm:ss tt"), "Completed", c.FromLocation, c.StatusBy,"","", c.Description==""?"Stock Exception for "+c.ExceptionType:c.Description, c.ModifiedBy);

                List<INV_StockExceptionItem> exceptionItems = db.INV_StockExceptionItems.Where(c => c.StockExceptionID == exception_id && c.Active == true).ToList();
                if (result.Split('~')[0] == "Success")
                {

                    // From here on, stockIn_id is set, so any failure below triggers the cleanup
                    // in the catch block.
                    stockIn_id = result.Split('~')[1];
                    foreach (INV_StockExceptionItem item in exceptionItems)
                    {

                        // Picks the largest Conversion among active conversions from the item's
                        // UOM. If none exists, FirstOrDefault gives null, and the next line
                        // substitutes 1.
                        decimal? item_ucom = dbMaster.EMR_ItemUOMConversions.Where(c => c.Active == true && c.FromUOM == item.ItemUOMID).OrderByDescending(c => c.Conversion).Select(c => c.Conversion).FirstOrDefault();
                        
                        item_ucom = item_ucom == null ? default_uom : item_ucom; //if uom not found set to default uom

                          decimal from_uom_qty = Convert.ToDecimal(item.QTY);
                        decimal? to_uom_conversion = item_ucom;
                        // Balance is the quantity times the conversion. For example, QTY 5 with
                        // conversion 12 gives "60". With no conversion row it gives 5 times 1,
                        // which is "5".
                        decimal? to_uom_qty = from_uom_qty * to_uom_conversion;
                        string item_balance = to_uom_qty.ToString();


                        // Each exception item becomes a stock-in item under the new stock-in, with
                        // a fixed identifier argument and cost, price and remark copied. Any
                        // non-Success reply aborts and rolls back.
                        string resultItem = Controller_INVStockInItem.SaveStockInItem("", c.RequestBy, stockIn_id,item.GenericID,item.ItemID, item.QTY, item.ItemUOMID, "", "", item_ucom.ToString(), item_balance, item.Price, "b2162f4c-1b0b-4f94-aef9-51bf95057e22",item.Cost,item.Remark, c.ModifiedBy, "","0");


                        if (resultItem.Split('~')[0] != "Success")
                            throw new Exception(resultItem.Split('~')[1]);
                           


                    }

                    //Update to Stock Flow
                    string invfloutstock = Controller_Stock.update_stock_transaction("stock_in_exception", stockIn_id);
                    // Posts the stock-in to the stock flow. Any reply other than exactly "Success"
                    // raises an error and starts the rollback.
                    if (invfloutstock != "Success") throw new Exception("Inventory Stock Flow Error.");

                

                    // Then posts the exception itself under the "stock_exception" transaction
                    // type, with the same failure rule.
                    string invfloutuditstock4 = Controller_Stock.update_stock_transaction("stock_exception", exception_id);
                    if (invfloutuditstock4 != "Success") throw new Exception("Inventory Stock Flow Error.");



                  

                }
                else
                {
                    throw new Exception(result.Split('~')[1]);
                }

                return "Success~";










            }
            catch (Exception ex)
            {
                // Rollback is attempted only when a stock-in was created. It removes the header,
                // its items and any stock flow rows referencing it, all in one SubmitChanges. If
                // the stock-in was never created, there is nothing to undo.
                if (stockIn_id != "")
                {
                    INV_StockIn stockin = db.INV_StockIns.Where(c => c.StockInID == stockIn_id).FirstOrDefault();
                    if (stockin != null)
                        db.INV_StockIns.DeleteOnSubmit(stockin);

                    List<INV_StockInItem> stockinItems = db.INV_StockInItems.Where(c => c.StockInID == stockIn_id).ToList();
                    if (stockinItems != null)
                        db.INV_StockInItems.DeleteAllOnSubmit(stockinItems);

                    List<INV_StockFlow> stockflow = db.INV_StockFlows.Where(c => c.RefID == stockIn_id).ToList();
                    if (stockflow != null)
                        db.INV_StockFlows.DeleteAllOnSubmit(stockflow);


                 
                    db.SubmitChanges();
                }

                return "Error~" + ex.Message;
            }



        }
        /// <summary>
        /// Returns "1~id" when exactly one active exception matches the text, or otherwise "0~Found
        /// N record(s).".
        /// </summary>
        public static string do_single_search(string search_text,string RequestID)
        {
            
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                return "Error : You don't have permission to view this page.";

            
            LINQ_INVDataContext db = new LINQ_INVDataContext();



            // Matches the text as a substring of the exception number, the type or the
            // description. Only ids are fetched.
            List<string> result = db.INV_StockExceptions
                .Where(c => (c.ExceptionNo.Contains(search_text)||c.ExceptionType.Contains(search_text)||c.Description.ToString().Contains(search_text))&&c.Active==true)
                
                .Select(c => c.StockExceptionID).ToList();
     
            if (result.Count == 1)
            { 

                return "1~" + result[0];
              
            }
            else
            {
                // Zero or several matches produce a count message. The N0 format adds the current
                // culture's group separators, so 1234 matches would show as "1,234" under en-US.
                return string.Format("0~Found {0} record(s).", result.Count.ToString("N0"));
            }
        }
    }
}
