/*
 * Reads, searches, saves and soft-deletes currency master records through LINQ to SQL, guarding
 * each public method with Controller_User_Access.CheckProgramAccess for the MASTER program and an
 * action name (read, create, update or delete). Reads go against Mst_CurrencyViews and return only
 * rows whose Active is true, while writes go against Mst_Currencies and never remove rows, since
 * deleting clears Active instead. Each method opens its own data context, so no state is shared
 * between calls. The read methods throw on a failed access check, whereas DeleteCurrency and
 * SaveCurrency catch every exception and report it as an "Error~message" string, with "Success~"
 * marking the other outcome.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Web.Script.Serialization;

namespace BRARETRO.Modules.Master.Controllers
{
    public class Controller_MstCurrency
    {
        #region 01. parameters
        /// <summary>
        /// Program code passed to every access check in this class; only the action name differs
        /// from method to method.
        /// </summary>
        static string AccessProgramCode = "MASTER";
        #endregion

        /// <summary>
        /// Returns every active currency view row sorted by CurrencyCode from Z to A, or throws "No
        /// Access." when read rights are refused. ToList runs the query at once, so the list no
        /// longer depends on the data context.
        /// </summary>
        public static List<LINQS.Mst_CurrencyView> GetAllCurrency(string RequestID)
        {
            if (BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read") == false)
            {
                throw new System.Exception("No Access.");
            }
            LINQS.LINQ_MasterDataContext db = new LINQS.LINQ_MasterDataContext();
            List<LINQS.Mst_CurrencyView> results = db.Mst_CurrencyViews.Where(c => c.Active == true).OrderByDescending(c => c.CurrencyCode).ToList();
            return results;
        }
        /// <summary>
        /// Looks up one active currency by id; FirstOrDefault makes the result null when the id is
        /// unknown or the row is inactive.
        /// </summary>
        public static LINQS.Mst_CurrencyView GetCurrency(string Currency_id,  string RequestID)
        {
            if (BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read") == false)
            {
                throw new System.Exception("No Access.");
            }
            LINQS.LINQ_MasterDataContext db = new LINQS.LINQ_MasterDataContext();
            LINQS.Mst_CurrencyView result = db.Mst_CurrencyViews.Where(c => c.CurrencyID == Currency_id && c.Active == true).FirstOrDefault();

            return result;
        }

        /// <summary>
        /// Soft-deletes a currency, so the row stays but falls out of every active-only query here.
        /// The access check throws inside the try, so a refusal comes back as "Error~No Access."
        /// rather than an exception, and an unknown or already inactive id gives "Error~We can't
        /// find".
        /// </summary>
        public static string DeleteCurrency(string Currency_id, string user_id,  string RequestID)
        {
            LINQS.LINQ_MasterDataContext db = new LINQS.LINQ_MasterDataContext();
            LINQS.Mst_Currency result = new LINQS.Mst_Currency();

            try
            {
                if (BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "delete") == false)
                {
                    throw new System.Exception("No Access.");
                }
                result = new LINQS.Mst_Currency();
                result = db.Mst_Currencies.Where(c => c.CurrencyID == Currency_id && c.Active == true).FirstOrDefault();
                if (result == null)
                {
                    return "Error~We can't find";
                }
                result.Active = false;
                result.ModifiedOn = DateTime.Now;
                result.ModifiedBy = user_id;
                // LastAction gets a fresh GUID on every write, so two saves of the same row always
                // leave different values.
                result.LastAction = System.Guid.NewGuid().ToString();
                
                // ContinueOnConflict lets LINQ to SQL attempt all pending changes and report
                // conflicts together; only this one row is pending here.
                db.SubmitChanges(ConflictMode.ContinueOnConflict);

                return "Success~";
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message.ToString();


            }

        }

        /// <summary>
        /// Creates a currency when Currency_id is empty or null, otherwise updates the row with
        /// that id. Returns "Success~" followed by the currency id, newly generated for an insert,
        /// or "Error~" and the message of any exception.
        /// </summary>
        public static string SaveCurrency(string Currency_id, string user_id, string Currency_code, string Currency_name, string Currency_sign, string description,  string RequestID)
        {

            try
            {
                LINQS.LINQ_MasterDataContext db = new LINQS.LINQ_MasterDataContext();
                LINQS.Mst_Currency result = new LINQS.Mst_Currency();

                if (Currency_id == "" || Currency_id == null)
                {
                    // Looks for an active currency already using the requested code; the create
                    // access check runs only after this lookup, so a duplicate code is reported
                    // before access is tested.
                    result = db.Mst_Currencies.Where(c => c.CurrencyCode == Currency_code && c.Active == true && (Currency_id == "" || (Currency_id != "" && c.CurrencyID != Currency_id)) ).FirstOrDefault();

                    if (result == null)
                    {
                        if (BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create") == false)
                        {
                            throw new System.Exception("No Access.");
                        }
                        result = new LINQS.Mst_Currency
                        {
                            CreatedBy = user_id,
                            CreatedOn = DateTime.Now,
                            Active = true,
                            CurrencyID = System.Guid.NewGuid().ToString(),
                            LastAction = System.Guid.NewGuid().ToString()
                        };

                        db.Mst_Currencies.InsertOnSubmit(result);
                        Currency_id = result.CurrencyID;
                    }
                    else
                    {
                        // Rejects the insert when the matching active row has the same code, e.g.
                        // saving code USD while an active USD row exists returns "Error~Duplicate
                        // Currency Code".
                        if (result.CurrencyCode== Currency_code)
                        {
                            return "Error~Duplicate Currency Code";
                        }
                    }



                }
                else
                {
                    if (BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update") == false)
                    {
                        throw new System.Exception("No Access.");
                    }
                    // Unlike the create path, this lookup ignores Active and makes no
                    // code-uniqueness check, so an inactive row can be edited.
                    result = db.Mst_Currencies.Where(c => c.CurrencyID == Currency_id  ).FirstOrDefault();
                    if (result == null)
                    {
                        throw new System.Exception("System cannot find the record");
                    }

                }

               
                // Both paths meet here: result is either the pending insert or the tracked
                // existing row, and the audit fields and entered values set on it are saved by the
                // single SubmitChanges below.
                result.ModifiedBy = user_id;
                result.ModifiedOn = DateTime.Now;
                result.LastAction = System.Guid.NewGuid().ToString();

                result.CurrencyName = Currency_name;
                result.CurrencyCode = Currency_code;
                result.CurrencySign = Currency_sign;
                result.Description = description;
               
                db.SubmitChanges();

                return "Success~" + result.CurrencyID;
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message.ToString();

            }

        }

        /// <summary>
        /// Builds the same active, code-descending list as GetAllCurrency but projects only id,
        /// name, code, sign and description into new view objects, then serialises it to a JSON
        /// array with JavaScriptSerializer; the other view properties keep their default values in
        /// the output.
        /// </summary>
        public static string GetAllCurrencyJSON(string RequestID)
        {
            if (BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read") == false)
            {
                throw new System.Exception("No Access.");
            }
            LINQS.LINQ_MasterDataContext db = new LINQS.LINQ_MasterDataContext();
            List<LINQS.Mst_CurrencyView> results = db.Mst_CurrencyViews.Where(c => c.Active == true).OrderByDescending(c => c.CurrencyCode).Select(c => new LINQS.Mst_CurrencyView
            {
                CurrencyID = c.CurrencyID,
                CurrencyName = c.CurrencyName,
                CurrencyCode = c.CurrencyCode,
                CurrencySign = c.CurrencySign,
                Description = c.Description
            }).ToList();
            var javaScriptSerializer =
            new JavaScriptSerializer();
            return javaScriptSerializer.Serialize(results);
        }




        /// <summary>
        /// Searches active currencies whose code, name or sign contains search_text. Exactly one
        /// match returns "1~" plus its id, so the caller can open it directly; any other count
        /// returns "0~Found N record(s).", where N0 adds group separators, e.g. 1234 matches give
        /// "Found 1,234 record(s)." under a comma culture and none gives "Found 0 record(s).".
        /// </summary>
        public static string do_single_search(string search_text, string RequestID)
        {
            if (BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read") == false)
            {
                throw new System.Exception("No Access.");
            }
            LINQS.LINQ_MasterDataContext db = new LINQS.LINQ_MasterDataContext();
            List<string> results = db.Mst_Currencies.Where(c => (c.CurrencyCode.Contains(search_text)
            || c.CurrencyName.Contains(search_text)
            || c.CurrencySign.Contains(search_text)
            ) && c.Active == true).Select(c => c.CurrencyID).ToList();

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
