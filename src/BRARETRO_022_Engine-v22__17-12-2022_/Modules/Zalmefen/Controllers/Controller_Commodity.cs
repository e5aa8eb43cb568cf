/*
 * Serves commodity records through a LINQ to SQL data context: it lists active ones as a JSON
 * array, fetches one, soft-deletes, inserts or updates, and runs a text search. Each method
 * creates its own data context, so no state is shared between calls. All methods except the single
 * fetch return strings with a tilde-separated prefix such as "Success~", "Error~", "1~" or "0~".
 * Updates to existing rows are written to the system log before changes are submitted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using BRARETRO.Modules.Zalmefen.LINQs;
using System.Data.Linq;

namespace BRARETRO.Modules.Zalmefen.Controllers
{
    public class Controller_Commodity
    {
        public static string GetAllCommodityJSON(string RequestID)
        {
            LINQ_ZalmefenDataContext bcc = new LINQ_ZalmefenDataContext();
            // Only active rows are listed, newest CreatedOn first, and the query runs once when
            // ToList materializes it.
            List<Zalmefen_CommodityView> Commoditys = bcc.Zalmefen_CommodityViews.Where(c => c.Active == true).OrderByDescending(c => c.CreatedOn).ToList();


            // Assigning a property on a dynamic JObject creates a JSON property of that name, so
            // the key "CategroyID" keeps the column's spelling and readers must use it as written.
            dynamic json_commoditys = new JArray();
            dynamic json_commodity;
            foreach (var c in Commoditys)
            {
                json_commodity = new JObject();
                json_commodity.CommodityID = c.CommodityID;
                json_commodity.CommodityName = c.CommodityName;
                json_commodity.CommodityName_Uni = c.CommodityName_Uni;
                json_commodity.CategoryName = c.CategoryName;
                json_commodity.CategoryName_Uni = c.CategoryName_Uni;
                json_commodity.CategroyID = c.CategroyID;
                json_commodity.Remark = c.Remark;
                json_commoditys.Add(json_commodity);
            }

            // With no active rows this returns "[]".
            return json_commoditys.ToString();
        }
        public static Zalmefen_CommodityView GetCommodity(string commodity_id, string RequestID)
        {
            LINQ_ZalmefenDataContext bcc = new LINQ_ZalmefenDataContext();
            // Yields null when the id is unknown or the row is inactive.
            var c2 = bcc.Zalmefen_CommodityViews.Where(c => c.CommodityID == commodity_id && c.Active == true).FirstOrDefault();
            return c2;
        }
        public static string DeleteCommodity(string commodity_id, string RequestID)
        {
            LINQ_ZalmefenDataContext bcc = new LINQ_ZalmefenDataContext();
            string result;
            Zalmefen_Commodity c;
            try
            {
                c = new Zalmefen_Commodity();
                // Only active rows match, so deleting an already deleted id returns the error text
                // rather than success.
                c = bcc.Zalmefen_Commodities.Where(p => p.CommodityID == commodity_id && p.Active == true).FirstOrDefault();
                if (c == null)
                {
                    result = "Error~We can't find";
                    return result;
                }
                // This is a soft delete: the row stays and only Active and the audit fields
                // change, with a new LastAction GUID stamped on every write.
                c.Active = false;
                c.ModifiedOn = DateTime.Now;
                c.ModifiedBy = RequestID;
                c.LastAction = Guid.NewGuid().ToString();
                // A ChangeConflictException raised here is caught below and also answered with
                // "Success~".
                bcc.SubmitChanges(ConflictMode.ContinueOnConflict);
                result = "Success~";
            }
            catch (ChangeConflictException)
            {
                result = "Success~";
                return result;
            }
            return result;
        }
        public static string SaveCommodity(string commodity_id, string commodity_name, string commodity_name_uni, string category_id, string remark, string RequestID)
        {
            try
            {
                LINQ_ZalmefenDataContext bcc = new LINQ_ZalmefenDataContext();
                var Commodity = new Zalmefen_Commodity();
                // A null or empty id takes the insert path; when the lookup finds nothing, a new
                // row gets a fresh GUID id, and commodity_id is replaced with it so the returned
                // id refers to the new row.
                if (commodity_id == "" || commodity_id == null)
                {
                    Commodity = bcc.Zalmefen_Commodities.Where(c => c.Active == true && c.CommodityID == commodity_id).FirstOrDefault();
                    if (Commodity == null)
                    {
                        Commodity = new Zalmefen_Commodity
                        {
                            CreatedBy = RequestID,
                            CreatedOn = DateTime.Now,
                            Active = true,
                            CommodityID = Guid.NewGuid().ToString(),
                            LastAction = Guid.NewGuid().ToString()
                        };
                        bcc.Zalmefen_Commodities.InsertOnSubmit(Commodity);
                        commodity_id = Commodity.CommodityID;
                    }
                }
                else
                {
                    // This lookup ignores Active, so inactive rows can still be edited; a missing
                    // id throws, which the catch turns into "Error~System cannot find the record".
                    Commodity = bcc.Zalmefen_Commodities.Where(c => c.CommodityID == commodity_id).FirstOrDefault();
                    if (Commodity == null) { throw new Exception("System cannot find the record"); }
                }
                Commodity.ModifiedBy = RequestID;
                Commodity.ModifiedOn = DateTime.Now;
                Commodity.LastAction = Guid.NewGuid().ToString();
                Commodity.CommodityName = commodity_name;
                Commodity.CommodityName_Uni = commodity_name_uni;
                Commodity.CategroyID = category_id;
                Commodity.Remark = remark;


                //Update Log Message~~
                var ud = bcc.GetChangeSet().Updates.OfType<Zalmefen_Commodity>().FirstOrDefault();
                // The change set lists an edited existing row under Updates, while a newly
                // inserted row appears under Inserts, so for inserts ud is null and no log is
                // written.
                if (ud != null)
                {
                    // GetModifiedMembers reports each changed field with its original and current
                    // values, so it must run before SubmitChanges.
                    var bl = BRARETRO.Controllers.Controller_SystemLog.WirteUpdateLog(bcc.Zalmefen_Commodities.GetModifiedMembers(ud).ToList(), commodity_id, RequestID);
                }
                bcc.SubmitChanges();

                return "Success~" + Commodity.CommodityID;
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }
        public static string do_single_search(string search_text, string RequestID)
        {
            LINQ_ZalmefenDataContext bcc = new LINQ_ZalmefenDataContext();
            var data = bcc.Zalmefen_CommodityViews.Where(c => (
            c.CommodityName.Contains(search_text) ||
            c.CommodityName_Uni.Contains(search_text) ||
            c.CategoryName.Contains(search_text) ||
            c.CategoryName_Uni.Contains(search_text) ||
            c.Remark.Contains(search_text)
            )
            && c.Active == true).Select(c => c.CommodityID).ToList();

            // Exactly one match returns "1~" plus its id; otherwise only a count is returned,
            // formatted with N0, for example 1234 matches give "0~Found 1,234 record(s)." under a
            // culture that uses commas, and zero matches give "0~Found 0 record(s).".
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
