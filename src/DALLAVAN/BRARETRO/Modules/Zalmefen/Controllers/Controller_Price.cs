/*
 * Serves price records as JSON and tilde-delimited strings, reading through the
 * Zalmefen_PriceViews view and writing through the Zalmefen_Prices table. Each method opens its
 * own LINQ_ZalmefenDataContext, so calls share no state and need no order. Rows are never
 * physically removed: delete clears Active, and every read filters on Active == true except
 * SavePrice's lookup by a supplied ID. Write and search results are strings whose first
 * tilde-separated field marks the outcome.
 */
using Newtonsoft.Json.Linq;
using BRARETRO.Controllers;
using BRARETRO.Modules.Zalmefen.LINQs;
using System;
using System.Data.Linq;
using System.Linq;
namespace BRARETRO.Modules.Zalmefen.Controllers
{
    public class Controller_Price
    {
        public static String GetAllPriceJSON(String RequestID)
        {
            var dba = new LINQ_ZalmefenDataContext();
            // Only active rows are returned, newest Date first. The list is materialised before
            // the loop, so the query runs once.
            var data = (from c in dba.Zalmefen_PriceViews
                        where c.Active == true
                        orderby c.Date descending
                        select c).ToList();
            dynamic markets = new JArray();
            foreach (var item in data)
            {
                dynamic market = new JObject();
                market.PriceID = item.PriceID;
                // ToShortDateString follows the current thread culture, so the date text depends
                // on the server's culture.
                market.Date = item.Date.ToShortDateString() ;
                // The JSON key MarketName_Uni is filled from the view's MakertName_Uni column.
                market.MarketName_Uni = item.MakertName_Uni;
                market.MarketName = item.MarketName ;
                market.CategoryName = item.CategoryName;
                market.CategoryName_Uni = item.CategoryName_Uni ;
                market.CommodityName_Uni = item.CommodityName_Uni ;
                market.CommodityName = item.CommodityName ;
                market.UnitName = item.UnitName;
                market.UnitName_Uni = item.UnitName_Uni;
                market.Price = item.Price;
                market.UpDown = item.UpDown;
                market.Remark = item.Remark;
                markets.Add(market);
            }
            String json = markets.ToString();
            return json;
        }
        public static Zalmefen_PriceView GetPrice(String price_id, String RequestID)
        {
            var dba = new LINQ_ZalmefenDataContext();
            // Returns null when no row has this ID or the row is inactive.
            return (from c in dba.Zalmefen_PriceViews where c.PriceID == price_id && c.Active == true select c).FirstOrDefault();
        }
        public static String DeletePrice(string price_id, string RequestID)
        {
            var dba = new LINQ_ZalmefenDataContext();
            try
            {
                var price = new Zalmefen_Price();
                price = (from c in dba.Zalmefen_Prices where c.PriceID == price_id && c.Active == true select c).FirstOrDefault();
                if (price == null)
                {
                    return "Error~We can't find";
                }
                // This is a soft delete: the row stays in the table and is hidden by the Active
                // filters. A fresh LastAction GUID marks the change.
                price.Active = false;
                price.ModifiedOn = DateTime.Now;
                price.ModifiedBy = RequestID;
                price.LastAction = Guid.NewGuid().ToString();
                // With ContinueOnConflict, a ChangeConflictException is raised only after all
                // updates are attempted. The catch below still reports "Success~" to the caller.
                dba.SubmitChanges(ConflictMode.ContinueOnConflict);
                return "Success~";
            }
            catch (ChangeConflictException)
            {
                return "Success~";
            }
        }
        public static String SavePrice(
            string price_id,
            string date,
            string market_id,
            string category_id,
            string commodity_id,
            string unit_id,
            string price,
            string updown,
            string remark,
            string RequestID)
        {
            try
            {
                var dba = new LINQ_ZalmefenDataContext();
                var n_Market = new Zalmefen_Price();
                // An empty or null ID means create. The new row gets fresh GUIDs for PriceID and
                // LastAction and is queued for insert. price_id is then replaced so the log call
                // and the result carry the new ID.
                if (price_id == "" || price_id == null)
                {
                    n_Market = (from c in dba.Zalmefen_Prices where c.Active == true && (c.PriceID == price_id) select c).FirstOrDefault();
                    if (n_Market == null)
                    {
                        n_Market = new Zalmefen_Price()
                        {
                            CreatedBy = RequestID,
                            CreatedOn = DateTime.Now,
                            Active = true,
                            PriceID = Guid.NewGuid().ToString(),
                            LastAction = Guid.NewGuid().ToString()
                        };
                        dba.Zalmefen_Prices.InsertOnSubmit(n_Market);                        
                        price_id = n_Market.PriceID;
                    }
                }
                else
                { 
                    // A supplied ID must match an existing row, active or not. Otherwise the
                    // thrown exception becomes an "Error~" result in the catch.
                    n_Market = (from c in dba.Zalmefen_Prices where c.PriceID == price_id  select c).FirstOrDefault();
                    if (n_Market == null)
                        throw new Exception("System cannot find the record");
                }
                DateTime n_dt = DateTime.Today;
                // Accepts one- or two-digit month and day in the invariant culture. On a parse
                // failure, TryParseExact sets n_dt to DateTime.MinValue rather than keeping the
                // Today value.
                DateTime.TryParseExact(date, "yyyy/M/d", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out n_dt);
                n_Market.Date = n_dt;
                n_Market.ModifiedBy = RequestID;
                n_Market.ModifiedOn = DateTime.Now;
                n_Market.LastAction = Guid.NewGuid().ToString();
                // Removes every "%27" sequence from the category ID, and turns a null or empty ID
                // into "".
                n_Market.CategroyID = string.IsNullOrEmpty(category_id)?"": category_id.Replace("%27", "");
                n_Market.MarketID = market_id;
                n_Market.CommodityID = commodity_id;
                n_Market.UnitID = unit_id;
                decimal x = 0;
                // An unparsable price stores 0, because TryParse writes zero on failure. Parsing
                // follows the current culture.
                decimal.TryParse(price, out x);
                n_Market.Price = x;
                n_Market.UpDown = updown;
                n_Market.Remark = remark;
                n_Market.Remark = remark;

                // Only an existing row that was changed appears in Updates; a newly inserted row
                // sits in Inserts, so new prices write no update log. Modified members are read
                // before SubmitChanges, while original values are still tracked.
                var update_row = dba.GetChangeSet().Updates.OfType<Zalmefen_Price>().FirstOrDefault();
                if (update_row != null)
                {
                    var update_row_modfiied_fields = dba.Zalmefen_Prices.GetModifiedMembers(update_row);
                    if (Controller_SystemLog.WirteUpdateLog(update_row_modfiied_fields.ToList(), price_id, RequestID))
                    {
                        //do nothing here
                    }
                }
                dba.SubmitChanges();
                // A successful result has the form "Success~<PriceID>~<MarketID>".
                return "Success~" + n_Market.PriceID + "~" + n_Market.MarketID;
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }
        public static String do_single_search(String search_text, String RequestID)
        {
            var dba = new LINQ_ZalmefenDataContext();
            // Contains becomes a SQL LIKE match across five text columns, limited to active rows.
            var data = (from c in dba.Zalmefen_PriceViews where (c.MarketName.Contains(search_text) || c.CategoryName.Contains(search_text) || c.CommodityName.Contains(search_text) || c.UnitName.Contains(search_text) || c.Remark.Contains(search_text)) && c.Active == true select c.PriceID).ToList();
            // Exactly one match returns "1~" plus its PriceID. Zero or several matches return "0~"
            // with a count; for example, 1234 matches give "0~Found 1,234 record(s)." under a
            // culture that groups digits with commas.
            if (data.Count == 1)
            {
                return "1~" + data[0];
            }
            else
            {
                return string.Format("0~Found {0} record(s).", data.Count.ToString("N0"));
            }
        }

    }
}
