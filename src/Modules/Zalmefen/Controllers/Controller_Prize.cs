/*
 * Reads and writes prize records through a LINQ to SQL data context, covering listing, lookup,
 * soft deletion, saving and text search. Each method creates its own context, so no tracked state
 * is shared between calls. Most methods return a "~"-separated string with a status word or count
 * first and any payload after it. Deletion only clears the Active flag, and every read except the
 * by-id load in SavePrize filters on Active == true.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using BRARETRO.Modules.Zalmefen.LINQs;

namespace BRARETRO.Modules.Zalmefen.Controllers
{
    public class Controller_Prize
    {
        public static string GetAllPrizeJSON(string RequestID)
        {
            LINQ_ZalmefenDataContext bmi = new LINQ_ZalmefenDataContext();
            // Only active rows are listed, with the most recent entry date first.
            List<Zalmefen_Prize> prize_list = bmi.Zalmefen_Prizes.Where(c => c.Active == true).OrderByDescending(c => c.EntryDateTime).ToList();

            dynamic result = new JArray();
            dynamic x;
            foreach (Zalmefen_Prize item in prize_list)
            {
                // Properties set on the dynamic JObject become JSON properties, so the output is
                // an array of flat objects with these eight fields and no audit columns.
                x = new JObject();
                x.PrizeID = item.PrizeID;
                x.CouponNumber = item.CouponNumber;
                x.EntryDateTime = item.EntryDateTime;
                x.MobileID = item.MobileID;
                x.Name = item.Name;
                x.Phone = item.Phone;
                x.Prize = item.Prize;
                x.Remark = item.Remark;
                result.Add(x);
            }

            return result.ToString();
        }
        public static Zalmefen_PrizeView GetPrize(string prize_id, string RequestID)
        {
            LINQ_ZalmefenDataContext bmi = new LINQ_ZalmefenDataContext();
            // Returns null when the id is unknown or the prize has been soft-deleted.
            return bmi.Zalmefen_PrizeViews.Where(c => c.PrizeID == prize_id && c.Active == true).FirstOrDefault();
        }
        public static string DeletePrize(string prize_id, string RequestID)
        {
            LINQ_ZalmefenDataContext bmi = new LINQ_ZalmefenDataContext();
            try
            {
                Zalmefen_Prize x = new Zalmefen_Prize();

                x = bmi.Zalmefen_Prizes.Where(c => c.PrizeID == prize_id && c.Active == true).FirstOrDefault();
                // An id that is already inactive lands here too, so deleting twice reports an
                // error rather than success.
                if (x == null) { return "Error~We can't find"; }

                x.Active = false;
                x.ModifiedOn = DateTime.Now;
                x.ModifiedBy = RequestID;
                x.LastAction = Guid.NewGuid().ToString();
                // With ContinueOnConflict, every pending change is attempted before a
                // ChangeConflictException is raised, and the catch below reports that case as
                // success.
                bmi.SubmitChanges(System.Data.Linq.ConflictMode.ContinueOnConflict);

                return "Success~";
            }
            catch (System.Data.Linq.ChangeConflictException)
            {
                return "Success~";
            }
        }
        public static string SavePrize(string prize_id, string coupon_no, string mobile_id, string name, string phone, string prize, string entry_date_time, string remark, string RequestID)
        {
            try
            {
                LINQ_ZalmefenDataContext bmi = new LINQ_ZalmefenDataContext();
                Zalmefen_Prize x = new Zalmefen_Prize();
                // An empty or null id means create: the lookup uses that same empty id, and a new
                // active row with a fresh GUID id is queued only if it finds nothing.
                if (prize_id == "" || prize_id == null)
                {
                    x = bmi.Zalmefen_Prizes.Where(c => c.Active == true && c.PrizeID == prize_id).FirstOrDefault();
                    if (x == null)
                    {
                        x = new Zalmefen_Prize() { CreatedBy = RequestID, CreatedOn = DateTime.Now, Active = true, PrizeID = Guid.NewGuid().ToString(), LastAction = Guid.NewGuid().ToString() };
                        bmi.Zalmefen_Prizes.InsertOnSubmit(x);
                        prize_id = x.PrizeID;
                    }
                }
                else
                {
                    // For an existing id this lookup ignores Active, so an inactive record can
                    // still be edited.
                    x = bmi.Zalmefen_Prizes.Where(c => c.PrizeID == prize_id).FirstOrDefault();
                    if (x == null) { throw new Exception("System cannot find the record"); }
                }
                DateTime enter_day = DateTime.Today;
                // Input that is not exactly in yyyy/MM/dd form, such as a date written with
                // dashes, is stored as today.
                if (!DateTime.TryParseExact(entry_date_time, "yyyy/MM/dd", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out enter_day)) { enter_day = DateTime.Today; }
                x.EntryDateTime = enter_day;
                x.CouponNumber = coupon_no;
                x.MobileID = mobile_id;
                x.ModifiedBy = RequestID;
                x.ModifiedOn = DateTime.Now;
                x.LastAction = Guid.NewGuid().ToString();
                x.Name = name;
                x.Phone = phone;
                x.Prize = prize;
                x.Remark = remark;

                // A newly inserted row appears under Inserts rather than Updates, so the change
                // log is written only when an existing record is edited.
                Zalmefen_Prize Update_data = (bmi.GetChangeSet().Updates.OfType<Zalmefen_Prize>()).FirstOrDefault();
                if (Update_data != null)
                { if (!BRARETRO.Controllers.Controller_SystemLog.WirteUpdateLog(bmi.Zalmefen_Prizes.GetModifiedMembers(Update_data).ToList(), prize_id, RequestID)) { } }

                bmi.SubmitChanges();

              // A saved record returns its id and coupon number, for example
              // "Success~<id>~<coupon>".
              return "Success~" + x.PrizeID + "~"  + x.CouponNumber;
                
            }
            catch (Exception msg)
            {
                return  "Error~" + msg.Message;
            }
        }
        public static string do_single_search(string search_text, string RequestID)
        {
            LINQ_ZalmefenDataContext bmi = new LINQ_ZalmefenDataContext();
            // The search text is matched as a substring of five fields, and only the ids of active
            // matches are kept.
            List<string> single_list = bmi.Zalmefen_PrizeViews.Where(c => (c.CouponNumber.Contains(search_text) || c.Name.Contains(search_text) || c.Phone.Contains(search_text) || c.Prize.Contains(search_text) || c.Remark.Contains(search_text)) && c.Active == true).Select(c => c.PrizeID).ToList();
            if (single_list.Count == 1)
            {
                return "1~" + single_list[0];
            }
            else
            {
                // Zero or several matches return only a count, for example three matches give
                // "0~Found 3 record(s).", while "1~" carries the id.
                return string.Format("0~Found {0} record(s).", single_list.Count.ToString("N0"));
            }

        }

    }
}
