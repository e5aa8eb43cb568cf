/*
 * Reads and maintains currency exchange records through a LINQ to SQL data context, skipping rows
 * whose Active flag is false, so deleting a record only clears that flag. Read methods query the
 * view type and return either lists or JSON text built with JavaScriptSerializer or a Newtonsoft
 * JArray. Write methods load the table type, change its fields and call SubmitChanges on the same
 * context they queried. Each method makes its own context, so calls share no state, and writes
 * answer with "Success~" or "Error~" followed by detail text.
 */
using BRARETRO.Modules.EMR.LINQs;
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Web;
using System.Web.Script.Serialization;

namespace BRARETRO.Modules.EMR.Controllers
{
    public class Controller_Mst_CurrencyExchange
    {
        public static string GetAllCurrencyExchangeJSON(string RequestID)
        {
            LINQ_MasterDataContext get_model_context = new LINQ_MasterDataContext();
            // Only the five listed fields are set on each projected object, so any other view
            // property serializes with its default value; codes come out in descending order, e.g.
            // "USD" before "EUR".
            List<Mst_CurrencyExchangeView> Lists = get_model_context.Mst_CurrencyExchangeViews.Where(c=>c.Active == true).OrderByDescending(c => c.CurrencyExchangeCode).Select(c => new Mst_CurrencyExchangeView
            {
                CurrencyExchangeID = c.CurrencyExchangeID,
                CurrencyExchangeCode = c.CurrencyExchangeCode,
                CurrencyExchangeName = c.CurrencyExchangeName,
                CurrencyExchangeRate = c.CurrencyExchangeRate,
                CreatedByCode = c.CreatedByCode
            }).ToList();

            JavaScriptSerializer js = new JavaScriptSerializer();
            string return_Val = js.Serialize(Lists);
            return return_Val;
        }

        public static List<Mst_CurrencyExchangeView> GetAllCurrencyExchange(string RequestID)
        {
            LINQ_MasterDataContext get_model_context = new LINQ_MasterDataContext();
            // Unlike the JSON variant, whole view rows are returned, sorted by name descending; no
            // active rows gives an empty list.
            List<Mst_CurrencyExchangeView> Lists = get_model_context.Mst_CurrencyExchangeViews.Where(c => c.Active == true).OrderByDescending(c => c.CurrencyExchangeName).ToList();
            return Lists;
        }

        public static Mst_CurrencyExchangeView GetCurrency(string currency_id, string RequestID)
        {
            LINQ_MasterDataContext get_model_context = new LINQ_MasterDataContext();
            // Returns null when the ID matches no active row, which includes a row that was
            // already deactivated.
            Mst_CurrencyExchangeView obj = get_model_context.Mst_CurrencyExchangeViews.Where(c => c.CurrencyExchangeID == currency_id && c.Active == true).FirstOrDefault();
            return obj;
        }

        public static string DeleteCurrency(string currency_id, string RequestID)
        {
            LINQ_MasterDataContext context = new LINQ_MasterDataContext();
            try
            {
                Mst_CurrencyExchange Currency_obj = new Mst_CurrencyExchange();
                // Only an active row can be deleted, so deleting an already deactivated ID returns
                // the not-found error.
                Currency_obj = context.Mst_CurrencyExchanges.Where(c => c.CurrencyExchangeID == currency_id && c.Active == true).FirstOrDefault();
                if(Currency_obj == null)
                    return "Error~We can't find";

                // The row stays in the table; clearing Active hides it from every query in this
                // class.
                Currency_obj.Active = false;
                Currency_obj.ModifiedOn = DateTime.Now;
                Currency_obj.ModifiedBy = RequestID;
                Currency_obj.LastAction = Guid.NewGuid().ToString();
                // With ContinueOnConflict every pending update is attempted and any conflicts are
                // raised afterwards as an exception, which the catch turns into an "Error~"
                // string.
                context.SubmitChanges(ConflictMode.ContinueOnConflict);
                return "Success~";
            }
            catch (Exception e)
            {
                return "Error~" + e.Message;
            }
        }
        
