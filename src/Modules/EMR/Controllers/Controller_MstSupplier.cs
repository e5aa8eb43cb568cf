/*
 * Provides static create, read, search and soft-delete operations for supplier records, which are
 * written to the Mst_Manufacturers table and read mostly through the Mst_ManufacturerViews view.
 * Each method first checks program access for the request ID under one shared program code, using
 * the verb that fits the operation. Each method also opens its own LINQ_MasterDataContext, so no
 * entity tracking is shared between calls. Write results come back as strings split on "~", such
 * as "Success~" plus an ID or "Error~" plus a message, but permission denials use "Error:" with no
 * tilde.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data.Linq;
using BRARETRO.Modules.EMR.LINQs;
using BRARETRO.Controllers;

namespace BRARETRO.Modules.EMR.Controllers
{
    public class Controller_MstSupplier
    {

        /// <summary>
        /// Every access check in the class uses this program code, so changing it moves all of
        /// these methods under a different permission entry.
        /// </summary>
        private static string AccessProgramCode = "MASTER";
        /// <summary>
        /// Lists active suppliers ordered by SupplierCode descending, which is string order. A
        /// denied read throws here, while the JSON methods return an error string instead.
        /// </summary>
        public static List<Mst_ManufacturerView> GetAllSupplier(String RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("Error: You don't have permission to view this page.");
            LINQ_MasterDataContext dbLinq = new LINQ_MasterDataContext();
            List<Mst_ManufacturerView> results = dbLinq.Mst_ManufacturerViews.Where(c => c.Active == true).OrderByDescending(c => c.SupplierCode).ToList();

            return results;
        }
        /// <summary>
        /// Returns null when the ID does not match or the record is inactive.
        /// </summary>
        public static Mst_ManufacturerView GetSupplier(String Supplier_id, String RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("Error: You don't have permission to view this page.");
            LINQ_MasterDataContext dbLinq = new LINQ_MasterDataContext();
            return dbLinq.Mst_ManufacturerViews.Where(c => c.SupplierID == Supplier_id && c.Active == true).FirstOrDefault();
        }
        public static string DeleteSupplier(String Supplier_id, String user_id, String RequestID)
        {
            LINQ_MasterDataContext dbLinq = new LINQ_MasterDataContext();
            try
            {
                if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "delete"))
                    return "Error: You don't have permission to delete this record.";
                Mst_Manufacturer data = new Mst_Manufacturer();
                data = dbLinq.Mst_Manufacturers.Where(c => c.SupplierID == Supplier_id && c.Active == true).FirstOrDefault();
                if (data == null)
                    return "Error~We can't find";
                // This is a soft delete: the row stays in the table, and the Active filters in the
                // read and search methods hide it.
                data.Active = false;
                data.ModifiedOn = System.DateTime.Now;
                data.ModifiedBy = user_id;
                // Each write stamps LastAction with a fresh GUID.
                data.LastAction = Guid.NewGuid().ToString();
                // With ContinueOnConflict, LINQ to SQL tries every pending update before it
                // reports conflicts. The resulting exception is caught below and returned as
                // "Error~" plus its message.
                dbLinq.SubmitChanges(ConflictMode.ContinueOnConflict);
                return "Success~";
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }
        public static string SaveSupplier(String Supplier_id, String user_id, String Supplier_code, String Supplier_name,
               String email, String contact_info, String contact_person, String source,
               String start_date, String description, String RequestID)
        {
            try
            {
                LINQ_MasterDataContext dbLinq = new LINQ_MasterDataContext();
                Mst_Manufacturer modLinq = new Mst_Manufacturer();
                // A null or empty Supplier_id means create; any other value means update an
                // existing row.
                if (Supplier_id == "" || Supplier_id == null)
                {
                    // Check duplicated  
                    modLinq = dbLinq.Mst_Manufacturers.Where(c => c.SupplierCode == Supplier_code && c.Active == true && (Supplier_id == "" || (Supplier_id != "" && c.SupplierID != Supplier_id))).FirstOrDefault();
                    if (modLinq == null)
                    {
                        if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create"))
                            return "Error: You don't have permission to create this record.";
                        modLinq = new Mst_Manufacturer();
                        modLinq.CreatedBy = user_id;
                        modLinq.CreatedOn = System.DateTime.Now;
                        modLinq.Active = true;
                        modLinq.SupplierID = Guid.NewGuid().ToString();
                        // The code that is stored comes from the running-number generator, not
                        // from Supplier_code, which is used only for the duplicate check above.
                        modLinq.SupplierCode = Controller_RunningNo.GetNewRunningCode("SupplierCode", user_id);
                        modLinq.LastAction = Guid.NewGuid().ToString(); ;
                        dbLinq.Mst_Manufacturers.InsertOnSubmit(modLinq);
                        Supplier_id = modLinq.SupplierID;
                    }
                    else
                    {
                        // The match is checked again in memory with C# string equality before the
                        // duplicate error is returned.
                        if (modLinq.SupplierCode == Supplier_code)
                            return "Error~Duplicate Supplier Code";
                    }
                }
                else
                {
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update"))
                        return "Error: You don't have permission to update this record.";
                    // This lookup does not filter on Active, so inactive suppliers can still be
                    // updated.
                    modLinq = dbLinq.Mst_Manufacturers.Where(c => c.SupplierID == Supplier_id).FirstOrDefault();
                    if (modLinq == null)
                        throw new Exception("System cannot find the record");
                }
                // The lines below run for both new and existing rows, so a null argument
                // overwrites the stored value.
                modLinq.ModifiedBy = user_id;
                modLinq.ModifiedOn = System.DateTime.Now;
                modLinq.LastAction = Guid.NewGuid().ToString();

                modLinq.SupplierName = Supplier_name;

                modLinq.Email = email;
                modLinq.ContactInfo = contact_info;
                modLinq.ContactPerson = contact_person;
                modLinq.Source = source;
                modLinq.Description = description;

               
                DateTime uld = DateTime.Today;
                // When parsing fails, TryParseExact sets uld to DateTime.MinValue, replacing the
                // Today default. For example, a value written with dashes instead of slashes does
                // not match the "yyyy/MM/dd" format and is stored as MinValue.
                DateTime.TryParseExact(start_date, "yyyy/MM/dd", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out uld);
                modLinq.StartDate = uld;

                // The change set must be read before SubmitChanges, because it is empty
                // afterwards. Only modified existing entities appear under Updates, so a new
                // supplier, which appears under Inserts, writes no update log.
                System.Data.Linq.ChangeSet a = dbLinq.GetChangeSet();
                Mst_Manufacturer lin = a.Updates.OfType<Mst_Manufacturer>().FirstOrDefault();
                if (lin != null)
                {
                    // GetModifiedMembers gives each changed property with its original and current
                    // value, and these are passed to the system log keyed by the supplier ID.
                    System.Collections.Generic.List<System.Data.Linq.ModifiedMemberInfo> z = dbLinq.Mst_Manufacturers.GetModifiedMembers(lin).ToList();
                    Boolean complete = Controller_SystemLog.WirteUpdateLog(z, Supplier_id, user_id);
                }
                // This call uses the default conflict mode, which stops at the first conflict,
                // unlike the delete method.
                dbLinq.SubmitChanges();
                return "Success~" + modLinq.SupplierID;
            }
            catch (Exception ex1)
            {
                return "Error~" + ex1.Message;
            }

        }

        /// <summary>
        /// Projects the active suppliers, including CreatedByCode, and serializes them in the order
        /// the database returns them. JavaScriptSerializer writes DateTime values in its
        /// "\/Date(ms)\/" form, and a permission denial returns a plain string, not JSON.
        /// </summary>
        public static string GetAllSupplierDataJSON(String  RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                return "Error: You don't have permission to view this record.";
            LINQ_MasterDataContext dbLinq = new LINQ_MasterDataContext();
            List<Mst_ManufacturerView> supp_list = dbLinq.Mst_ManufacturerViews.Where(c => c.Active == true).Select(c => new Mst_ManufacturerView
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
                CreatedByCode = c.CreatedByCode
            }).ToList();
            string result = (new System.Web.Script.Serialization.JavaScriptSerializer()).Serialize(supp_list);
            return result;
        }

        /// <summary>
        /// Same as the projection above, but without CreatedByCode.
        /// </summary>
        public static String GetAllSupplierJSON(String RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                return "Error: You don't have permission to view this page.";
            LINQ_MasterDataContext dbLinq = new LINQ_MasterDataContext();
            List<Mst_ManufacturerView> supp_list = dbLinq.Mst_ManufacturerViews.Where(c => c.Active == true).Select(c => new Mst_ManufacturerView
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
            string result = (new System.Web.Script.Serialization.JavaScriptSerializer()).Serialize(supp_list);
            return result;
        }

        public static String do_single_search(String search_text, String RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                return "Error: You don't have permission to view this record.";
            LINQ_MasterDataContext dbLinq = new LINQ_MasterDataContext();
            // Each Contains becomes a SQL LIKE test, so a row matches if any listed field holds
            // the text. This query reads the table rather than the view.
            List<String> doc = dbLinq.Mst_Manufacturers.Where(c => (c.SupplierCode.Contains(search_text) || c.SupplierName.Contains(search_text) ||  c.SupplierCode.Contains(search_text) || c.ContactPerson.Contains(search_text) || c.ContactInfo.Contains(search_text) || c.Email.Contains(search_text) || c.Description.Contains(search_text) || c.Source.Contains(search_text)) && c.Active == true).Select(c => c.SupplierID).ToList();
            // A single hit returns "1~" plus the ID. Any other count returns "0~" plus a message
            // whose count uses the current culture's thousands separator, for example "Found 1,234
            // record(s)." in an English culture.
            if (doc.Count == 1)
            {
                return "1~" + doc[0];
            }
            else
            {
                return string.Format("0~Found {0} record(s).", doc.Count.ToString("N0"));
            }
        }
    }
}
