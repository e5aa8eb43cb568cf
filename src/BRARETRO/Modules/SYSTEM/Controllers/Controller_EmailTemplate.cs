/*
 * Manages email template records through a LINQ to SQL data context: fetching one active template,
 * soft-deleting, creating or updating, listing all active templates as JSON, and searching by
 * text. Every public method first checks access for the program code against the RequestID with an
 * action name of read, delete, create or update, and each method opens its own data context.
 * Delete and save return "Status~detail" strings and turn any exception into "Error~message",
 * while the read and search methods let the "No Access." exception reach the caller. Save records
 * the changed members of an edited template in the system log before submitting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRARETRO.Controllers;
using BRARETRO.Modules.SYSTEM.LINQS;
using Newtonsoft.Json.Linq;

namespace BRARETRO.Modules.SYSTEM.Controllers
{
    public class Controller_EmailTemplate
    {
        /// <summary>
        /// Program code passed to every access check in this class.
        /// </summary>
        static string AccessProgramCode = "SYSTEM";

        /// <summary>
        /// Returns null when no active template has this ID, so soft-deleted templates are never
        /// returned here.
        /// </summary>
        public static SysEmailTemplateView getEmailTemplate(string email_id, string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("No Access.");

            LINQ_SYSTEMDataContext db = new LINQ_SYSTEMDataContext();

            return db.SysEmailTemplateViews.Where(c => c.EmailTemplateID == email_id && c.Active == true).FirstOrDefault();
        }

        /// <summary>
        /// Soft delete: the row stays in the table with Active set to false, which the read and
        /// search queries filter out. Because the access check sits inside the try, a refusal comes
        /// back as "Error~No Access." rather than as a thrown exception.
        /// </summary>
        public static string Delete_EmailTemplate(string email_id, string user_id, string RequestID)
        {
            string output;
            LINQ_SYSTEMDataContext db = new LINQ_SYSTEMDataContext();
            try
            {
                if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "delete"))
                    throw new Exception("No Access.");

                SysEmailTemplate d = new SysEmailTemplate();
                d = db.SysEmailTemplates.Where(c => c.EmailTemplateID == email_id && c.Active == true).FirstOrDefault();
                if (d == null)
                {
                    // An unknown ID and an already-deleted template both end here as an error
                    // string, without throwing.
                    output = "Error~We can't find";
                    return output;
                }

                d.Active = false;
                d.ModifiedOn = DateTime.Now;
                d.ModifiedBy = user_id;
                d.LastAction = Guid.NewGuid().ToString();

                // With ContinueOnConflict, LINQ to SQL tries every pending update and collects
                // conflicts before throwing, and that exception becomes an "Error~" result below.
                db.SubmitChanges(System.Data.Linq.ConflictMode.ContinueOnConflict);
                output = "Success~";
            }
            catch (Exception ex)
            {
                output = "Error~" + ex.Message;
            }

            return output;
        }

        /// <summary>
        /// A null or empty email_id means create, and any other value means update. The result is
        /// "Success~" plus the template ID, or "Error~" plus the exception message.
        /// </summary>
        public static string Save_EmailTemplate(string email_id, string user_id, string email_no, string title, string status, string email_body, string remark, string RequestID)
        {
            LINQ_SYSTEMDataContext db;
            SysEmailTemplate d;
            SysEmailTemplate updatedObject;
            string output;

            try
            {
                db = new LINQ_SYSTEMDataContext();
                d = new SysEmailTemplate();

                if (email_id == "" || email_id == null)
                {
                    d = db.SysEmailTemplates.Where(c => c.EmailTemplateID == email_id && c.Active == true).FirstOrDefault();
                    if (d == null)
                    {
                        // The create permission is checked only when no existing row is found, so
                        // a new GUID-keyed row is inserted only after this check passes.
                        if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create"))
                            throw new Exception("No Access.");

                        d = new SysEmailTemplate
                        {
                            CreatedBy = user_id,
                            CreatedOn = DateTime.Now,
                            Active = true,
                            EmailTemplateID = Guid.NewGuid().ToString(),
                            LastAction = Guid.NewGuid().ToString()
                        };
                        db.SysEmailTemplates.InsertOnSubmit(d);

                        // email_id now holds the new GUID, which is the ID used if the update log
                        // below is written.
                        email_id = d.EmailTemplateID;
                    }
                }
                else
                {
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update"))
                        throw new Exception("No Access.");

                    // Unlike the other lookups, this one does not filter on Active, so a
                    // soft-deleted template can still be edited.
                    d = db.SysEmailTemplates.Where(c => c.EmailTemplateID == email_id).FirstOrDefault();
                    if (d == null)
                        throw new Exception("System cannot find the record");
                }

                d.ModifiedBy = user_id;
                d.ModifiedOn = DateTime.Now;
                d.LastAction = Guid.NewGuid().ToString();

                // Null or empty inputs are stored as "", and otherwise each literal "%27" (the URL
                // encoding of an apostrophe) is removed, so "Bob%27s" is stored as "Bobs".
                d.EmailTemplateNo = string.IsNullOrEmpty(email_no) ? "" : email_no.Replace("%27", "");
                d.Title = string.IsNullOrEmpty(title) ? "" : title.Replace("%27", "");
                d.Status = string.IsNullOrEmpty(status) ? "" : status.Replace("%27", "");
                d.EmailBody = string.IsNullOrEmpty(email_body) ? "" : email_body.Replace("%27", "");
                d.Remark = string.IsNullOrEmpty(remark) ? "" : remark.Replace("%27", "");

                // A newly inserted row appears in the change set's Inserts, not its Updates, so
                // creating a template writes no update log, and an edit is logged only if some
                // field actually changed.
                updatedObject = db.GetChangeSet().Updates.OfType<SysEmailTemplate>().FirstOrDefault();
                if (updatedObject != null)
                {
                    Controller_SystemLog.WirteUpdateLog(db.SysEmailTemplates.GetModifiedMembers(updatedObject).ToList(), email_id, user_id);
                }

                db.SubmitChanges();
                output = "Success~" + d.EmailTemplateID;
            }
            catch (Exception ex)
            {
                output = "Error~" + ex.Message;
            }

            return output;
        }

        /// <summary>
        /// Active templates are sorted by EmailTemplateNo and serialised as a JSON array of objects
        /// with six properties, and when there are no matches the result is an empty array.
        /// </summary>
        public static string GetAllEmailTemplateJSON(string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("No Access.");

            LINQ_SYSTEMDataContext db = new LINQ_SYSTEMDataContext();

            var data = (from d in db.SysEmailTemplateViews
                        where d.Active == true
                        orderby d.EmailTemplateNo
                        select new SysEmailTemplateView
                        {
                            EmailTemplateID = d.EmailTemplateID,
                            EmailTemplateNo = d.EmailTemplateNo,
                            Title = d.Title,
                            Status = d.Status,
                            EmailBody = d.EmailBody,
                            Remark = d.Remark
                        }).ToList();

            JArray outputar = new JArray();
            JObject item;
            foreach (var m in data)
            {
                item = new JObject();
                item.Add("EmailTemplateID", m.EmailTemplateID);
                item.Add("EmailTemplateNo", m.EmailTemplateNo);
                item.Add("Title", m.Title);
                item.Add("Status", m.Status);
                item.Add("EmailBody", m.EmailBody);
                item.Add("Remark", m.Remark);

                outputar.Add(item);
            }

            return outputar.ToString();
        }


        /// <summary>
        /// The text is matched against the number, title and status of active templates. Exactly
        /// one match returns "1~" plus its ID so the caller can open it directly, and any other
        /// count returns "0~Found N record(s).", where N uses the current culture's group
        /// separators, for example 1234 as "1,234", and zero matches give "0~Found 0 record(s).".
        /// </summary>
        public static string do_single_search(string search_text, string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("No Access.");

            LINQ_SYSTEMDataContext db = new LINQ_SYSTEMDataContext();

            // LINQ to SQL translates each Contains call into a SQL LIKE pattern, so this is a
            // substring search run in the database.
            List<string> output = db.SysEmailTemplates.Where(c => (c.EmailTemplateNo.Contains(search_text)
                                                                       || c.Title.Contains(search_text)
                                                                       || c.Status.Contains(search_text)) && c.Active == true).Select(c => c.EmailTemplateID).ToList();

            if (output.Count == 1)
            {
                return "1~" + output[0];
            }
            else
            {
                return string.Format("0~Found {0} record(s).", output.Count.ToString("N0"));
            }
        }
    }
}
