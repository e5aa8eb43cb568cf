/*
 * Reads, soft-deletes, saves and searches notification records through a fresh LINQ to SQL data
 * context per call, returning JSON, entity objects or "Status~payload" strings. Deletion never
 * removes rows; it clears Active, and every read and search filters on Active == true, so cleared
 * rows disappear from those results. Saves stamp audit fields and, for edits to existing rows,
 * pass the changed members to the system log before submitting.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Data.Linq;
using System.Globalization;
using System.Linq;

namespace BRARETRO.Modules.Zalmefen.Controllers
{
    public class Controller_Notification
    {
        /// <summary>
        /// Builds a JSON array string of all active notifications from the view, newest Date first;
        /// an empty table yields an empty array.
        /// </summary>
        public static string GetAllNotificationJSON(string RequestID)
        {
            var PermData = new LINQs.LINQ_ZalmefenDataContext();

            var _data = PermData.Zalmefen_NotificationViews.Where(c => c.Active == true).OrderByDescending(c => c.Date).ToList();

            dynamic jArray = new JArray();
            foreach (var _itm in _data)
            {
                dynamic _json = new JObject();
                _json.NotificationID = _itm.NotificationID;
                _json.UserName = _itm.UserName;
                _json.Date = _itm.Date;
                _json.Title = _itm.Title;
                _json.Contents = _itm.Contents;
                _json.IsDelete = _itm.IsDelete;
                jArray.Add(_json);
            }
            return jArray.ToString();
        }

        public static LINQs.Zalmefen_NotificationView GetNotification(String notification_id, string RequestID)
        {
            var PermData = new LINQs.LINQ_ZalmefenDataContext();
            // Returns null when no active notification has this id.
            var _data = PermData.Zalmefen_NotificationViews.Where(c => c.NotificationID == notification_id && c.Active == true).FirstOrDefault();
            return _data;
        }

        public static string DeleteNotification(string notification_id, string RequestID)
        {
            var PermData = new LINQs.LINQ_ZalmefenDataContext();
            string _result;
            try
            {
                var _data = new LINQs.Zalmefen_Notification();
                _data = PermData.Zalmefen_Notifications.Where(c => c.NotificationID == notification_id && c.Active == true).FirstOrDefault();
                if (_data == null)
                {
                    _result = "Error~We can't find";
                }
                else
                {
                    // Soft delete: the row stays in the table, and every read and search in this
                    // class skips it from now on.
                    _data.Active = false;
                    _data.ModifiedOn = DateTime.Now;
                    _data.ModifiedBy = RequestID;
                    _data.LastAction = Guid.NewGuid().ToString();
                    // ContinueOnConflict attempts every pending update before raising
                    // ChangeConflictException if any of them conflicted.
                    PermData.SubmitChanges(ConflictMode.ContinueOnConflict);
                    _result = "Success~";
                }
            }
            catch (ChangeConflictException)
            {
                // A concurrency conflict is reported to the caller as a success.
                _result = "Success~";
            }
            return _result;
        }

        public static string SaveNotification(string notification_id, string user_name, string date, string title, string contents, string is_delete, string RequestID)
        {
            try
            {
                var PermData = new LINQs.LINQ_ZalmefenDataContext();

                var _data = new LINQs.Zalmefen_Notification();
                // A null or empty id takes the create path, where a new record with fresh GUIDs is
                // queued for insert if the lookup finds nothing; the generated id replaces
                // notification_id for the log call and the result.
                if (notification_id == "" || notification_id == null)
                {
                    _data = PermData.Zalmefen_Notifications.Where(c => c.Active == true && c.NotificationID == notification_id).FirstOrDefault();
                    if (_data == null)
                    {
                        _data = new LINQs.Zalmefen_Notification
                        {
                            CreatedBy = RequestID,
                            CreatedOn = DateTime.Now,
                            Active = true,
                            NotificationID = Guid.NewGuid().ToString(),
                            LastAction = Guid.NewGuid().ToString()
                        };
                        PermData.Zalmefen_Notifications.InsertOnSubmit(_data);
                        notification_id = _data.NotificationID;
                    }
                }
                else
                {
                    _data = PermData.Zalmefen_Notifications.Where(c => c.NotificationID == notification_id).FirstOrDefault();
                    // The thrown message comes back as "Error~System cannot find the record".
                    if (_data == null) throw new Exception("System cannot find the record");
                }
                DateTime _dt = DateTime.Today;
                DateTime _parsed;
                // The pattern requires a slash-separated year, month and day, with or without
                // leading zeros on month and day; null, empty or other text keeps today's date.
                if (DateTime.TryParseExact(date, "yyyy/M/d", CultureInfo.InvariantCulture, DateTimeStyles.None, out _parsed))
                {
                    _dt = _parsed;
                }

                _data.Date = _dt;
                _data.ModifiedBy = RequestID;
                _data.ModifiedOn = DateTime.Now;
                _data.LastAction = Guid.NewGuid().ToString();
                _data.UserName = user_name;
                _data.Title = title;
                _data.Contents = contents;
                // Convert.ToBoolean accepts "true"/"false" in any case and maps null to false; any
                // other text throws FormatException, which surfaces as "Error~" plus its message.
                _data.IsDelete = Convert.ToBoolean(is_delete);


                // Only loaded rows that were edited appear in Updates; a newly inserted record is
                // in Inserts instead, so creations write no update log.
                var _updatedData = PermData.GetChangeSet().Updates.OfType<LINQs.Zalmefen_Notification>().FirstOrDefault();
                if (_updatedData != null)
                {
                    // The log result is not acted on, and the log call runs before SubmitChanges,
                    // so it happens even if the submit later fails.
                    if (!BRARETRO.Controllers.Controller_SystemLog.WirteUpdateLog(PermData.Zalmefen_Notifications.GetModifiedMembers(_updatedData).ToList(), notification_id, RequestID))
                    {
                    }
                }
                PermData.SubmitChanges();

                return "Success~" + _data.NotificationID;
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }

        /// <summary>
        /// Returns "1~id" only for exactly one active match on title, user name or contents; zero
        /// or several matches give "0~Found N record(s)." with N in thousands-grouped form, e.g.
        /// "Found 1,204 record(s)."
        /// </summary>
        public static string do_single_search(string search_text, string RequestID)
        {
            var PermData = new LINQs.LINQ_ZalmefenDataContext();
            var _data = PermData.Zalmefen_Notifications
                .Where(c => (c.Title.Contains(search_text) || c.UserName.Contains(search_text) || c.Contents.Contains(search_text)) && c.Active == true).Select(c => c.NotificationID).ToList();
            if (_data.Count == 1)
            {
                return "1~" + _data[0];
            }
            else
            {
                return String.Format("0~Found {0} record(s).", _data.Count.ToString("N0"));
            }
        }
    }
}
