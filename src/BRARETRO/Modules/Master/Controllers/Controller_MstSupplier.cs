/*
 * Manages supplier master records with the same pattern used for stores. Each static method builds
 * its own LINQ to SQL context and checks access under one program code before it touches data.
 * Listing, fetching, JSON export and search read only active rows of the supplier view. Saving and
 * deleting write to the supplier table and return tilde-separated status strings instead of
 * throwing. Delete is a soft delete through the Active flag, and save decides between insert and
 * update from whether an ID was supplied.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using BRARETRO.Controllers;
using BRARETRO.Modules.Master.LINQS;
using System.Web.Script.Serialization;
using System.Data.Linq;
using System.Data.OleDb;
using System.Data;

namespace BRARETRO.Modules.Master.Controllers
{
    public class Controller_MstSupplier
    {
        /// <summary>
        /// Program code used in every permission check; the action string passed with it selects
        /// read, create, update or delete rights.
        /// </summary>
        private static string AccessProgramCode = "MASTER";

        public static List<Mst_SupplierView> GetAllSupplier(string RequestID)
        {
            // Throws on denied access instead of returning an error string, and sorts suppliers by
            // code in descending order.
            if (!Controller_User_Access.CheckProgramAccess(Controller_MstSupplier.AccessProgramCode, RequestID, "read")) throw new Exception("No Access.");
            var lguid = new LINQ_MasterDataContext();
            return (from c in lguid.Mst_SupplierViews where c.Active == true orderby c.SupplierCode descending select c).ToList();
        }
        public static Mst_SupplierView GetSupplier(string Supplier_id, string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(Controller_MstSupplier.AccessProgramCode, RequestID, "read")) throw new Exception("No Access.");
            var lguid = new LINQ_MasterDataContext();
            // Null when no active supplier has this ID, including one that was soft-deleted.
            return (from c in lguid.Mst_SupplierViews where c.SupplierID == Supplier_id && c.Active == true select c).FirstOrDefault();
        }

        /// <summary>
        /// Keeps the row and marks it inactive. "Error~We can't find" is returned when no active
        /// supplier has the ID. Access denial and database errors are caught and reported as
        /// "Error~" plus the message.
        /// </summary>
        public static string DeleteSupplier(string Supplier_id, string user_id, string RequestID)
        {
            var lgu = new LINQ_MasterDataContext();
            string sret = "";
            try
            {
                if (!Controller_User_Access.CheckProgramAccess(Controller_MstSupplier.AccessProgramCode, RequestID, "delete")) throw new Exception("No Access.");
                Mst_Supplier lg = new Mst_Supplier();
                lg = (from c in lgu.Mst_Suppliers where c.SupplierID == Supplier_id && c.Active == true select c).FirstOrDefault();
                if (lg == null)
                {
                    sret = "Error~We can't find";
                    return sret;
                }

                lg.Active = false;
                lg.ModifiedOn = System.DateTime.Now;
                lg.ModifiedBy = user_id;
                lg.LastAction = System.Guid.NewGuid().ToString();
                // Only one modified row is pending, so ContinueOnConflict has just this update to
                // attempt.
                lgu.SubmitChanges(System.Data.Linq.ConflictMode.ContinueOnConflict);
                sret = "Success~";
            }
            catch (Exception ex)
            {
                sret = "Error~" + ex.Message;
            }
            return sret;
        }

        /// <summary>
        /// A blank or null Supplier_id inserts a new supplier; any other value updates the existing
        /// one. Success returns "Success~" plus the supplier ID. All failures, including denied
        /// access and a missing record, come back as "Error~" plus a message.
        /// </summary>
        public static string SaveSupplier(string Supplier_id, string user_id, string Supplier_code, string Supplier_name,string email,string contact_info,
            string contact_person,string source,string start_date, string description, string RequestID)
        {
            try
            {
                var lgu = new LINQ_MasterDataContext();
                Mst_Supplier lg = new Mst_Supplier();

                if (Supplier_id == "" || Supplier_id == null)
                {
                    // Guards the insert path against reusing the code of another active supplier.
                    // If a match is found, no row is inserted.
                    lg = (from c in lgu.Mst_Suppliers where c.SupplierCode == Supplier_code && c.Active == true && (Supplier_id == "" || (Supplier_id != "" && c.SupplierID != Supplier_id)) select c).FirstOrDefault();
                    if (lg == null)
                    {
                        // The create check runs only when no duplicate was found and a new row is
                        // about to be built.
                        if (!Controller_User_Access.CheckProgramAccess(Controller_MstSupplier.AccessProgramCode, RequestID, "create")) throw new Exception("No Access.");
                        lg = new Mst_Supplier
                        {
                            CreatedBy = user_id,
                            CreatedOn = System.DateTime.Now,
                            Active = true,
                            SupplierID = System.Guid.NewGuid().ToString(),
                            LastAction = System.Guid.NewGuid().ToString()
                        };
                        // The new row is only queued here. The common assignments that follow
                        // populate it before SubmitChanges sends the insert.
                        lgu.Mst_Suppliers.InsertOnSubmit(lg);
                        Supplier_id = lg.SupplierID;
                    }
                    else
                    {
                        if (lg.SupplierCode == Supplier_code)
                        {
                            return "Error~Duplicate Supplier Code";
                        }
                    }
                }
                else
                {
                    if (!Controller_User_Access.CheckProgramAccess(Controller_MstSupplier.AccessProgramCode, RequestID, "update")) throw new Exception("No Access.");
                    // Lookup by ID alone, without the Active filter, so an inactive supplier
                    // remains editable.
                    lg = (from c in lgu.Mst_Suppliers where c.SupplierID == Supplier_id select c).FirstOrDefault();
                    if (lg == null) throw new Exception("System cannot find the record");
                }
                
                    

                    lg.ModifiedBy = user_id;
                    lg.ModifiedOn = System.DateTime.Now;
                    lg.LastAction = System.Guid.NewGuid().ToString();
                    lg.SupplierCode = Supplier_code;
                    lg.SupplierName = Supplier_name;
                    lg.Email = email;
                    lg.ContactInfo = contact_info;
                    lg.ContactPerson = contact_person;
                    lg.Source = source;
                    lg.Description = description;
                    // Parse the start date; fall back to today when blank or in the wrong format
                    DateTime dt = DateTime.Today;
                    // On failure, TryParseExact overwrites dt with DateTime.MinValue, so the Today
                    // set just above does not survive and has to be set again here. Only the
                    // slash-separated year/month/day layout is accepted; a dash-separated value
                    // falls back to today.
                    if (!System.DateTime.TryParseExact(start_date, "yyyy/MM/dd", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out dt))
                        dt = DateTime.Today;
                    lg.StartDate = dt;
                

                // A single SubmitChanges writes either the queued insert or the update, together
                // with the audit fields set above.
                lgu.SubmitChanges();
                return "Success~" + lg.SupplierID;
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }

        public static string GetAllSupplierJSON(string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(Controller_MstSupplier.AccessProgramCode, RequestID, "read")) throw new Exception("No Access.");
            var lguid = new LINQ_MasterDataContext();
            List<Mst_SupplierView> lg = (from c in lguid.Mst_SupplierViews where c.Active == true orderby c.SupplierCode descending select c)
                .Select(c => new Mst_SupplierView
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
                }).ToList();
            // JavaScriptSerializer writes StartDate as a "\/Date(milliseconds)\/" string, not a
            // formatted date. Unprojected fields such as Active keep their default values.
            string res = new JavaScriptSerializer().Serialize(lg);
            return res;
        }

        public static string do_single_search(string search_text, string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(Controller_MstSupplier.AccessProgramCode, RequestID, "read")) throw new Exception("No Access.");

            var lguid = new LINQ_MasterDataContext();
            var lRet = (from c in lguid.Mst_Suppliers
                        where (c.SupplierCode.Contains(search_text) || c.SupplierName.Contains(search_text)) && c.Active == true
                        select c.SupplierID).ToList();

            // Code and name are both searched with Contains. One hit returns "1~" and the ID; any
            // other count returns "0~" with a message whose N0 format adds group separators, e.g.
            // 2500 becomes "2,500" under an English culture.
            if (lRet.Count == 1)
            {
                return "1~" + lRet[0];
            }
            else
            {
                return string.Format("0~Found {0} record(s).", lRet.Count.ToString("N0"));
            }
        }
    }
}
