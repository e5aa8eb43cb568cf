/*
 * Manages supplier master records: it lists and fetches active suppliers, soft-deletes them,
 * creates or updates them, serializes them to JSON and runs a free-text search. Each method opens
 * its own LINQ_MasterDataContext, so no state is shared between calls. Most methods first ask
 * Controller_User_Access whether the request may perform a verb on the "MASTER" program. Write
 * methods report their outcome as strings beginning with "Success~" or "Error" rather than
 * throwing.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Globalization;
using System.Linq;
using System.Web.Script.Serialization;
using BRARETRO.Modules.EMR.LINQs;
using BRARETRO.Controllers;

namespace BRARETRO.Modules.EMR.Controllers
{
    public class Controller_Mst_StockIn_Supplier
    {
        /// <summary>
        /// Program code passed to every access check in this class, paired with a verb such as
        /// "read", "create", "update" or "delete".
        /// </summary>
        static string AccessProgramCode = "MASTER";

        /// <summary>
        /// Unlike the write methods, a denied check throws here rather than returning text. Only
        /// active rows are returned, with the highest SupplierCode first.
        /// </summary>
        public static List<Mst_SupplierView> GetAllSupplier(string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode,RequestID, "read"))
                throw new Exception("Error: You don't have permission to view this page.");

            LINQ_MasterDataContext db = new LINQ_MasterDataContext();
            return db.Mst_SupplierViews
                .Where(c => c.Active == true)
                .OrderByDescending(c => c.SupplierCode)
                .ToList();
        }

        /// <summary>
        /// Returns null when no row matches, and also when the matching supplier has been
        /// deactivated.
        /// </summary>
        public static Mst_SupplierView GetSupplier(string Supplier_id, string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode,RequestID, "read"))
                throw new Exception("Error: You don't have permission to view this page.");

            LINQ_MasterDataContext db = new LINQ_MasterDataContext();
            return db.Mst_SupplierViews
                .Where(c => c.SupplierID == Supplier_id && c.Active == true)
                .FirstOrDefault();
        }

        /// <summary>
        /// Soft delete: the row stays in the table with Active set to false. The access check sits
        /// inside the try block, so an exception raised by it also comes back as "Error~" text.
        /// </summary>
        public static string DeleteSupplier(string Supplier_id, string user_id, string RequestID)
        {
            LINQ_MasterDataContext db = new LINQ_MasterDataContext();

            try
            {
                if(!Controller_User_Access.CheckProgramAccess(AccessProgramCode,RequestID, "delete"))
                {
                    return "Error: You don't have permission to delete this record.";
                }
                
                // The new instance is replaced at once by the query result.
                Mst_Supplier dbRow = new Mst_Supplier();
                dbRow = db.Mst_Suppliers.Where(c => c.SupplierID == Supplier_id && c.Active == true).FirstOrDefault();

                // Also reached for a supplier that is already inactive, so deleting the same id
                // twice returns this error.
                if (dbRow == null)
                {
                    return "Error~We can't find";
                }

                dbRow.Active = false;
                dbRow.ModifiedOn = DateTime.Now;
                dbRow.ModifiedBy = user_id;
                // A fresh GUID on every write means LastAction always differs from the stored
                // value.
                dbRow.LastAction = Guid.NewGuid().ToString();

                // With ContinueOnConflict, LINQ to SQL tries all pending updates before raising a
                // ChangeConflictException, which the catch turns into "Error~" text.
                db.SubmitChanges(System.Data.Linq.ConflictMode.ContinueOnConflict);
                return "Success~";
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }

        /// <summary>
        /// An empty or null Supplier_id means create, and any other value means update an existing
        /// row by id. Both paths then share the field assignments below and return "Success~"
        /// followed by the supplier id.
        /// </summary>
        public static string SaveSupplier(
            string Supplier_id, string user_id,
            string Supplier_code, string Supplier_name,
            string email, string contact_info, string contact_person,
            string source, string start_date, string description,
            string RequestID)
        {
            try
            {
                LINQ_MasterDataContext db = new LINQ_MasterDataContext();
                Mst_Supplier dbRow = new Mst_Supplier();

                if (Supplier_id == "" || Supplier_id == null)
                {
                    // In this branch an empty id makes the last clause true for every row, so the
                    // lookup finds an active row that already carries the requested code.
                    dbRow = db.Mst_Suppliers.Where(c =>
                        c.SupplierCode == Supplier_code && c.Active == true &&
                        (Supplier_id == "" || (Supplier_id != "" && c.SupplierID != Supplier_id)))
                        .FirstOrDefault();

                    if (dbRow == null)
                    {
                        // Create permission is checked only after the duplicate lookup, so a
                        // duplicate code is reported before permission is considered.
                        if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode,RequestID, "create"))
                        {
                            return "Error: You don't have permission to create this record.";
                        }
                        dbRow = new Mst_Supplier()
                        {
                            CreatedBy = user_id,
                            CreatedOn = DateTime.Now,
                            Active = true,
                            SupplierID = Guid.NewGuid().ToString(),
                            SupplierCode = Controller_RunningNo.GetNewRunningCode("SupplierStock_InCode", user_id),
                            LastAction = Guid.NewGuid().ToString()
                        };
                        db.Mst_Suppliers.InsertOnSubmit(dbRow);
                        // Carries the generated id forward so it is the value returned in the
                        // success string.
                        Supplier_id = dbRow.SupplierID;
                    }
                    else
                    {
                        if (dbRow.SupplierCode == Supplier_code)
                        {
                            return "Error~Duplicate Supplier Code";
                        }
                    }
                }
                else
                {
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode,RequestID, "update"))
                    {
                        return "Error: You don't have permission to update this record.";
                    }
                    // This lookup does not filter on Active, so an inactive supplier can still be
                    // updated. SupplierCode is never changed on this path.
                    dbRow = db.Mst_Suppliers.Where(c => c.SupplierID == Supplier_id).FirstOrDefault();
                    // Caught below and returned as "Error~System cannot find the record".
                    if (dbRow == null) throw new Exception("System cannot find the record");
                }

                dbRow.ModifiedBy = user_id;
                dbRow.ModifiedOn = DateTime.Now;
                dbRow.LastAction = Guid.NewGuid().ToString();
                dbRow.SupplierName = Supplier_name;
                dbRow.Email = email;
                dbRow.ContactInfo = contact_info;
                dbRow.ContactPerson = contact_person;
                dbRow.Source = source;
                dbRow.Description = description;

                // start_date must match yyyy/MM/dd exactly: a four-digit year, then a two-digit
                // month and day, separated by slashes. Null, empty or any other shape falls back
                // to today at midnight. The reassignment is needed because a failed TryParseExact
                // sets parsedDate to DateTime.MinValue.
                DateTime parsedDate = DateTime.Today;
                if (!DateTime.TryParseExact(start_date, "yyyy/MM/dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out parsedDate))
                    parsedDate = DateTime.Today;
                dbRow.StartDate = parsedDate;

                // A new row sits in the change set's Inserts, not its Updates, so the audit log is
                // written only on the update path. There, LastAction always changes, so the row is
                // always in Updates and the log is always attempted.
                var acceptChanges = db.GetChangeSet().Updates.OfType<Mst_Supplier>().FirstOrDefault();
                if (acceptChanges != null)
                {
                    // The logger's result is ignored, and the save goes ahead whether logging
                    // succeeds or not.
                    if (!Controller_SystemLog.WirteUpdateLog(db.Mst_Suppliers.GetModifiedMembers(acceptChanges).ToList(), Supplier_id, user_id))
                    {
                    }
                }
                // The default FailOnFirstConflict mode applies here. A concurrency conflict throws
                // and is returned as "Error~" text.
                db.SubmitChanges();

                return "Success~" + dbRow.SupplierID;
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }

        /// <summary>
        /// Returns active suppliers sorted by name, including CreatedByCode. No access check is
        /// made before the data is read.
        /// </summary>
        public static string GetAllSupplierDataJSON(string RequestID)
        {
            LINQ_MasterDataContext db = new LINQ_MasterDataContext();
            // Only the listed columns are copied into the new view objects. Any other property
            // keeps its default value in the JSON.
            List<Mst_SupplierView> supplier = db.Mst_SupplierViews.Where(c => c.Active == true).OrderBy(c => c.SupplierName).Select(c => new Mst_SupplierView
            {
                SupplierID = c.SupplierID,
                SupplierCode = c.SupplierCode,
                SupplierName = c.SupplierName,
                Email = c.Email,
                ContactInfo = c.ContactInfo,
                ContactPerson = c.ContactPerson,
                Source = c.Source,
                StartDate = c.StartDate,
                Description = c.Description,
                CreatedByCode = c.CreatedByCode,
            }).ToList();

            var serializer = new JavaScriptSerializer();
            string json = serializer.Serialize(supplier);
            return json;
        }

        /// <summary>
        /// Rows come back unordered and without CreatedByCode. A denied check returns plain error
        /// text instead of JSON, so callers must tell the two apart.
        /// </summary>
        public static string GetAllSupplierJSON(string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode,RequestID, "read"))
                return "Error: You don't have permission to view this page.";
            
            LINQ_MasterDataContext db = new LINQ_MasterDataContext();
            List<Mst_SupplierView> supplier = db.Mst_SupplierViews.Where(c => c.Active == true).Select(c => new Mst_SupplierView
            {
                SupplierID = c.SupplierID,
                SupplierCode = c.SupplierCode,
                SupplierName = c.SupplierName,
                Email = c.Email,
                ContactInfo = c.ContactInfo,
                ContactPerson = c.ContactPerson,
                Source = c.Source,
                StartDate = c.StartDate,
                Description = c.Description
            }).ToList();
            var serializer = new JavaScriptSerializer();
            string json = serializer.Serialize(supplier);
            return json;
        }

        public static string do_single_search(string search_text, string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode,RequestID, "read"))
                return "Error: You don't have permission to view this record.";
            
            LINQ_MasterDataContext db = new LINQ_MasterDataContext();
            // Each Contains becomes a SQL LIKE with wildcards on both sides. Any single matching
            // column selects the row, as long as it is active.
            List<string> data = db.Mst_Suppliers.Where(c =>
                (c.SupplierCode.Contains(search_text) ||
                c.SupplierName.Contains(search_text) ||
                c.SupplierCode.Contains(search_text) ||
                c.ContactPerson.Contains(search_text) ||
                c.ContactInfo.Contains(search_text) ||
                c.Email.Contains(search_text) ||
                c.Description.Contains(search_text) ||
                c.Source.Contains(search_text)) &&
                c.Active == true).Select(c => c.SupplierID).ToList();

            // Exactly one hit yields "1~" plus its id, so the caller can open that record
            // directly. Zero or several hits yield a count message, for example "0~Found 0
            // record(s).".
            if (data.Count == 1)
            {
                return "1~" + data[0];
            }
            else
            {
                // N0 formats the count with the current culture's digit grouping and no decimals.
                return string.Format("0~Found {0} record(s).", data.Count.ToString("N0"));
            }
        }
    }
}
