/*
 * Reads and maintains item prices per unit of measure through LINQ to SQL. The read methods query
 * the active rows of the EMR_ItemPriceViews view, while SavePrice and DeletePrice change the
 * EMR_ItemPrices table. Each method builds its own LINQ_MasterDataContext, so no state is shared
 * between calls. The write methods report through a "Success~" or "Error~message" string rather
 * than throwing. Before submitting, SavePrice passes the changed columns of an edited row to
 * Controller_SystemLog. The JSON variants project a subset of view columns and serialize them with
 * JavaScriptSerializer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Script.Serialization;
using BRARETRO.Modules.EMR.LINQs;
using BRARETRO.Controllers;

namespace BRARETRO.Modules.EMR.Controllers
{
    public class Controller_EMRItemPrice
    {
        /// <summary>
        /// Takes the price of the first active view row for the unit and turns it into a string.
        /// The query has no ordering, so when several active rows share one unit, the database
        /// decides which one is used.
        /// </summary>
        public static String GetPriceByUOM(String uom_id) {
            LINQ_MasterDataContext dob = new LINQ_MasterDataContext();

            return dob.EMR_ItemPriceViews.Where(c => (c.Active == true)
                && c.UnitID == uom_id)
                .Select(c => c.Price)
                .FirstOrDefault().ToString();
        }

        /// <summary>
        /// RequestID is not used in the query. Every active row is returned, sorted by unit label
        /// in ascending order.
        /// </summary>
        public static List<EMR_ItemPriceView> GetAllPrice(String RequestID) {
            LINQ_MasterDataContext dob = new LINQ_MasterDataContext();

            List<EMR_ItemPriceView> data = dob.EMR_ItemPriceViews
                    .Where(c => (c.Active == true))
                    .OrderBy(c => c.UomLabel)
                    .ToList();

            return data;
        }

        /// <summary>
        /// Returns null when the ID matches no row or matches only an inactive one.
        /// </summary>
        public static EMR_ItemPriceView GetPrice(String price_id, String RequestID) {
            LINQ_MasterDataContext dob = new LINQ_MasterDataContext();

            EMR_ItemPriceView data = dob.EMR_ItemPriceViews
                    .Where(c => (c.ItemPriceID == price_id) && (c.Active == true))
                    .FirstOrDefault();

            return data;
        }

        public static String DeletePrice(String price_id, String user_id, String RequestID)
        {
            LINQ_MasterDataContext dob = new LINQ_MasterDataContext();
            String result;

            try
            {
                EMR_ItemPrice m;
                m = new EMR_ItemPrice();
                // Only an active row can be deleted, so a second call for the same ID returns
                // "Error~We can't find".
                m = dob.EMR_ItemPrices.Where(c => c.ItemPriceID == price_id && c.Active == true).FirstOrDefault();
                if (m == null)
                {
                    result = "Error~We can't find";
                }
                else
                {
                    // The row is marked inactive rather than removed, which hides it from every
                    // query in this class because they all filter on Active. LastAction gets a
                    // fresh GUID on each change.
                    m.Active = false;
                    m.ModifiedOn = DateTime.Now;
                    m.ModifiedBy = user_id;
                    m.LastAction = Guid.NewGuid().ToString();

                    // ContinueOnConflict makes LINQ to SQL attempt all pending updates before it
                    // raises a ChangeConflictException. Any exception from here ends up as
                    // "Error~" plus its message.
                    dob.SubmitChanges(System.Data.Linq.ConflictMode.ContinueOnConflict);

                    result = "Success~";
                }
            }
            catch (Exception ex)
            {
                result = "Error~" + ex.Message;
            }

            return result;

        }

        public static String SavePrice(String price_id, String user_id,
            String item_id, String unit_id,
            String price, String RequestID) {

            LINQ_MasterDataContext dob = new LINQ_MasterDataContext();
            EMR_ItemPrice m, mDuplicate, mOrig;
            String result;
            decimal decPrice;

            try
            {
                m = new EMR_ItemPrice();
                mDuplicate = new EMR_ItemPrice();
                mOrig = new EMR_ItemPrice();

                // A row counts as a duplicate when an active row already has the same item, unit
                // and price. The check runs before the insert-or-edit branch, so it applies to
                // both.
                mDuplicate = dob.EMR_ItemPrices.Where( c =>
                    (Convert.ToDecimal(price) == c.Price) &&
                    (c.ItemID == item_id) && (c.UnitID == unit_id) &&
                    (c.Active == true)
                ).FirstOrDefault();

                if (mDuplicate != null) throw new Exception("Duplicate Data, Please check!");

                // An empty or null price_id means insert. A new row with fresh GUIDs for its ID
                // and LastAction is queued, and price_id takes that new ID.
                if (price_id == "" || price_id == null)
                {
                    m = new EMR_ItemPrice
                    {
                        CreatedBy = user_id,
                        CreatedOn = DateTime.Now,
                        Active = true,
                        ItemPriceID = Guid.NewGuid().ToString(),
                        LastAction = Guid.NewGuid().ToString()
                    };

                    dob.EMR_ItemPrices.InsertOnSubmit(m);
                    price_id = m.ItemPriceID;
                }
                else
                {
                    // An edit looks up the row by ID whatever its Active flag, so an inactive row
                    // can also be updated.
                    m = dob.EMR_ItemPrices.Where(c => c.ItemPriceID == price_id).FirstOrDefault();
                    if (m == null) throw new Exception("System cannot find the record");
                }
                // If price does not parse, TryParse leaves decPrice at 0, and 0 is what gets
                // stored.
                decimal.TryParse(price, out decPrice);

                System.Globalization.CultureInfo enUS = new System.Globalization.CultureInfo("en-US");

                m.ModifiedBy = user_id;
                m.ModifiedOn = DateTime.Now;
                m.LastAction = Guid.NewGuid().ToString();
                m.ItemID = item_id;
                m.UnitID = unit_id;
                m.Price = decPrice;

                // The change set lists a new row under Inserts, not Updates, so mOrig is found
                // only when an existing row was edited. Its modified members are read before
                // SubmitChanges, while they still carry their original values.
                mOrig = dob.GetChangeSet().Updates.OfType<EMR_ItemPrice>().FirstOrDefault();
                if (mOrig != null)
                {
                    // The log call's result does not change the outcome of the save.
                    if (Controller_SystemLog.WirteUpdateLog(dob.EMR_ItemPrices.GetModifiedMembers(mOrig).ToList(), price_id, user_id))
                    {
                        //do nothing
                    }
                }

                dob.SubmitChanges();

                // On success the caller gets "Success~" followed by the row ID, which for an
                // insert is the GUID generated above.
                result = "Success~" + m.ItemPriceID;
            }
            catch (Exception ex)
            {
                result = "Error~" + ex.Message;
            }

            return result;
        }

        public static String GetAllPriceDataJSON(String item_id, String RequestID) {
            LINQ_MasterDataContext dob = new LINQ_MasterDataContext();

            List<string> Mylist;
            // The first clinic type decides what is returned. "HO Medical Officer" gets all active
            // prices of the item, oldest first. Other clinic types get them only when
            // IsCapitationCA returns "CA", and otherwise get an empty list, serialized as "[]".
            Mylist = Controller_EMR_Station.GetClinicTypeList(RequestID);

            List<EMR_ItemPriceView> data = new List<EMR_ItemPriceView>();

            if (Mylist[0] == "HO Medical Officer")
            {

                // The projection copies only these seven columns, so the other view fields keep
                // their default values in the JSON.
                data = dob.EMR_ItemPriceViews
                     .Where(c => (c.Active == true) && (c.ItemID == item_id))
                     .OrderBy(c => c.CreatedOn)
                     .Select(c => new EMR_ItemPriceView
                     {
                         ItemName = c.ItemName,
                         ItemNo = c.ItemNo,
                         ItemPriceID = c.ItemPriceID,
                         UomLabel = c.UomLabel,
                         UnitID = c.UnitID,
                         Price = c.Price,
                         CreatedByCode = c.CreatedByCode
                     }).ToList();

            }
            else
            {
                if (Controller_EMR_Station.IsCapitationCA(RequestID) == "CA")
                {

                    data = dob.EMR_ItemPriceViews
                            .Where(c => (c.Active == true) && (c.ItemID == item_id))
                            .OrderBy(c => c.CreatedOn)
                            .Select(c => new EMR_ItemPriceView
                            {
                                ItemName = c.ItemName,
                                ItemNo = c.ItemNo,
                                ItemPriceID = c.ItemPriceID,
                                UomLabel = c.UomLabel,
                                UnitID = c.UnitID,
                                Price = c.Price,
                                CreatedByCode = c.CreatedByCode
                            }).ToList();
                }

            }

            JavaScriptSerializer oSerializer = new JavaScriptSerializer();
            String json_data = oSerializer.Serialize(data);

            return json_data;
        }

        public static String GetAllPriceJSON(String RequestID) {
            LINQ_MasterDataContext dob = new LINQ_MasterDataContext();

            // Unlike GetAllPrice, this sorts by unit label in descending order and copies only the
            // seven listed columns.
            List<EMR_ItemPriceView> data = dob.EMR_ItemPriceViews
                    .Where(c => (c.Active == true))
                    .OrderByDescending(c => c.UomLabel)
                    .Select(c => new EMR_ItemPriceView
                    {
                        ItemName = c.ItemName,
                        ItemNo = c.ItemNo,
                        ItemPriceID = c.ItemPriceID,
                        UomLabel = c.UomLabel,
                        UnitID = c.UnitID,
                        Price = c.Price,
                        CreatedByCode = c.CreatedByCode
                    }).ToList();

            JavaScriptSerializer oSerializer = new JavaScriptSerializer();
            String json_data = oSerializer.Serialize(data);

            return json_data;
        }

        public static String do_single_search(String search_text, String RequestID) {

            LINQ_MasterDataContext dob = new LINQ_MasterDataContext();

            List<String> arr;

            // Matches active rows whose unit label or price text contains search_text, and loads
            // only their IDs.
            arr = dob.EMR_ItemPriceViews.Where(c =>
                (c.UomLabel.Contains(search_text) ||
                c.Price.ToString().Contains(search_text)) && c.Active == true
                ).Select(c => c.ItemPriceID)
                .ToList();

            // Exactly one match returns "1~" plus its ID. Zero or several matches return a count;
            // for example, three matches give "0~Found 3 record(s)."
            if (arr.Count == 1)
            {
                return "1~" + arr[0];
            }
            else
            {
                return String.Format("0~Found {0} record(s).", arr.Count.ToString("N0"));
            }

        }

        public static EMR_ItemPriceView GetPriceByItemWithUnit(String item_id, String unit_id) {
            LINQ_MasterDataContext dob = new LINQ_MasterDataContext();

            // Returns null when the item has no active price for that unit.
            EMR_ItemPriceView m = dob.EMR_ItemPriceViews
                .Where(c => c.ItemID == item_id && c.UnitID == unit_id && c.Active == true).FirstOrDefault();
            return m;
        }

    }
}