        public static string SaveCurrency(String currency_id, String currency_code, String currency_name, String currency_rate, string RequestID)
        {
            try
            {
                LINQ_MasterDataContext dob = new LINQ_MasterDataContext();
                Mst_CurrencyExchange DB = new Mst_CurrencyExchange();
                // An empty or null ID means create a record; any other value means edit the row
                // with that ID.
                if (currency_id == "" || currency_id == null)
                {
                    // Looks for an active row already using this code; a match stops the save with
                    // a duplicate error, and no match creates a new row.
                    DB = dob.Mst_CurrencyExchanges.Where(c => c.CurrencyExchangeCode == currency_code && c.Active == true && (currency_id == "" || (currency_id != "" && c.CurrencyExchangeID != currency_id))).FirstOrDefault();            
                    if(DB == null)
                    {
                        DB = new Mst_CurrencyExchange();
                        DB.CreatedBy = RequestID;
                        DB.CreatedOn = DateTime.Now;
                        DB.Active = true;
                        DB.CurrencyExchangeID = Guid.NewGuid().ToString();
                        DB.LastAction = Guid.NewGuid().ToString();
                        dob.Mst_CurrencyExchanges.InsertOnSubmit(DB);
                        currency_id = DB.CurrencyExchangeID;
                    }
                    else
                    {
                        if (DB.CurrencyExchangeCode == currency_code)
                            return "Error~Duplicate Currency Code";
                    }

                }
                else
                {
                    // Edits find the row by ID without filtering on Active; a missing ID throws,
                    // and the catch returns the message as an "Error~" string.
                    DB = dob.Mst_CurrencyExchanges.Where(c => c.CurrencyExchangeID == currency_id).FirstOrDefault();
                    if(DB==null)
                        throw new Exception("System cannot find the record");
                }

                DB.ModifiedBy = RequestID;
                DB.ModifiedOn = DateTime.Now;
                DB.LastAction = Guid.NewGuid().ToString();
                // These checks run after the audit fields are set but before SubmitChanges, so a
                // rejected save writes nothing; a null name or code throws here and comes back
                // through the catch.
                if (currency_name.Length > 50)
                    return "Error~Exchange Name allow  maximun 50 characters.";
                if (currency_code.Length >20)
                    return "Error~Currency Code allow  maximun 20 characters.";
                if (currency_rate.Length > 20)
                    return "Error~Currency Rate allow  maximun 20 characters.";

                // "%27" sequences become apostrophes, e.g. "Kyat%27s" is stored as "Kyat's".
                DB.CurrencyExchangeName = currency_name.Replace("%27","'");
                DB.CurrencyExchangeCode = string.IsNullOrEmpty(currency_code) ? "" : currency_code;
                decimal rate = 0;
                // An unparsable rate such as "abc" leaves rate at 0, so the record is saved with a
                // zero rate instead of failing; parsing follows the current culture.
                decimal.TryParse(currency_rate, out rate);
                DB.CurrencyExchangeRate = rate;
                dob.SubmitChanges();
                // On success the text after the tilde is the row's ID, whether the row is new or
                // edited.
                return "Success~" + DB.CurrencyExchangeID;
            }
            catch (Exception e)
            {
                return "Error~" + e.Message;
            }
        }

        public static string GetAllCurrencyDataJSON(string RequestID)
        {
            LINQ_MasterDataContext get_model_context = new LINQ_MasterDataContext();
            // Same projection as GetAllCurrencyExchangeJSON, but newest records come first by
            // CreatedOn.
            List<Mst_CurrencyExchangeView> Lists = get_model_context.Mst_CurrencyExchangeViews.Where(c => c.Active == true).OrderByDescending(c => c.CreatedOn)
                                .Select(c => new Mst_CurrencyExchangeView
                                {
                                    CurrencyExchangeID = c.CurrencyExchangeID,
                                    CurrencyExchangeCode = c.CurrencyExchangeCode,
                                    CurrencyExchangeName = c.CurrencyExchangeName,
                                    CurrencyExchangeRate = c.CurrencyExchangeRate,
                                    CreatedByCode = c.CreatedByCode
                                }).ToList();

            JavaScriptSerializer js = new JavaScriptSerializer();
            string return_Val = js.Serialize(Lists);
            return return_Val;
        }

        public static string SearchAllCurrencyDetailJSON(string RequestID, string searchText)
        {
            LINQ_MasterDataContext get_model_context = new LINQ_MasterDataContext();
            // An empty searchText matches every active row; otherwise the name or the code must
            // contain it. Sorting by code descending happens in memory after ToList.
            var Lists = get_model_context.Mst_CurrencyExchangeViews.Where(c => c.Active == true && (searchText == "" || searchText != "" && (c.CurrencyExchangeName.Contains(searchText) || c.CurrencyExchangeCode.Contains(searchText)))).ToList().OrderByDescending(c => c.CurrencyExchangeCode);

            var json_Data = new Newtonsoft.Json.Linq.JArray();
            foreach (var item in Lists)
            {
                var item_Lines = new Newtonsoft.Json.Linq.JObject();
                item_Lines["CurrencyExchangeID"] = item.CurrencyExchangeID;
                item_Lines["CurrencyExchangeCode"] = item.CurrencyExchangeCode;
                item_Lines["CurrencyExchangeName"] = item.CurrencyExchangeName;
                item_Lines["CurrencyExchangeRate"] = item.CurrencyExchangeRate;
                json_Data.Add(item_Lines);
            }

            // Convert.ToString on the JArray gives its indented JSON text.
            string jsonPackages = Convert.ToString(json_Data);
            return jsonPackages;
        }

        public static string do_single_search(string search_text, string RequestID)
        {
            LINQ_MasterDataContext get_model_context = new LINQ_MasterDataContext();

            var exist = get_model_context.Mst_CurrencyExchangeViews
             .Where(c => (c.CurrencyExchangeName.Contains(search_text) || c.CurrencyExchangeCode.Contains(search_text)) && c.Active == true)
                 .Select(c => c.CurrencyExchangeID).ToList();

            // Exactly one match returns "1~" and its ID; zero or several return "0~" with a count,
            // e.g. 3 matches give "0~Found 3 record(s).", and N0 adds culture group separators to
            // large counts, such as 1,234.
            if (exist.Count == 1)
            {
                return "1~" + exist[0];
            }
            else
            {
                return String.Format("0~Found {0} record(s).", exist.Count.ToString("N0"));
            }
        }
    }
}
