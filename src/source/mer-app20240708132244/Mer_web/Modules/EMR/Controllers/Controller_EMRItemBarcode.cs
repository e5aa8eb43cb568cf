/*
 * Reads, searches, soft-deletes and saves item barcode records in the master data store. Every
 * public method checks a program access right for the shared "MASTER" code. Read methods query
 * active rows of the barcode view and return an entity list, a single row, a search summary
 * string, or JSON built by JavaScriptSerializer from projected copies. Write methods load rows
 * from the barcode table through a fresh data context, change fields, and submit. They report
 * results as "Success~..." or "Error..." strings instead of throwing. Saving checks for a
 * duplicate active barcode, then either inserts or updates, and logs changed members on update.
 */
using System.Data.Linq;
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Configuration;

namespace BRARETRO.Modules.EMR.Controllers
{
    /// <summary>
    /// Stateless static helpers; each call opens its own LINQ_MasterDataContext, so no tracked
    /// entities or changes carry over between calls.
    /// </summary>
    public  class Controller_EMRItemBarcode
    {

        /// <summary>
        /// Program code passed to every access check; only the action string ("read", "create",
        /// "update", "delete") differs per method.
        /// </summary>
        private static string AccessProgramCode = "MASTER";

        
        /// <summary>
        /// Returns full view entities for active rows, sorted ascending by BarcodeNo; a denied read
        /// throws "No Access." instead of returning an error string.
        /// </summary>
        public static List<EMR_ItemBarcodeView> GetAllBarcode(string RequestID)
        {
            //Check Permission
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {
                throw new Exception("No Access.");
            }

            var db_emr = new LINQ_MasterDataContext();
            //======================Data==================//
            return db_emr.EMR_ItemBarcodeViews.Where(c => c.Active == true)
                                                            .OrderBy(c => c.BarcodeNo)
                                                            .ToList();
        }

        /// <summary>
        /// Projects each active row into a new EMR_ItemBarcodeView so only the listed fields carry
        /// values and the rest stay at their defaults; newest CreatedOn comes first in the JSON
        /// array.
        /// </summary>
        public static string GetAllBarcodeDataJSON(string RequestID)
        {
            //Check Permission
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {
                throw new Exception("No Access.");
            }

            var db_emr = new LINQ_MasterDataContext();
            //======================Data==================//
            var list_emr_item_barcodes = db_emr.EMR_ItemBarcodeViews
                                        .Where(c => c.Active == true)
                                        .OrderByDescending(c => c.CreatedOn)
                                        .Select(c => new EMR_ItemBarcodeView
                                        {
                                            ItemName = c.ItemName,
                                            ItemNo = c.ItemNo,
                                            BarcodeNo = c.BarcodeNo,
                                            ItemBarcodeID = c.ItemBarcodeID,
                                            UOMID = c.UOMID,
                                            UomLabel = c.UomLabel,
                                            Remark = c.Remark,
                                            CreatedByCode=c.CreatedByCode,
                                            Status=c.Status
                                        })
                                        .ToList();
            //======================Convert to JSON==================//
            var javaScriptSerializer = new System.Web.Script.Serialization.JavaScriptSerializer();
            string jsonString = javaScriptSerializer.Serialize(list_emr_item_barcodes);
            return (jsonString);
        }

        /// <summary>
        /// Same projection as GetAllBarcodeDataJSON, but ordered by BarcodeNo descending and
        /// without UomLabel, which is left at its default in the serialized output.
        /// </summary>
        public static string GetAllBarcodeJSON(string RequestID)
        {
            //Check Permission
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {
                throw new Exception("No Access.");
            }

            var db_emr = new LINQ_MasterDataContext();
            //======================Data==================//
            var list_emr_item_barcodes = db_emr.EMR_ItemBarcodeViews
                                                            .Where(c => c.Active == true)
                                                            .OrderByDescending(c => c.BarcodeNo)
                                                            
                                                            .Select(c => new EMR_ItemBarcodeView
                                                            {
                                                                ItemName = c.ItemName,
                                                                ItemNo = c.ItemNo,
                                                                BarcodeNo = c.BarcodeNo,
                                                                ItemBarcodeID = c.ItemBarcodeID,
                                                                UOMID = c.UOMID,
                                                                Remark = c.Remark,
                                                                CreatedByCode = c.CreatedByCode,
                                                                Status = c.Status
                                                            })
                                                            .ToList();
            //======================Convert to JSON==================//
            var javaScriptSerializer = new System.Web.Script.Serialization.JavaScriptSerializer();
            string jsonString = javaScriptSerializer.Serialize(list_emr_item_barcodes);
            return (jsonString);

        }


