/*
 * Reads, creates, updates and soft-deletes EMR order records and returns order lists as JSON or as
 * tilde-separated status strings. Most methods first call
 * Controller_User_Access.CheckProgramAccess with the "EMR" program code and an action name, and
 * each call opens its own billing data context. The save methods also write a leave-letter flag
 * onto the linked visit through a separate EMR data context. Before submitting, they pass changed
 * columns of an updated order to Controller_SystemLog. The date-filtered JSON methods keep an
 * order only if its active items include certain item types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Globalization;
using System.Web.Script.Serialization;
using Newtonsoft.Json.Linq;
using BRARETRO.Modules.EMR.LINQs;
using BRARETRO.Controllers;


namespace BRARETRO.Modules.EMR.Controllers
{
    public class Controller_EMR_Order
    {
        /// <summary>
        /// Program code passed to every access check in this class, so all permissions are checked
        /// against the same program.
        /// </summary>
        static string  AccessProgramCode = "EMR";
     
        public static List<EMR_OrderView> GetAllOrder(string RequestID)
        {
            // Read methods throw on refused access, while the write methods catch that exception
            // inside their try block and return it as an "Error~No Access." string.
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) throw new Exception("No Access.");

            LINQ_BillingDataContext db = new LINQ_BillingDataContext();

            // Only active rows are returned, newest CreatedOn first; an empty table gives an empty
            // list, not null.
            List<EMR_OrderView> result = db.EMR_OrderViews.Where(c => (c.Active == true)).OrderByDescending(c => c.CreatedOn).ToList();

            return result;
        }

        public static EMR_OrderView GetOrder(string order_id, string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) throw new Exception("No Access.");

            LINQ_BillingDataContext db = new LINQ_BillingDataContext();
            // Returns null when the id does not exist or the order is inactive, so callers must
            // check for null.
            EMR_OrderView the_order = db.EMR_OrderViews.Where(c => c.OrderID == order_id && c.Active == true).FirstOrDefault();

            return the_order;
        }

        public static string DeleteOrder(string order_id, string user_id, string RequestID)
        {
            LINQ_BillingDataContext db = new LINQ_BillingDataContext();
            try
            {
                // The check sits inside the try, so a refusal comes back as the string "Error~No
                // Access." instead of an exception.
                if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "delete")) throw new Exception("No Access.");

                EMR_Order the_order = new EMR_Order();
                the_order = db.EMR_Orders.Where(c => c.OrderID == order_id && c.Active == true).FirstOrDefault();
                if (the_order == null) { return "Error~We can't find"; }
                // Deletion is soft: the row stays in the table with Active set to false, and every
                // active-only query here stops returning it.
                the_order.Active = false;
                the_order.ModifiedOn = DateTime.Now;
                the_order.ModifiedBy = user_id;

                // Every write path stamps a fresh GUID into LastAction, so the column changes on
                // each save.
                the_order.LastAction = Guid.NewGuid().ToString();

                // With ContinueOnConflict, LINQ to SQL attempts all pending updates before
                // reporting conflicts; a resulting exception is caught below and returned as
                // "Error~" text.
                db.SubmitChanges(System.Data.Linq.ConflictMode.ContinueOnConflict);

                return "Success~";
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }

        public static string SaveOrder(string order_id, string user_id, string patient_id, string start_on, string status, string re_type, string re_id, String printLeaveLetter, string RequestID)
        {
            try
            {
                // * find the correct visit

                LINQ_EMRDataContext emrdb = new LINQ_EMRDataContext();
                // The visit is matched on patient, visit id and Active together, so a visit id
                // paired with another patient is not touched.
                EMR_Visit the_visit = emrdb.EMR_Visits.Where(c => c.PatientID == patient_id && c.VisitID == re_id && c.Active == true).FirstOrDefault();

                if (the_visit != null)
                {
                    // Convert.ToBoolean accepts "true" or "false" in any case and gives false for
                    // null. Any other text throws, which the catch turns into an "Error~" result
                    // before any order work is done.
                    the_visit.PrintLeaveLetter = Convert.ToBoolean(printLeaveLetter);
                    // The visit is committed in its own context and before the access check, so
                    // its flag is stored even if the order step later fails.
                    emrdb.SubmitChanges(System.Data.Linq.ConflictMode.ContinueOnConflict);
                }
                LINQ_BillingDataContext db = new LINQ_BillingDataContext();
                EMR_Order the_order = new EMR_Order();
                EMR_Order compare_order = new EMR_Order();
                // A null or empty order_id selects the create path; any other value must name an
                // existing order.
                if (order_id == "" || order_id == null)
                {
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create")) throw new Exception("No Access.");

                    the_order = new EMR_Order
                    {
                        CreatedBy = user_id,
                        CreatedOn = DateTime.Now,
                        Active = true,
                        OrderID = Guid.NewGuid().ToString(),
                        OrderNo = Controller_RunningNo.GetNewRunningCode("Order", user_id),
                        LastAction = Guid.NewGuid().ToString()
                    };
                    db.EMR_Orders.InsertOnSubmit(the_order);
                    // order_id is replaced with the generated GUID so later steps refer to the new
                    // order.
                    order_id = the_order.OrderID;
                }
                else
                {
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update")) throw new Exception("No Access.");

                    // Unlike the read and delete lookups, this one does not filter on Active, so
                    // an inactive order can still be edited.
                    the_order = db.EMR_Orders.Where(c => c.OrderID == order_id).FirstOrDefault();

                    if (the_order == null) throw new Exception("System cannot find the record");
                }

                CultureInfo MyCultureInfo = new CultureInfo("en-US");

                the_order.ModifiedBy = user_id;
                the_order.ModifiedOn = DateTime.Now;

                the_order.LastAction = Guid.NewGuid().ToString();
                the_order.PatientID = patient_id;
                DateTime start_on_object = DateTime.Today;
                // start_on must match the 12-hour pattern exactly, for example "2023/07/04
                // 02:30:00 PM" under en-US. Text that does not match leaves start_on_object at
                // DateTime.MinValue, and that value is stored as StartOn.
                DateTime.TryParseExact(start_on, "yyyy/MM/dd hh:mm:ss tt", MyCultureInfo, DateTimeStyles.None, out start_on_object);

                the_order.StartOn = start_on_object;
                the_order.OrderStatus = status;

                //Add
                the_order.ReferenceType = re_type;
                the_order.ReferenceID = re_id;

                the_order.PrintLeaveLetter = Convert.ToBoolean(printLeaveLetter);

                //Update for log
                EMR_Order compare_order_result = db.GetChangeSet().Updates.OfType<EMR_Order>().FirstOrDefault();
                if (compare_order_result != null)
                {
                    // GetModifiedMembers supplies each changed column with its original and
                    // current value, which is what the log records; its boolean result is not
                    // acted on.
                    if (!Controller_SystemLog.WirteUpdateLog(db.EMR_Orders.GetModifiedMembers(compare_order_result).ToList(), order_id, user_id))
                    {
                    }
                }

                db.SubmitChanges();

                // Success reply is "Success~" followed by the order id and order number, each
                // separated by "~".
                return "Success~" + the_order.OrderID + "~" + the_order.OrderNo;
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }

        public static string SaveOrderFromVisitForm(string visit_id, string RequestID,string isleaveletter)
        {
            try
            {
                LINQ_EMRDataContext emrdb = new LINQ_EMRDataContext();
                // the_record must exist, because its PatientID, Status, VisitID and VisitType are
                // read below.
                EMR_Visit the_record = emrdb.EMR_Visits.Where(c => c.VisitID == visit_id && c.Active == true).FirstOrDefault();

                LINQ_BillingDataContext db = new LINQ_BillingDataContext();
                // One active order per visit is reused: the order is found by ReferenceID equal to
                // the visit id, and FirstOrDefault picks the first if there are several.
                EMR_Order the_order = db.EMR_Orders.Where(c => c.Active == true && c.ReferenceID == visit_id).FirstOrDefault();
                //  EMR_Order.ReferenceType = Visit Or LabExpress
                if (the_order == null)
                {
                    the_order = new EMR_Order();
                    the_order.OrderID = Guid.NewGuid().ToString();
                    // RequestID is passed as the user for the running number and is stored as
                    // creator and modifier.
                    the_order.OrderNo = Controller_RunningNo.GetNewRunningCode("Order", RequestID);
                    the_order.CreatedBy = RequestID;
                    the_order.CreatedOn = DateTime.Now;
                    the_order.Active = true;
                    the_order.ModifiedBy = RequestID;
                    the_order.ModifiedOn = DateTime.Now;
                    the_order.LastAction = Guid.NewGuid().ToString();
                    the_order.LastAction = Guid.NewGuid().ToString();

                    db.EMR_Orders.InsertOnSubmit(the_order);
                    // Submitting the insert at once makes the order an existing tracked row. The
                    // field changes below then show up as updates in the change set and get
                    // logged, unlike a new order in SaveOrder.
                    db.SubmitChanges();
                }

                CultureInfo MyCultureInfo = new CultureInfo("en-US");

                the_order.ModifiedBy = RequestID;
                the_order.ModifiedOn = DateTime.Now;

                the_order.LastAction = Guid.NewGuid().ToString();
                the_order.PatientID = the_record.PatientID;

                DateTime now_date = DateTime.Now;

                // Formatting to seconds and parsing back removes fractional seconds: a time of
                // 14:05:30.750 becomes "02:05:30 PM" and parses back as 14:05:30.000.
                // DateTime.Parse uses the current culture here.
                DateTime date2 = DateTime.Parse(now_date.ToString("yyyy/MM/dd hh:mm:ss tt"));

                the_order.StartOn = date2;
                // The order copies its status and reference type from the visit, so ReferenceType
                // holds the visit's VisitType.
                the_order.OrderStatus = the_record.Status;

                //Add
                the_order.ReferenceID = the_record.VisitID;
                the_order.ReferenceType = the_record.VisitType;

                // Only "true" in any case sets the flag; every other value clears it, and a null
                // argument throws and is returned as "Error~".
                if (isleaveletter.ToLower() == "true")
                {
                    the_order.PrintLeaveLetter = true;
                }
                else
                {
                    the_order.PrintLeaveLetter = false;
                }

                //Update for log
                EMR_Order compare_order_result = db.GetChangeSet().Updates.OfType<EMR_Order>().FirstOrDefault();
                if (compare_order_result != null)
                {
                    if (!Controller_SystemLog.WirteUpdateLog(db.EMR_Orders.GetModifiedMembers(compare_order_result).ToList(), the_order.OrderID, RequestID))
                    {
                    }
                }

                db.SubmitChanges();

                //set the value 
                EMR_Visit target_object = emrdb.EMR_Visits.Where(c => c.PatientID == the_record.PatientID && c.VisitID == the_record.VisitID && c.Active == true).FirstOrDefault();

                if (target_object != null)
                {
                    if (isleaveletter.ToLower() == "true")
                    {
                        target_object.PrintLeaveLetter = true;
                    }
                    else
                    {
                        target_object.PrintLeaveLetter = false;
                    }

                    emrdb.SubmitChanges(System.Data.Linq.ConflictMode.ContinueOnConflict);
                }
                //end setting the value
                return "Success~" + the_order.OrderID + "~" + the_order.OrderNo;
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }

        /// <summary>
        /// No access check is made here; the "All" sentinel returns every active order, and any
        /// other value returns orders whose ReferenceID equals the visit id.
        /// </summary>
        public static string GetAllOrderDataJSON(string visit_id)
        {
            //visit_id = All is currently used at Billing module.
            LINQ_BillingDataContext db = new LINQ_BillingDataContext();
            // Projecting into new EMR_OrderView objects copies only the listed columns; every
            // other property keeps its default value in the JSON.
            List<EMR_OrderView> result = db.EMR_OrderViews.Where(c => c.Active == true && (visit_id == "All" || c.ReferenceID == visit_id)).Select(c => new EMR_OrderView()
            {
                OrderID = c.OrderID,
                PatientID = c.PatientID,
                PatientName = c.PatientName,
                PatientNo = c.PatientNo,
                DoctorName = c.DoctorName,
                OrderNo = c.OrderNo,
                StartOn = c.StartOn,
                OrderStatus = c.OrderStatus,
                ReferenceType = c.ReferenceType,
                ReferenceID = c.ReferenceID,
                VisitNo = c.VisitNo,

                //add this line for regis
                CreatedOn = c.CreatedOn

            }).OrderByDescending(c => c.CreatedOn).ToList();

            var serializer = new JavaScriptSerializer();

            // JavaScriptSerializer writes DateTime values such as StartOn in its
            // "\/Date(milliseconds)\/" form.
            var serializedResult = serializer.Serialize(result);

            return serializedResult;
        }

        public static string GetAllOrderJSON(string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) throw new Exception("No Access.");

            LINQ_BillingDataContext db = new LINQ_BillingDataContext();
            // This projection leaves out DoctorName and CreatedOn, which the visit-based list
            // above includes.
            List<EMR_OrderView> result = db.EMR_OrderViews.Where(c => (c.Active == true)).Select(c => new EMR_OrderView()
            {
                OrderID = c.OrderID,
                PatientID = c.PatientID,
                PatientName = c.PatientName,

                //add this line for regis
                PatientNo = c.PatientNo,
                OrderNo = c.OrderNo,
                StartOn = c.StartOn,
                OrderStatus = c.OrderStatus,
                ReferenceType = c.ReferenceType,
                ReferenceID = c.ReferenceID,
                VisitNo = c.VisitNo,

            }).OrderByDescending(c => c.OrderNo).ToList();

            var serializer = new JavaScriptSerializer();

            var serializedResult = serializer.Serialize(result);


            return serializedResult;
        }

        public static string do_single_search(string search_text, string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) throw new Exception("No Access.");

            LINQ_BillingDataContext db = new LINQ_BillingDataContext();

            // Each listed column is matched with Contains, which LINQ to SQL translates to a SQL
            // LIKE substring test. An empty search_text therefore matches every row with non-null
            // values in those columns.
            List<string> search_result = db.EMR_OrderViews.Where(c => (c.OrderNo.Contains(search_text) || c.PatientName.Contains(search_text) || c.VisitNo.Contains(search_text) || c.PatientNo.Contains(search_text) || c.OrderStatus.Contains(search_text) || c.ReferenceType.Contains(search_text)) && c.Active == true).Select(c => c.OrderID).ToList();

            // Exactly one match returns "1~" plus that order id. Zero or several return "0~Found N
            // record(s)." with N formatted by "N0", so 1234 reads "1,234" under en-US.
            if (search_result.Count == 1)
            {
                return "1~" + search_result[0];
            }
            else
            {
                return "0~Found " + search_result.Count.ToString("N0") + " record(s).";
            }
        }

        public static string GetAllOrderJSON(string RequestID, string from_date, string to_date, string search_date, string search_period)
        {

            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) throw new Exception("No Access.");

            LINQ_BillingDataContext db = new LINQ_BillingDataContext();



            CultureInfo MyCultureInfo = new CultureInfo("en-US");

            DateTime from_date_search = DateTime.Today;
            DateTime to_date_search = DateTime.Today;

            // Dates must be "yyyy-MM-dd"; text that does not match leaves the out value at
            // DateTime.MinValue.
            DateTime.TryParseExact(from_date, "yyyy-MM-dd", MyCultureInfo, DateTimeStyles.None, out from_date_search);
            DateTime.TryParseExact(to_date, "yyyy-MM-dd", MyCultureInfo, DateTimeStyles.None, out to_date_search);

            // The caller's station locations limit which orders are returned; Location[0] is read,
            // so the list must hold at least one entry.
            List<string> Location = Controller_EMR_Station.GetStationLocation(RequestID);


            List<EMR_OrderView> result = db.EMR_OrderViews.Where(c =>
                  (c.Active == true)
                  && (Location[0] == "SSBHO" || Location.Contains(c.LocationID))
                  && (
                     search_period == "true" && c.StartOn.Value.Date >= from_date_search.Date && c.StartOn.Value.Date <= to_date_search.Date
                     ||
                     search_period == "false" && c.StartOn.Value.Date == from_date_search.Date
                  )
            ).OrderByDescending(c => c.OrderNo).ToList();

            dynamic result2 = new JArray();

            foreach (var row in result)
            {

                // One extra query per order fetches the item types of its active items.
                List<string> order_item_type = db.EMR_OrderItemViews.Where(o => o.Active == true && o.OrderID == row.OrderID).Select(o => o.ItemType).ToList();

                // Only orders with at least one active "Brand" item are kept; orders with no items
                // are dropped.
                if (order_item_type.Contains("Brand"))
                {
                    dynamic record = new JObject();

                    record.OrderID = row.OrderID;
                    record.PatientID = row.PatientID;
                    record.PatientName = row.PatientName;

                    //add this line for regis
                    record.PatientNo = row.PatientNo;
                    record.PerSSINo = row.PerSSINo;
                    record.OrderNo = row.OrderNo;
                    record.StartOn = row.StartOn;
                    record.OrderStatus = row.OrderStatus;
                    record.ReferenceType = row.ReferenceType;
                    record.FirstName = row.FirstName;
                    record.ReferenceID = row.ReferenceID;
                    record.VisitNo = row.VisitNo;
                    result2.Add(record);
                }
            }

            // JArray.ToString produces indented JSON, and a null StartOn is written as JSON null.
            string result3 = result2.ToString();

            return result3;
        }

        public static string GetAllServiceOrderJSON(string RequestID, string from_date, string to_date, string search_date, string search_period)
        {

            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) throw new Exception("No Access.");

            LINQ_BillingDataContext db = new LINQ_BillingDataContext();

            CultureInfo MyCultureInfo = new CultureInfo("en-US");

            DateTime from_date_search = DateTime.Today;
            DateTime to_date_search = DateTime.Today;

            DateTime.TryParseExact(from_date, "yyyy-MM-dd", MyCultureInfo, DateTimeStyles.None, out from_date_search);
            DateTime.TryParseExact(to_date, "yyyy-MM-dd", MyCultureInfo, DateTimeStyles.None, out to_date_search);

            List<string> Location = Controller_EMR_Station.GetStationLocation(RequestID);

            // Uses the same location and date filtering as the brand list above, so changes to one
            // filter should be mirrored in the other.
            List<EMR_OrderView> result = db.EMR_OrderViews.Where(c =>
                (c.Active == true)
                && (Location[0] == "SSBHO" || Location.Contains(c.LocationID))
                && (
                   search_period == "true" && c.StartOn.Value.Date >= from_date_search.Date && c.StartOn.Value.Date <= to_date_search.Date
                   ||
                   search_period == "false" && c.StartOn.Value.Date == from_date_search.Date
                )
            ).OrderByDescending(c => c.OrderNo).ToList();


            dynamic result2 = new JArray();

            foreach (var row in result)
            {

                List<string> order_item_type = db.EMR_OrderItemViews.Where(o => o.Active == true && o.OrderID == row.OrderID).Select(o => o.ItemType).ToList();

                // An order is kept if any active item has type "Service" or "Birth". An order with
                // both kinds appears once, and it can also appear in the brand list.
                if (order_item_type.Contains("Service") || order_item_type.Contains("Birth"))
                {
                    dynamic record = new JObject();

                    record.OrderID = row.OrderID;
                    record.PatientID = row.PatientID;
                    record.PatientName = row.PatientName;

                    //add this line for regis
                    record.PatientNo = row.PatientNo;
                    record.PerSSINo = row.PerSSINo;
                    record.OrderNo = row.OrderNo;
                    record.StartOn = row.StartOn;
                    record.OrderStatus = row.OrderStatus;
                    record.ReferenceType = row.ReferenceType;
                    record.FirstName = row.FirstName;
                    record.ReferenceID = row.ReferenceID;
                    record.VisitNo = row.VisitNo;
                    result2.Add(record);
                }
            }

            // Returns "[]" when no order passes the filters.
            string result3 = result2.ToString();

            return result3;
        }
    }



}
