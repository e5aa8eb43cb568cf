/*
 * Creates, updates and lists capitation items, the station rows that link a station to an item,
 * and the order lines that attach an item to an order. Every method opens its own LINQ to SQL data
 * context, loads or builds one row, sets audit fields and a fresh LastAction GUID, and commits
 * with a single SubmitChanges, so no state is shared between calls except the constant program
 * code. Save and delete methods report through strings such as "Success~id" or "Error~message".
 * Deletes only clear the Active flag. The listing methods copy active view rows into a JSON array
 * string.
 */
using Newtonsoft.Json.Linq;
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace BRARETRO.Modules.EMR.Controllers
{
    public class Controller_EMR_CapitationItem
    {
        /// <summary>
        /// Program code that the two master-data save methods pass to the access check; the delete
        /// methods, the order save and the readers do not use it.
        /// </summary>
        private static string AccessProgramCode = "MASTER";
        // Capitation
        public static string SaveCapitationItem(string capitationitem_id, string capitationitem_name, string capitationitem_unit, string capitationitem_price,string RequestID)
        {
            // Any exception from the lookup, the log write or SubmitChanges is caught below and
            // returned as "Error~" plus the message, so callers must inspect the prefix rather
            // than catch.
            try
            {
                LINQ_EMRDataContext db = new LINQ_EMRDataContext();
                EMR_CapitationItem the_item = new EMR_CapitationItem();
                EMR_StationCapitationItem the_item_station = new EMR_StationCapitationItem();
                //add
                if (capitationitem_id == "" || capitationitem_id == null)
                {
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create"))
                    {
                        // This denial string starts with a space and uses " Error : " rather than
                        // "Error~", so a caller that splits on "~" sees a different shape than for
                        // the other errors.
                        return " Error : You don't have permission to create record";
                    }

                    // Replaces the placeholder built above; the audit and detail fields common to
                    // both paths are filled in after the branch.
                    the_item = new EMR_CapitationItem
                    {
                        CreatedBy = RequestID,
                        CreatedOn = DateTime.Now,
                        Active = true,
                        CapitationItemID = Guid.NewGuid().ToString(),
                        CapitationItemNo = Controller_RunningNo.GetNewRunningCode("CapitationItemNo", RequestID),
                        LastAction = Guid.NewGuid().ToString()
                    };
                    db.EMR_CapitationItems.InsertOnSubmit(the_item);
                    // The generated id is copied back so that the log call and the return value
                    // use the same id on both paths.
                    capitationitem_id = the_item.CapitationItemID;
                }
                else //update
                {
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update"))
                    {
                        return " Error : You don't have permission to update this record";
                    }

                    // Loads a tracked entity, so the assignments below are recorded as changes for
                    // the change set and the log.
                    the_item = db.EMR_CapitationItems.Where(c => c.CapitationItemID == capitationitem_id).FirstOrDefault();

                    if (the_item == null)
                        throw new Exception("System cannot find the record");
                }

                // Set on both paths, so a newly created row gets ModifiedBy and ModifiedOn equal
                // to its creation values.
                the_item.ModifiedBy = RequestID;
                the_item.ModifiedOn = DateTime.Now;
                the_item.LastAction = Guid.NewGuid().ToString();

                //update details
                the_item.CapitationItemName = capitationitem_name;
                the_item.CapitationItemUnit = capitationitem_unit;
                
                decimal price;
                // The parse result is ignored: unparsable or empty text such as "abc" leaves price
                // at 0, and that 0 is saved. Parsing follows the current culture.
                decimal.TryParse(capitationitem_price, out price);
                the_item.CapitationItemPrice = price;

                // A newly inserted entity appears in the change set's Inserts, not its Updates, so
                // this is null on the create path and a change log is written only for updates.
                EMR_CapitationItem ObjUpd = db.GetChangeSet().Updates.OfType<EMR_CapitationItem>().FirstOrDefault();
                if (ObjUpd != null)
                {
                    // GetModifiedMembers reports original and current values only while the entity
                    // is still pending, so this must run before SubmitChanges. A false result from
                    // the log does not stop the save.
                    if (Controller_SystemLog.WirteUpdateLog(db.EMR_CapitationItems.GetModifiedMembers(ObjUpd).ToList(), capitationitem_id, RequestID) == false)
                    {
                        //do nothing
                    }
                }

                db.SubmitChanges();

                // The result uses the id of the row that was saved: the new GUID on create, the
                // given id on update.
                return "Success~" + the_item.CapitationItemID;

            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }

        /// <summary>
        /// Works like SaveCapitationItem, but on the station link row. It checks access with
        /// RequestID while recording user_id in the audit fields.
        /// </summary>
        public static string SaveStationCapitationItem(string stationcapitationitem_id, string user_id,string station_id, string capitationitem_id, string RequestID)
        {
            try
            {
                LINQ_EMRDataContext db = new LINQ_EMRDataContext();
                EMR_StationCapitationItem the_item = new EMR_StationCapitationItem();
                //add
                if (stationcapitationitem_id == "" || stationcapitationitem_id == null)
                {
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create"))
                    {
                        return " Error : You don't have permission to create record";
                    }

                    the_item = new EMR_StationCapitationItem
                    {
                        CreatedBy = user_id,
                        CreatedOn = DateTime.Now,
                        Active = true,
                        StationCapitationItemID = Guid.NewGuid().ToString(),
                        LastAction = Guid.NewGuid().ToString()
                    };
                    db.EMR_StationCapitationItems.InsertOnSubmit(the_item);
                    // Kept so that the log call below gets the new id, although on inserts the
                    // update log is skipped.
                    stationcapitationitem_id = the_item.StationCapitationItemID;
                }
                else //update
                {
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update"))
                    {
                        return " Error : You don't have permission to update this record";
                    }

                    the_item = db.EMR_StationCapitationItems.Where(c => c.StationCapitationItemID == stationcapitationitem_id).FirstOrDefault();

                    if (the_item == null)
                        throw new Exception("System cannot find the record");
                }

                // Runs for both create and update, so a newly created row's modified fields start
                // equal to its created fields.
                the_item.ModifiedBy = user_id;
                the_item.ModifiedOn = DateTime.Now;
                the_item.LastAction = Guid.NewGuid().ToString();

                //update details
                the_item.StationID = station_id;
                // The station and item ids are stored as given; nothing here checks that they
                // exist.
                the_item.CapitationItemID = capitationitem_id;

                // As in SaveCapitationItem, this is non-null only on the update path, and it must
                // be read before SubmitChanges.
                EMR_StationCapitationItem ObjUpd = db.GetChangeSet().Updates.OfType<EMR_StationCapitationItem>().FirstOrDefault();
                if (ObjUpd != null)
                {
                    if (Controller_SystemLog.WirteUpdateLog(db.EMR_StationCapitationItems.GetModifiedMembers(ObjUpd).ToList(), stationcapitationitem_id, user_id) == false)
                    {
                        //do nothing
                    }
                }

                db.SubmitChanges();

                return "Success~" + the_item.StationCapitationItemID;

            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }

        /// <summary>
        /// Soft delete. The row stays in the table with Active set to false.
        /// </summary>
        public static string DeleteCapItem(string capitationitem_id, string user_id, string RequestID)
        {
            var db = new LINQ_EMRDataContext();
            EMR_CapitationItem the_CapItem = new EMR_CapitationItem();
            try
            {
                the_CapItem = new EMR_CapitationItem();

                // Only active rows match, so deleting an already deleted or unknown id returns
                // "Error~We can't find" rather than throwing.
                the_CapItem = db.EMR_CapitationItems.Where(c => c.CapitationItemID == capitationitem_id && c.Active == true).FirstOrDefault();

                if (the_CapItem == null)
                    return "Error~We can't find";


                the_CapItem.Active = false;
                the_CapItem.ModifiedOn = DateTime.Now;
                the_CapItem.ModifiedBy = user_id;
                the_CapItem.LastAction = Guid.NewGuid().ToString();
                // With ContinueOnConflict every pending update is attempted and any conflicts are
                // raised together afterwards as an exception, which the catch turns into "Error~"
                // plus the message.
                db.SubmitChanges(System.Data.Linq.ConflictMode.ContinueOnConflict);

                return "Success~";

            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }

        /// <summary>
        /// Same soft-delete pattern as DeleteCapItem, but for order lines, which live in the
        /// billing data context.
        /// </summary>
        public static string DeleteOrderCapItem(string Ordercapitationitem_id, string user_id, string RequestID)
        {
            var db = new LINQ_BillingDataContext();
            EMR_OrderCapitationItem the_OrderCapItem = new EMR_OrderCapitationItem();
            try
            {
                the_OrderCapItem = new EMR_OrderCapitationItem();

                the_OrderCapItem = db.EMR_OrderCapitationItems.Where(c => c.OrderCapitationItemID == Ordercapitationitem_id && c.Active == true).FirstOrDefault();

                if (the_OrderCapItem == null)
                    return "Error~We can't find";


                the_OrderCapItem.Active = false;
                // The property name is spelled ModifedOn on this entity and must be used as it
                // stands.
                the_OrderCapItem.ModifedOn = DateTime.Now;
                the_OrderCapItem.ModifiedBy = user_id;
                the_OrderCapItem.LastAction = Guid.NewGuid().ToString();
                db.SubmitChanges(System.Data.Linq.ConflictMode.ContinueOnConflict);

                return "Success~";

            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }

        /// <summary>
        /// Returns a JSON array of the active order lines whose ReferenceID equals visit_id. An
        /// unmatched visit gives "[]".
        /// </summary>
        public static string GetAllCapItemfromViewJSONByVisitID(string visit_id, string RequestID)
        {
            LINQ_BillingDataContext db = new LINQ_BillingDataContext();
            List<string> stationz = Controller_EMR_Station.GetStation(RequestID);
            // Ordering is by the GUID string, so rows come back in text order of their ids, not in
            // creation order.
            List<EMR_OrderCapitationItemView> the_other_others = db.EMR_OrderCapitationItemViews.Where(c => c.Active == true
            && c.ReferenceID == visit_id)
                .OrderBy(c => c.OrderCapitationItemID)
            .Select(c => new EMR_OrderCapitationItemView {
                OrderCapitationItemID = c.OrderCapitationItemID,
                CapitationItemID = c.CapitationItemID,
                CapitationItemName = c.CapitationItemName,
                CapitationItemNo = c.CapitationItemNo,
                CapitationItemPrice = c.CapitationItemPrice,
                CapitationItemUnit = c.CapitationItemUnit,
                DosageID = c.DosageID,
                DosageAmount = c.DosageAmount,
                DosageCode = c.DosageCode,
                DosageDays = c.DosageDays,
                DosageInstruction = c.DosageInstruction,
                DosageName = c.DosageName,
                DosageTime = c.DosageTime,
                OrderID = c.OrderID,
                PatientID = c.PatientID,
                OrderNo = c.OrderNo,
                StartOn = c.StartOn,
                ReferenceType = c.ReferenceType,
                ReferenceID = c.ReferenceID,
                Qty = c.Qty,
                TotalCost = c.TotalCost
            }).ToList();

            var the_other_array = new JArray();
            // Each dynamic assignment adds a JSON property with that exact name, in assignment
            // order, so the client sees these keys as written.
            foreach (var i in the_other_others)
            {
                dynamic the_other_json = new JObject();

                the_other_json.OrderCapitationItemID = i.OrderCapitationItemID;
                the_other_json.CapitationItemName = i.CapitationItemName;
                the_other_json.CapitationItemID = i.CapitationItemID;
                the_other_json.CapitationItemNo = i.CapitationItemNo;
                the_other_json.CapitationItemPrice = i.CapitationItemPrice;
                the_other_json.CapitationItemUnit = i.CapitationItemUnit;
                the_other_json.DosageID = i.DosageID;
                the_other_json.DosageAmount = i.DosageAmount;
                the_other_json.DosageCode = i.DosageCode;
                the_other_json.DosageDays = i.DosageDays;
                the_other_json.DosageInstruction = i.DosageInstruction;
                the_other_json.DosageName = i.DosageName;
                the_other_json.DosageTime = i.DosageTime;
                the_other_json.OrderID = i.OrderID;
                the_other_json.PatientID = i.PatientID;
                the_other_json.OrderNo = i.OrderNo;
                the_other_json.StartOn = i.StartOn;
                the_other_json.ReferenceType = i.ReferenceType;
                the_other_json.ReferenceID = i.ReferenceID;
                the_other_json.Qty = i.Qty;
                the_other_json.TotalCost = i.TotalCost;
                the_other_json.CreatedByCode = i.CreatedByCode;

                the_other_array.Add(the_other_json);
            }

            string json = the_other_array.ToString();

            return json;
        }
        /// <summary>
        /// Lists every active capitation item ordered by CapitationItemNo. RequestID is not used to
        /// filter the list.
        /// </summary>
        public static string GetAllCapItemJSONByUser(string RequestID)
        {
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            // Sorting is done on CapitationItemNo as stored, so the order follows that column's
            // type in the view.
            List<EMR_CapitationItemView> matab = db.EMR_CapitationItemViews.Where(c => c.Active == true)
            .OrderBy(c => c.CapitationItemNo)
            .Select(c => new EMR_CapitationItemView
            {
                CapitationItemID = c.CapitationItemID,
                CapitationItemName = c.CapitationItemName,
                CapitationItemNo = c.CapitationItemNo,
                CapitationItemPrice = c.CapitationItemPrice,
                CapitationItemUnit = c.CapitationItemUnit
            }).ToList();

            var the_array = new JArray();
            foreach (var i in matab)
            {
                dynamic temp_json = new JObject();

                temp_json.CapitationItemName = i.CapitationItemName;
                temp_json.CapitationItemID = i.CapitationItemID;
                temp_json.CapitationItemNo = i.CapitationItemNo;
                temp_json.CapitationItemPrice = i.CapitationItemPrice;
                temp_json.CapitationItemUnit = i.CapitationItemUnit;
                temp_json.CreatedByCode = i.CreatedByCode;

                the_array.Add(temp_json);
            }

            string json = the_array.ToString();

            return json;
        }
        /// <summary>
        /// Creates or updates one order line and may recompute its quantity from the chosen dosage.
        /// Everything is committed in one SubmitChanges at the end.
        /// </summary>
        public static string SaveOrderCapitationItem(string order_capitationitem_id,string user_id, string capitationitem_id, string capitation_no, string capitation_name,
    string capitation_unit, string dosage_id, string order_id, string qty, string dosage_days, string dosage_time, string dosage_amount
    , string dosage_instruction, string addby, string addon, string addtype, string RequestID)
        {
            try
            {
                LINQ_BillingDataContext db = new LINQ_BillingDataContext();
                BRARETRO.Modules.EMR.LINQs.EMR_OrderCapitationItem the_record = new BRARETRO.Modules.EMR.LINQs.EMR_OrderCapitationItem();

                // A null or empty id creates a new line with both Created and Added audit fields
                // set to user_id and the current time.
                if (string.IsNullOrEmpty(order_capitationitem_id))
                {
                    the_record = new BRARETRO.Modules.EMR.LINQs.EMR_OrderCapitationItem
                    {
                        CreatedBy = user_id,
                        CreatedOn = DateTime.Now,
                        Active = true,
                        OrderCapitationItemID = Guid.NewGuid().ToString(),
                        LastAction = Guid.NewGuid().ToString(),
                        AddedBy = user_id,
                        AddedOn = DateTime.Now,
                    };
                    db.EMR_OrderCapitationItems.InsertOnSubmit(the_record);
                    order_capitationitem_id = the_record.OrderCapitationItemID;
                }
                else
                {
                    the_record = db.EMR_OrderCapitationItems.Where(c => c.OrderCapitationItemID == order_capitationitem_id).FirstOrDefault();
                    if (the_record == null)
                        throw new Exception("System cannot find the record");
                }
                decimal dosage_days_value;
                // Both numeric inputs are checked before any field is assigned. A failure throws,
                // the catch returns "Error~Invalid Dosage Days" or "Error~Invalid Quantity", and
                // nothing is submitted, even if a new row was already queued.
                if (!decimal.TryParse(dosage_days, out dosage_days_value))
                    throw new Exception("Invalid Dosage Days");

                int qty_value;
                // The quantity must be a whole integer: "2.5" fails here, while dosage days
                // accepts fractions.
                if (!int.TryParse(qty, out qty_value))
                    throw new Exception("Invalid Quantity");

                the_record.ModifiedBy = user_id;
                the_record.ModifedOn = DateTime.Now;
                the_record.LastAction = Guid.NewGuid().ToString();
                the_record.CapitationItemID = capitationitem_id;
                the_record.OrderID = order_id;
                the_record.Qty = qty_value;
                the_record.AddedType = addtype;
                the_record.DosageTime = dosage_time;
                the_record.DosageAmount = dosage_amount; 
                the_record.DosageInstruction = dosage_instruction; 

                the_record.DosageID = dosage_id;
                the_record.DosageDays = dosage_days_value;

                // The quantity is recalculated only when a dosage is given, an active view row
                // exists for this item, and the dosage is active. Otherwise the caller's qty is
                // kept.
                if (!string.IsNullOrEmpty(dosage_id))
                {
                    var db2 = new LINQ_EMRDataContext();
                    // This reads committed view rows through the billing context, so the row being
                    // inserted in this call is not yet among them.
                    EMR_OrderCapitationItemView cap_item = db.EMR_OrderCapitationItemViews
                        .FirstOrDefault(c => c.Active == true && c.CapitationItemID == the_record.CapitationItemID);

                    if (cap_item != null)
                    {
                        var emr_dosage = db2.EMR_Dosages.FirstOrDefault(c => c.Active == true && c.DosageID == the_record.DosageID);
                        if (emr_dosage != null)
                        {
                            // The match is case-sensitive and needs both substrings. Only such
                            // dosages keep the quantity the user entered.
                            if (emr_dosage.DosageName.Contains("prn") && emr_dosage.DosageName.Contains("(if need)"))
                            {
                                the_record.Qty = qty_value;
                            }
                            else
                            {
                                // The quantity becomes dosage Count times days. For example, a
                                // Count of 3 and 5 days gives 15. Convert.ToInt32 rounds a decimal
                                // to the nearest integer with ties to even, so 3 × 2.5 = 7.5
                                // becomes 8.
                                the_record.Qty = Convert.ToInt32(emr_dosage.Count * dosage_days_value);
                            }
                        }
                    }
                }

                DateTime addedon = DateTime.Now;
                // This exact text is what the caller sends for a blank date, and it skips parsing;
                // other text must match the 12-hour pattern exactly under the invariant culture.
                if (addon != "NaN/NaN/NaN 12:NaN:00 AM")
                {
                    // If parsing fails, TryParseExact sets addedon to DateTime.MinValue rather
                    // than leaving the current time.
                    DateTime.TryParseExact(
                               addon,
                               "yyyy/MM/dd hh:mm:ss tt",
                               System.Globalization.CultureInfo.InvariantCulture,
                               System.Globalization.DateTimeStyles.None,
                               out addedon);
                }
                // The insert or update, and any recalculated quantity, are committed together
                // here.
                db.SubmitChanges();


                return "Success~" + the_record.OrderCapitationItemID;
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }

        /// <summary>
        /// Returns null when the id is unknown or the item is inactive, so callers must check
        /// before use.
        /// </summary>
        public static EMR_CapitationItemView GetItem(string item_id, string RequestID)
        {
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            return db.EMR_CapitationItemViews.Where(c => c.CapitationItemID == item_id && c.Active == true).FirstOrDefault();
        }
    }
}