        /// <summary>
        /// Filters active rows by item_id only and orders them newest first by CreatedOn; the
        /// projection includes UomLabel.
        /// </summary>
        public static string GetAllbarcodeDataJSONbyUOMID(string uom_id,string item_id, string RequestID)
        {
            //Check Permission
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {
                throw new Exception("No Access.");
            }

            var db_emr = new LINQ_MasterDataContext();
            //======================Data==================//
            var item_barcodes = db_emr.EMR_ItemBarcodeViews
                                                            .Where(c => c.Active == true && c.ItemID == item_id)
                                                            .OrderByDescending(c => c.CreatedOn)
                                                            .Select(c => new EMR_ItemBarcodeView
                                                            {
                                                                ItemName = c.ItemName,
                                                                ItemNo = c.ItemNo,
                                                                BarcodeNo = c.BarcodeNo,
                                                                ItemBarcodeID = c.ItemBarcodeID,
                                                                UomLabel = c.UomLabel,
                                                                UOMID = c.UOMID,
                                                                Remark = c.Remark,
                                                                CreatedByCode = c.CreatedByCode,
                                                                Status = c.Status
                                                            })
                                                            .ToList();
            //======================Convert to JSON==================//
            var javaScriptSerializer = new System.Web.Script.Serialization.JavaScriptSerializer();
            string jsonString = javaScriptSerializer.Serialize(item_barcodes );
            return (jsonString);

        }



        /// <summary>
        /// Returns the active view row with this ID, or null when the ID is unknown or the row has
        /// been soft-deleted.
        /// </summary>
        public static EMR_ItemBarcodeView GetlBarcode(string barcode_id, string RequestID)
        {
            //Check Permission
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {
                throw new Exception("No Access.");
            }

            var db_emr = new LINQ_MasterDataContext();
            //======================Data==================//
            return db_emr.EMR_ItemBarcodeViews
                .Where(c => ((c.ItemBarcodeID == barcode_id) && c.Active == true)).FirstOrDefault();
        }




        /// <summary>
        /// Soft-deletes one barcode; every outcome, including a denied permission or a database
        /// failure, comes back as a string rather than an exception.
        /// </summary>
        public static string DeleteBarcode(string barcode_id, string user_id, string RequestID)
        {
            var db = new LINQ_MasterDataContext();
            try
            {
                //Check Permission
                if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "delete"))
                {
                    return "Error : You don't have permission to delete this record";
                }

                var emr_item_barcode = new EMR_ItemBarcode();
                emr_item_barcode = db.EMR_ItemBarcodes
                                        .Where(c => c.ItemBarcodeID == barcode_id && c.Active==true)
                                        .FirstOrDefault();
                if (emr_item_barcode == null)
                {
                    // An ID that exists but is already inactive lands here too, so a second delete
                    // of the same record reports "not found".
                    return "Error~We can't find";
                }
                // The row is kept and only flagged inactive; every read method filters on Active,
                // so it disappears from lists, lookups and searches.
                emr_item_barcode.Active = false;
                emr_item_barcode.ModifiedOn = DateTime.Now;
                emr_item_barcode.ModifiedBy = user_id;
                // Every write stamps LastAction with a fresh GUID, so each change leaves a
                // distinct token on the row.
                emr_item_barcode.LastAction = System.Guid.NewGuid().ToString();
                // ContinueOnConflict makes LINQ to SQL attempt all pending updates before
                // reporting conflicts; a ChangeConflictException still reaches the catch below and
                // becomes "Error~" plus its message.
                db.SubmitChanges(ConflictMode.ContinueOnConflict);

                return "Success~";
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }



