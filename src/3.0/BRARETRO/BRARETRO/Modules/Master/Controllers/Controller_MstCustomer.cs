/*
 * Manages customer master records in the same pattern as the currency controller: each public
 * method checks MASTER program access for an action, then reads Mst_CustomerViews or writes
 * Mst_Customers through a fresh LINQ to SQL data context. Reads return only Active rows, and
 * deleting clears Active instead of removing the row. SaveCustomer inserts or updates and, rather
 * than rejecting a clashing name, renames the customer with a numbered suffix until no active row
 * holds that name. Write methods report outcomes as "Success~" or "Error~message" strings, while
 * read methods throw "No Access." on a failed check.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Web.Script.Serialization;

namespace BRARETRO.Modules.Master.Controllers
{
    public class Controller_MstCustomer
    {
        #region 01. parameters
        /// <summary>
        /// Program code shared by all access checks in this class.
        /// </summary>
        static string AccessProgramCode = "MASTER";
        #endregion

        /// <summary>
        /// Returns all active customers ordered by CustomerName from Z to A; throws when read
        /// access is refused.
        /// </summary>
        public static List<LINQS.Mst_CustomerView> GetAllCustomer(string RequestID)
        {
            if (BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read") == false)
            {
                throw new System.Exception("No Access.");
            }
            LINQS.LINQ_MasterDataContext db = new LINQS.LINQ_MasterDataContext();
            List<LINQS.Mst_CustomerView> results = db.Mst_CustomerViews.Where(c => c.Active == true).OrderByDescending(c => c.CustomerName).ToList();
            return results;
        }
        /// <summary>
        /// Returns the active customer with the given id, or null when none matches.
        /// </summary>
        public static LINQS.Mst_CustomerView GetCustomer(string Customer_id,  string RequestID)
        {
            if (BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read") == false)
            {
                throw new System.Exception("No Access.");
            }
            LINQS.LINQ_MasterDataContext db = new LINQS.LINQ_MasterDataContext();
            LINQS.Mst_CustomerView result = db.Mst_CustomerViews.Where(c => c.CustomerID == Customer_id && c.Active == true).FirstOrDefault();

            return result;
        }

        /// <summary>
        /// Marks an active customer inactive and stamps the modifier, the time and a new LastAction
        /// GUID. The access check throws inside the try, so a refusal comes back as "Error~No
        /// Access."; an unknown or already inactive id gives "Error~We can't find".
        /// </summary>
        public static string DeleteCustomer(string Customer_id,string user_id,  string RequestID)
        {
            LINQS.LINQ_MasterDataContext db = new LINQS.LINQ_MasterDataContext();
            LINQS.Mst_Customer result = new LINQS.Mst_Customer();

            try
            {
                if (BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "delete") == false)
                {
                    throw new System.Exception("No Access.");
                }
                result = new LINQS.Mst_Customer();
                result = db.Mst_Customers.Where(c => c.CustomerID == Customer_id && c.Active == true).FirstOrDefault();
                if (result == null)
                {
                    return "Error~We can't find";
                }
                result.Active = false;
                result.ModifiedOn = DateTime.Now;
                result.ModifiedBy = user_id;
                result.LastAction = System.Guid.NewGuid().ToString();
                
                db.SubmitChanges(ConflictMode.ContinueOnConflict);

                return "Success~";
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message.ToString();


            }

        }

        /// <summary>
        /// Inserts a customer when Customer_id is empty or null, otherwise updates the row with
        /// that id, and returns "Success~" plus the customer id or "Error~" plus the message of any
        /// exception.
        /// </summary>
        public static string SaveCustomer(string Customer_id, string user_id, string customer_code, string Customer_name, string Customer_eng, string Township_id, string phone, string description,string note,string email,string address,  string RequestID)
        {

            try
            {
                LINQS.LINQ_MasterDataContext db = new LINQS.LINQ_MasterDataContext();
                LINQS.Mst_Customer result = new LINQS.Mst_Customer();
                LINQS.Mst_Customer result2 = new LINQS.Mst_Customer();

                if (Customer_id == "" || Customer_id == null)
                {
                    if (BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create") == false)
                    {
                        throw new System.Exception("No Access.");
                    }
                    // A new customer gets a generated id, a LastAction GUID and a Password
                    // produced by Controller_TextEncryption.Encrypt from a fixed value.
                    result = new LINQS.Mst_Customer
                    {
                        CreatedBy = user_id,
                        CreatedOn = DateTime.Now,
                        Active = true,
                        CustomerID = System.Guid.NewGuid().ToString(),
                        LastAction = System.Guid.NewGuid().ToString(),
                        Password = BRARETRO.Controllers.Controller_TextEncryption.Encrypt("1234", "")
                    };

                    db.Mst_Customers.InsertOnSubmit(result);
                    Customer_id = result.CustomerID;
                    // For an insert, any active customer with the same name counts as a clash; the
                    // pending new row is not yet in the database, so this query cannot match it.
                    result2 = db.Mst_Customers.Where(c => c.CustomerName == Customer_name && c.Active == true).FirstOrDefault();


                }
                else
                {
                    if (BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update") == false)
                    {
                        throw new System.Exception("No Access.");
                    }
                    // This lookup ignores Active, so an inactive customer can still be edited.
                    result = db.Mst_Customers.Where(c => c.CustomerID == Customer_id).FirstOrDefault();
                    if (result == null)
                    {
                        throw new System.Exception("System cannot find the record");
                    }

                    // For an update, the customer's own row is excluded, so keeping its current
                    // name does not count as a clash.
                    result2 = db.Mst_Customers.Where(c => c.CustomerName == Customer_name && c.CustomerID != Customer_id && c.Active == true).FirstOrDefault();

                }
                // On a clash the loop tries the plain name, then name(1), name(2) and so on until
                // no active customer holds it. Example: with active rows "Ann" and "Ann(1)",
                // saving "Ann" checks "Ann" (taken), "Ann(1)" (taken), then "Ann(2)" (free) and
                // stores "Ann(2)". The loop's query does not exclude the row being updated.
                if (result2 != null)
                {
                    var nameInc = 1;
                    string resultCustName = Customer_name;
                    string tempCustName = Customer_name;
                    var duplicate = true;
                    while (duplicate)
                    {
                        result2 = db.Mst_Customers.Where(c => c.CustomerName == resultCustName && c.Active == true).FirstOrDefault();
                        if (result2 != null)
                        {
                            resultCustName = string.Format("{0}({1})",tempCustName, nameInc++);
                            duplicate = true;
                        }
                        else
                        {
                            duplicate = false;
                        }
                    }
                    Customer_name = resultCustName;
                }
               
                result.ModifiedBy = user_id;
                result.ModifiedOn = DateTime.Now;
                result.LastAction = System.Guid.NewGuid().ToString();

                // Each "%27" in the name and address is turned back into an apostrophe; the suffix
                // search above ran before this, so it compared the text as passed in.
                result.CustomerName = Customer_name.Replace("%27","'");
                result.CustomerNameEnglish = Customer_eng;
                result.TownshipID = Township_id;
                result.Description = description;
                // A null or empty code, note, phone or email is stored as an empty string, while
                // the English name, township and description are stored as given.
                result.CustomerCode = string.IsNullOrEmpty(customer_code) ? "" : customer_code;
                result.Note = string.IsNullOrEmpty(note) ? "" : note;
                result.Phone = string.IsNullOrEmpty(phone) ? "" : phone;
                result.Email = string.IsNullOrEmpty(email) ? "" : email;  
                result.Address = address.Replace("%27","'");
                
                db.SubmitChanges();

                return "Success~" + result.CustomerID;
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message.ToString();

            }

        }

        /// <summary>
        /// Serialises active customers, ordered by name from Z to A, to a JSON array holding only
        /// id, both names, township id and name, description and note.
        /// </summary>
        public static string GetAllCustomerJSON(string RequestID)
        {
            if (BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read") == false)
            {
                throw new System.Exception("No Access.");
            }
            LINQS.LINQ_MasterDataContext db = new LINQS.LINQ_MasterDataContext();
            List<LINQS.Mst_CustomerView> results = db.Mst_CustomerViews.Where(c => c.Active == true).OrderByDescending(c => c.CustomerName).Select(c => new LINQS.Mst_CustomerView
            {
                CustomerID = c.CustomerID,
                CustomerName = c.CustomerName,
                CustomerNameEnglish = c.CustomerNameEnglish,
                TownshipID = c.TownshipID,
                TownshipName = c.TownshipName,
                Description = c.Description,
                Note = c.Note
              
            }).ToList();
            var javaScriptSerializer =
            new JavaScriptSerializer();
            return javaScriptSerializer.Serialize(results);
        }




        /// <summary>
        /// Matches active customers whose name, English name or description contains search_text; a
        /// single hit returns "1~" plus its id so the caller can open it, and any other count
        /// returns "0~Found N record(s)." with N formatted with group separators.
        /// </summary>
        public static string do_single_search(string search_text, string RequestID)
        {
            if (BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read") == false)
            {
                throw new System.Exception("No Access.");
            }
            LINQS.LINQ_MasterDataContext db = new LINQS.LINQ_MasterDataContext();
            List<string> results = db.Mst_Customers.Where(c => (c.CustomerName.Contains(search_text)
            || c.CustomerNameEnglish.Contains(search_text)
            || c.Description.Contains(search_text)) && c.Active == true).Select(c => c.CustomerID).ToList();

            if (results.Count == 1)
            {
                return "1~" + results[0];
            }
            else
            {
                return "0~Found " + results.Count.ToString("N0") + " record(s).";
            }
        }
    }
}
