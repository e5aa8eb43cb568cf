/*
 * Lists, fetches, soft-deletes and saves market records through a LINQ to SQL data context. Each
 * method builds its own data context, so calls share no state. The write methods return strings of
 * the form "Success~..." or "Error~...", with the tilde separating the status from the payload.
 * SaveMarket passes the changed columns to Controller_SystemLog before it submits.
 */
using System;
using System.Linq;
using System.Web;
using Newtonsoft.Json.Linq;
using BRARETRO.Modules.Zalmefen.LINQs;
using System.Data.Linq.SqlClient;
using System.Data.Linq;
using BRARETRO.Controllers;

namespace BRARETRO.Modules.Zalmefen.Controllers
{
    public class Controller_Market
    {
        public static string GetAllMarketJSON(string RequestID)
        {
            LINQ_ZalmefenDataContext dc = new LINQ_ZalmefenDataContext();
            // Only active rows are read, newest first by CreatedOn, and ToList runs the query once
            // before the JSON is built.
            var q = dc.Zalmefen_MarketViews.Where(c => c.Active == true).OrderByDescending(c => c.CreatedOn).ToList();

            // Because the array and objects are dynamic, each assigned property name becomes a
            // JSON key, including MakertName_Uni as spelled.
            dynamic jsonArray = new JArray();
            foreach (var p in q)
            {
                dynamic job = new JObject();
                job.MarketID = p.MarketID;
                job.MarketName = p.MarketName;
                job.MakertName_Uni = p.MakertName_Uni;
                job.Remark = p.Remark;
                jsonArray.Add(job);
            }

            return jsonArray.ToString();
        }

        public static Zalmefen_MarketView GetMarket(string market_id, string RequestID)
        {
            LINQ_ZalmefenDataContext dc = new LINQ_ZalmefenDataContext();
            // Returns null when no active market has this ID.
            var q = dc.Zalmefen_MarketViews.Where(c => c.MarketID == market_id && c.Active == true).FirstOrDefault();

            return q;
        }

        public static string DeleteMarket(string market_id, string RequestID)
        {
            LINQ_ZalmefenDataContext dc = new LINQ_ZalmefenDataContext();

            Zalmefen_Market q = new Zalmefen_Market();
            try
            {
                // Reads the table rather than the view, so the returned row is tracked and can be
                // updated.
                q = dc.Zalmefen_Markets.Where(c => c.MarketID == market_id && c.Active == true).FirstOrDefault();
                if (q == null)
                {
                    return "Error~We can't find";
                }
                else
                {
                    // Clearing Active hides the market from GetMarket and GetAllMarketJSON instead
                    // of removing the row.
                    q.Active = false;
                    q.ModifiedOn = DateTime.Now;
                    q.ModifiedBy = RequestID;
                    q.LastAction = System.Guid.NewGuid().ToString();
                    // With ContinueOnConflict, a conflict throws ChangeConflictException after all
                    // updates are tried; the catch below then falls through to return "Success~".
                    dc.SubmitChanges(ConflictMode.ContinueOnConflict);
                    return "Success~";

                }
            }
            catch (ChangeConflictException) { }

            return "Success~";
        }

        public static string SaveMarket(string market_id, string market_name, string market_name_uni, string remark, string RequestID)
        {
            try
            {
                LINQ_ZalmefenDataContext dc = new LINQ_ZalmefenDataContext();

                Zalmefen_Market q = new Zalmefen_Market();
                // A null or empty ID takes the insert path, where a new row gets a GUID MarketID
                // and is queued with InsertOnSubmit.
                if (market_id == "" || market_id == null)
                {
                    q = dc.Zalmefen_Markets.Where(c => c.Active == true && c.MarketID == market_id).FirstOrDefault();
                    if (q == null)
                    {
                        q = new Zalmefen_Market()
                        {
                            CreatedBy = RequestID,
                            CreatedOn = DateTime.Now,
                            Active = true,
                            MarketID = System.Guid.NewGuid().ToString(),
                            LastAction = System.Guid.NewGuid().ToString()
                        };

                        dc.Zalmefen_Markets.InsertOnSubmit(q);

                        
                        // The new ID is kept so the log call receives it.
                        market_id = q.MarketID;
                    }
                }
                else
                {
                    // This lookup has no Active filter, so an inactive market can still be edited.
                    // An unknown ID throws, and the method returns "Error~System cannot find the
                    // record".
                    q = dc.Zalmefen_Markets.Where(c => c.MarketID == market_id).FirstOrDefault();
                    if (q == null)
                        throw new Exception("System cannot find the record");
                }

                q.ModifiedBy = RequestID;
                q.ModifiedOn = DateTime.Now;
                q.LastAction = System.Guid.NewGuid().ToString();
                q.MarketName = market_name;
                q.MakertName_Uni = market_name_uni;
                q.Remark = remark;


                // A new row is listed under Inserts rather than Updates, so this is null on insert
                // and set only when an existing market changed.
                var query_change = (from p in dc.GetChangeSet().Updates.OfType<Zalmefen_Market>()
                                    select p).FirstOrDefault();

                //Write Log if Changed
                if (query_change != null)
                {
                    // The modified members are read before SubmitChanges, while the original
                    // values are still known.
                    var modifiedMemberInfo = dc.Zalmefen_Markets.GetModifiedMembers(query_change).ToList(); //Get Change Log
                    if (!Controller_SystemLog.WirteUpdateLog(modifiedMemberInfo, market_id, RequestID))
                    {
                    }
                }

                dc.SubmitChanges();

                // After the tilde comes the market's GUID, whether new or existing.
                return "Success~" + q.MarketID;
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }

        
    }
}