        /// <summary>
        /// Creates a record when barcode_id is null or empty, otherwise updates the record with
        /// that ID, and returns "Success~" followed by the record's ID.
        /// </summary>
        public static string SaveBarcode(string barcode_id,
                                        string user_id,
                                        string item_id,
                                        string barcode_no,
                                        string uom_id,
                                        string remark,
                                        string status,
                                        string RequestID)
        {
            try
            {
                var db = new LINQ_MasterDataContext();
                var emr_item_barcode = new EMR_ItemBarcode();
                var check_barcode = new EMR_ItemBarcode();
                // The ItemBarcodeID exclusion lets a record be saved again with its own values.
                // Example: updating record A with the barcode, item and UOM it already has finds
                // nothing. Creating a new record with the same three values as active record B
                // finds B.
                var check_exist = db.EMR_ItemBarcodes
                                        .Where(c => c.BarcodeNo == barcode_no && c.ItemID == item_id && c.UOMID == uom_id && c.Active == true && c.ItemBarcodeID != barcode_id)
                                    .FirstOrDefault();
                if (check_exist != null) 
                {
                    // Thrown inside the try, so the caller receives "Error~Duplicate Data, Please
                    // check!". This check runs before the create or update permission check.
                    throw new Exception("Duplicate Data, Please check!");
                }

                if (barcode_id == "" || barcode_id == null)
                {
                    //Check Permission
                    if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create"))
                    {
                        return " Error : You don't have permission to create record";
                    }

                    // add new
                    emr_item_barcode = new EMR_ItemBarcode
                    {
                        CreatedBy = user_id,
                        CreatedOn = DateTime.Now,
                        Active = true,
                        ItemBarcodeID= Guid.NewGuid().ToString(),
                        LastAction = System.Guid.NewGuid().ToString()
                    };
                    // The insert is only queued; the row is written at SubmitChanges below,
                    // together with the field values set after this branch.
                    db.EMR_ItemBarcodes.InsertOnSubmit(emr_item_barcode);
                    // Replaces the empty incoming ID with the generated GUID, so the later log
                    // call and the return value both use the new record's ID.
                    barcode_id = emr_item_barcode.ItemBarcodeID;
                    check_barcode = db.EMR_ItemBarcodes
                                        .Where(c => c.BarcodeNo == barcode_no  && c.Active == true)
                                        .FirstOrDefault();
                }
                else
                {
                    //Check Permission
                    if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update"))
                    {
                        return " Error : You don't have permission to update this record";
                    }

                    //Old Data
                    emr_item_barcode = db.EMR_ItemBarcodes.Where(c => c.ItemBarcodeID == barcode_id).FirstOrDefault();
                    if (emr_item_barcode ==null)
                    {
                        throw new Exception("System cannot find the record");
                    }

                }

                System.Globalization.CultureInfo provider = new System.Globalization.CultureInfo("en-US");
                // These assignments run for both new and existing records; on insert, they also
                // fill ModifiedBy and ModifiedOn alongside the Created fields.
                emr_item_barcode.ModifiedBy = user_id;
                emr_item_barcode.ModifiedOn = DateTime.Now;
                emr_item_barcode.LastAction = System.Guid.NewGuid().ToString();
                emr_item_barcode.ItemID = item_id;
                emr_item_barcode.BarcodeNo = barcode_no;
                emr_item_barcode.UOMID = uom_id;
                // The literal text "undefined" is treated as "no value": Remark becomes empty and
                // Status falls back to "Active".
                emr_item_barcode.Remark = (remark == "undefined") ? "" : remark;
                emr_item_barcode.Status = (status == "undefined") ? "Active" : status;
                // For an update, the loaded entity appears in the change set's Updates, so
                // oldRecord is that entity. For an insert, the new entity is only in Inserts,
                // oldRecord is null, and nothing is logged.
                var changeSet = db.GetChangeSet();
                var oldRecord = changeSet.Updates.OfType<EMR_ItemBarcode>().FirstOrDefault();
                if (oldRecord != null)
                {
                    // GetModifiedMembers yields each changed member with its original and current
                    // value. It must be read before SubmitChanges, after which the entity is no
                    // longer reported as modified.
                    if (Controller_SystemLog.WirteUpdateLog((db.EMR_ItemBarcodes.GetModifiedMembers(oldRecord)).ToList<ModifiedMemberInfo>(), barcode_id, user_id) == false)
                    {

                    }
                }
                // Uses the default conflict mode, so the first conflict aborts the submit and its
                // exception is returned as "Error~" plus the message.
                db.SubmitChanges();
                return "Success~" + emr_item_barcode.ItemBarcodeID;
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }


        /// <summary>
        /// Counts active view rows whose BarcodeNo or Remark contains the text. LINQ to SQL
        /// translates Contains into a SQL LIKE '%text%' match, and rows with a null column do not
        /// match on that column.
        /// </summary>
        public static string do_single_search(string search_text, string RequestID)
        {
            //Check Permission
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {
                throw new Exception("No Access.");
            }
            var db_emr = new LINQ_MasterDataContext();
            var barcode_ids = (from c in db_emr.EMR_ItemBarcodeViews
                                where (c.BarcodeNo.Contains(search_text) || c.Remark.Contains(search_text)) && c.Active == true
                                select c.ItemBarcodeID).ToList();

            // Only an exact single match returns an ID, as "1~" plus the ID. Zero matches and
            // several matches share the "0~" form.
            if (barcode_ids.Count == 1)
            {
                return "1~" + barcode_ids[0];
            }
            else
            {
                // The count uses the "N0" format under the current culture. For example, 1234
                // matches give "0~Found 1,234 record(s)." under en-US, and no match gives "0~Found
                // 0 record(s.)".
                return string.Format("0~Found {0} record(s).", barcode_ids.Count.ToString("N0"));
            }
        }


    }
}
