/*
 * Manages customer master records. Reads return active customers from the customer view as
 * objects, as JSON lists or as a single-match search result. Writes save or soft-delete rows in
 * the customer table and report "Success~..." or "Error~..." strings. Saving keeps active names
 * distinct by appending a counter. Marking one customer as default clears that flag on every other
 * customer after the save. Each method builds its own data context.
 */
using BRARETRO.Modules.Zalmefen.LINQs;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Services;
using System.Web.Script.Serialization;

namespace BRARETRO.Modules.Zalmefen.Controllers
{
    public class Controller_MstCustomer
    {
        public static List<Mst_CustomerView> GetAllCustomer(string RequestID)
        {
            LINQ_ZalmefenDataContext db = new LINQ_ZalmefenDataContext();

            // Sorted by name ascending; inactive rows are left out.
            return db.Mst_CustomerViews.Where(c => c.Active == true).OrderBy(c => c.CustomerName).ToList();
        }
        /// <summary>
        /// Null when the id is unknown or the customer was soft-deleted.
        /// </summary>
        public static Mst_CustomerView GetCustomer(string Customer_id, string RequestID)
        {
            LINQ_ZalmefenDataContext db = new LINQ_ZalmefenDataContext();
            return db.Mst_CustomerViews.Where(c => c.CustomerID == Customer_id && c.Active == true).FirstOrDefault();
        }
        public static string DeleteCustomer(string Customer_id, string user_id, string RequestID)
        {
            LINQ_ZalmefenDataContext db = new LINQ_ZalmefenDataContext();
            try
            {
                Mst_Customer the_record = new Mst_Customer();
                the_record = db.Mst_Customers.Where(c => c.CustomerID == Customer_id && c.Active == true).FirstOrDefault();
                if (the_record == null)
                {
                    return "Error~We can't find";
                }
                else
                {
                    // Soft delete: the row stays with Active set to false and receives new audit
                    // values and a fresh LastAction GUID.
                    the_record.Active = false;
                    the_record.ModifiedOn = DateTime.Now;
                    the_record.ModifiedBy = user_id;
                    the_record.LastAction = Guid.NewGuid().ToString();

                    // Conflicts are collected and thrown once the submit has tried all updates;
                    // the catch returns them as "Error~" text.
                    db.SubmitChanges(System.Data.Linq.ConflictMode.ContinueOnConflict);
                    return "Success~";
                }
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }
        public static string SaveCustomer(string Customer_id, string user_id, string customer_code, string Customer_name, string Customer_eng, string Township_id, string phone, string description, string note, string email, string address, string defaultcustomer, string RequestID)
        {
            LINQ_ZalmefenDataContext db = new LINQ_ZalmefenDataContext();
            try
            {
                Mst_Customer the_record = new Mst_Customer();
                Mst_Customer the_record_check_name = new Mst_Customer();
                // An empty or null id creates a customer; otherwise the row with that id is
                // edited, whether or not it is active.
                if (Customer_id == "" || Customer_id == null)
                {
                    // Password is set only here, through the encryption helper, so later saves
                    // never change it.
                    the_record = new Mst_Customer()
                    {
                        CreatedBy = user_id,
                        CreatedOn = DateTime.Now,
                        Active = true,
                        CustomerID = Guid.NewGuid().ToString(),
                        LastAction = Guid.NewGuid().ToString(),
                        Password = BRARETRO.Controllers.Controller_TextEncryption.Encrypt("1234", "")
                    };
                    db.Mst_Customers.InsertOnSubmit(the_record);
                    Customer_id = the_record.CustomerID;
                    // For a new record, any active customer with the same name counts as a clash.
                    // The pending insert is not in the database yet, so it cannot match itself.
                    the_record_check_name = db.Mst_Customers.Where(c => c.CustomerName == Customer_name && c.Active == true).FirstOrDefault();
                }
                else
                {
                    the_record = db.Mst_Customers.Where(c => c.CustomerID == Customer_id).FirstOrDefault();
                    if (the_record == null)
                        throw new Exception("System cannot find the record");
                    // For an edit, the customer's own row is excluded, so re-saving with an
                    // unchanged name is not a clash.
                    the_record_check_name = db.Mst_Customers.Where(c => c.CustomerName == Customer_name && c.CustomerID != Customer_id && c.Active == true).FirstOrDefault();
                }

                // On a clash, tries the name, then name(1), name(2) and so on until no active
                // customer holds it. For example, with "Ann" and "Ann(1)" taken, the result is
                // "Ann(2)".
                if (the_record_check_name != null)
                {
                    int incrementNumber = 1;
                    string resultCustName = Customer_name;
                    string checkName = Customer_name;

                    bool process = true;

                    while (process)
                    {
                        the_record_check_name = db.Mst_Customers.Where(c => c.CustomerName == resultCustName && c.Active == true).FirstOrDefault();
                        if (the_record_check_name != null)
                        {
                            // The postfix ++ uses the current value and then adds one, so suffixes
                            // start at 1 and always build on the original checkName, never on an
                            // earlier suffixed form.
                            resultCustName = string.Format("{0}({1})", checkName, incrementNumber++);
                            process = true;
                        }
                        else
                        {
                            process = false;
                        }
                    }
                    Customer_name = resultCustName ;
                }

                the_record.ModifiedBy = user_id;
                the_record.ModifiedOn = DateTime.Now;
                the_record.LastAction = Guid.NewGuid().ToString();
                // "%27", the URL-encoded apostrophe, is turned back into "'". The uniqueness check
                // above ran on the unconverted name.
                the_record.CustomerName = Customer_name.Replace("%27", "'");
                the_record.CustomerNameEnglish = Customer_eng;
                the_record.TownshipID = Township_id;
                the_record.Description = description;
                // A null or empty code, note, phone or email is stored as ""; description and
                // English name are stored exactly as given.
                the_record.CustomerCode = string.IsNullOrEmpty(customer_code) ? "" : customer_code;
                the_record.Note = string.IsNullOrEmpty(note) ? "" : note;
                the_record.Phone = string.IsNullOrEmpty(phone) ? "" : phone;
                the_record.Email = string.IsNullOrEmpty(email) ? "" : email;
                // A null address throws here, and the catch returns "Error~..." before anything is
                // submitted.
                the_record.Address = address.Replace("%27", "'");

                // Only the exact string "true" sets the flag; "True" or any other value clears it.
                if (defaultcustomer == "true")
                {
                    the_record.DefaultCustomer = true;
                }
                else
                {
                    the_record.DefaultCustomer = false;
                }

                // Present only when an existing customer changed, because inserts are not in
                // Updates and so are not logged. Here the log receives user_id as its third
                // argument.
                var Updated = db.GetChangeSet().Updates.OfType<Mst_Customer>().FirstOrDefault();
                if (Updated != null)
                {
                    var ModifiedMembers = db.Mst_Customers.GetModifiedMembers(Updated);
                    var modifiedMemberList = ModifiedMembers.ToList();
                    if (BRARETRO.Controllers.Controller_SystemLog.WirteUpdateLog(modifiedMemberList, Customer_id, user_id))
                    {
                        //No Hanle;
                    }
                }
                // The record is saved before other defaults are cleared. If that clean-up fails,
                // the method returns "Error~..." even though this record is already stored.
                db.SubmitChanges();

                //Auto remove default customer if select another 
                if (the_record.DefaultCustomer == true)
                {
                    // Loads every other customer, including inactive ones, and submits after each
                    // flag change; rows already set to false produce no update.
                    var lisDefaultCustomer = db.Mst_Customers.Where(c => c.CustomerID != the_record.CustomerID).ToList();
                    if (lisDefaultCustomer.Count > 0)
                    {
                        foreach (var item in lisDefaultCustomer)
                        {
                            item.DefaultCustomer = false;
                            db.SubmitChanges();
                        }
                    }
                }

                return "Success~" + the_record.CustomerID;
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }

        }
        public static string GetAllCustomerDataJSON(string RequestID)
        {
            LINQ_ZalmefenDataContext db = new LINQ_ZalmefenDataContext();

            // Newest first by CreatedOn. Only the listed fields are filled; the rest keep their
            // default values in the JSON.
            var result = db.Mst_CustomerViews.Where(c => c.Active == true).OrderByDescending(c => c.CreatedOn).Select(c => new Mst_CustomerView()
            {
                CustomerID = c.CustomerID,
                CustomerName = c.CustomerName,
                CustomerNameEnglish = c.CustomerNameEnglish,
                TownshipID = c.TownshipID,
                TownshipName = c.TownshipName,
                Description = c.Description,
                Note = c.Note,
                DefaultCustomer = c.DefaultCustomer,
                CreatedByCode = c.CreatedByCode,
            }).ToList();

            JavaScriptSerializer serializer = new JavaScriptSerializer();
            string JSON = serializer.Serialize(result);
            return JSON;
        }
        public static string GetAllCustomerJSON(string RequestID, string from_date, string to_date, string search_date, string search_period, string search_all)
        {
            LINQ_ZalmefenDataContext db = new LINQ_ZalmefenDataContext();

            // These defaults get overwritten: TryParseExact sets its out value to
            // DateTime.MinValue when parsing fails, for example on an empty string or a
            // "dd/MM/yyyy" value.
            DateTime from_date_search = DateTime.Today;
            DateTime to_date_search = DateTime.Today;

            DateTime.TryParseExact(from_date, "yyyy-MM-dd", new System.Globalization.CultureInfo("en-US"), System.Globalization.DateTimeStyles.None, out from_date_search);
            DateTime.TryParseExact(to_date, "yyyy-MM-dd", new System.Globalization.CultureInfo("en-US"), System.Globalization.DateTimeStyles.None, out to_date_search);

            // If search_all is "true", all active rows are returned. Otherwise, search_period
            // "true" keeps rows created between the two dates, inclusive by calendar day; "false"
            // keeps rows created on from_date only; any other value matches nothing. Results are
            // sorted by name descending.
            var result = db.Mst_CustomerViews.Where(c => c.Active == true && (search_all == "true" || ((search_period == "true" && c.CreatedOn.Date >= from_date_search.Date && c.CreatedOn.Date <= to_date_search.Date) || (search_period == "false" && c.CreatedOn.Date == from_date_search.Date)))).OrderByDescending(c => c.CustomerName).Select(c => new Mst_CustomerView()
            {
                CustomerID = c.CustomerID,
                CustomerName = c.CustomerName,
                CustomerNameEnglish = c.CustomerNameEnglish,
                TownshipID = c.TownshipID,
                TownshipName = c.TownshipName,
                Description = c.Description,
                Note = c.Note,
                DefaultCustomer = c.DefaultCustomer,
                CreatedByCode = c.CreatedByCode,
            }).ToList();

            JavaScriptSerializer serializer = new JavaScriptSerializer();
            string JSON = serializer.Serialize(result);
            return JSON;
        }
        public static string do_single_search(string search_text, string RequestID)
        {
            LINQ_ZalmefenDataContext db = new LINQ_ZalmefenDataContext();
            // Matches the text anywhere in the name, English name or description of active rows,
            // via SQL LIKE.
            var result = db.Mst_Customers.Where(c => (c.CustomerName.Contains(search_text) || c.CustomerNameEnglish.Contains(search_text) || c.Description.Contains(search_text)) && c.Active == true).Select(c => c.CustomerID).ToList();

            // Exactly one match yields "1~" and its id; none or several yield "0~" with the count,
            // for example "0~Found 3 record(s)."
            if (result.Count == 1)
            {
                return "1~" + result[0];
            }
            else
            {
                return "0~" + string.Format("Found {0} record(s).", result.Count.ToString("N0"));
            }
        }
    }
}
