/*
 * Serves a master list of generic records through a LINQ to SQL data context: lists, lookups, text
 * searches, soft deletes and saves that rename clashing names. Each method first checks the
 * caller's access under the shared program code with an action word (read, delete, create or
 * update), then opens its own data context, so calls share no state except that code. Reads return
 * only active rows from the view, either as entity objects or as JSON strings. Deletes and saves
 * report their outcome as strings starting with "Success~" or "Error" instead of throwing.
 */
using Microsoft.CSharp.RuntimeBinder;
using Newtonsoft.Json.Linq;
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Globalization;
using System.Linq;
using System.Web.Script.Serialization;

namespace BRARETRO.Modules.EMR.Controllers
{
    public class Controller_EMR_Generic
    {
        /// <summary>
        /// Program code passed to every access check in this class.
        /// </summary>
        static string AccessProgramCode = "MASTER";

        /// <summary>
        /// Throws rather than returning an error string when read access is denied, and returns
        /// active rows oldest first by creation time.
        /// </summary>
        public static List<EMR_GenericView> GetAllGeneric(string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("Error : You don't have permission to view this record.");

            LINQ_EMRDataContext db = new LINQ_EMRDataContext();

            return db.EMR_GenericViews.Where(c => c.Active == true).OrderBy(c => c.CreatedOn).ToList();
        }

        public static EMR_GenericView GetGeneric(string generic_id, string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("Error : You don't have permission to view this record.");

            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            // Returns null when no active row has this id, so a soft-deleted row counts as
            // missing.
            return db.EMR_GenericViews.Where(c => c.GenericID == generic_id && c.Active == true).FirstOrDefault();
        }

        /// <summary>
        /// Soft delete: the row stays in the table with Active set to false. A denied permission
        /// returns "Error : ..." while a missing row or an exception returns "Error~...".
        /// </summary>
        public static string DeleteGeneric(string generic_id, string user_id, string RequestID)
        {
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            try
            {
                if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "delete"))
                    return "Error : You don't have permission to delete this record.";

                EMR_Generic data = new EMR_Generic();
                // Only active rows match, so deleting the same id twice gives the not-found error
                // on the second call.
                data = db.EMR_Generics.Where(c => c.GenericID == generic_id && c.Active == true).FirstOrDefault();
                if (data == null) { return "Error~We can't find"; }

                data.Active = false;
                data.ModifiedOn = DateTime.Now;
                data.ModifiedBy = user_id;
                // Every write stamps a new random GUID here.
                data.LastAction = System.Guid.NewGuid().ToString();

                // With ContinueOnConflict a concurrency conflict still raises an exception once
                // all updates are tried; the catch below turns it into an error string.
                db.SubmitChanges(ConflictMode.ContinueOnConflict);
                return "Success~";
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }

        }

        /// <summary>
        /// An empty or null id means create, anything else means update. On success it returns
        /// "Success~" plus the row's id.
        /// </summary>
        public static string SaveGeneric(string generic_id, string user_id, string generic_name, string desc, string RequestID)
        {
            try
            {
                LINQ_EMRDataContext db = new LINQ_EMRDataContext();
                EMR_Generic data = new EMR_Generic();
                EMR_Generic check_data = new EMR_Generic();

                if (generic_id == "" || generic_id == null)
                {
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create"))
                        return "Error : You don't have permission to create this record.";

                    //create
                    data = new EMR_Generic()
                    {
                        CreatedBy = user_id,
                        CreatedOn = DateTime.Now,
                        Active = true,
                        GenericID = System.Guid.NewGuid().ToString(),
                        LastAction = System.Guid.NewGuid().ToString()

                    };
                    // The insert is only queued until SubmitChanges below, so the name queries
                    // that follow do not see this new row.
                    db.EMR_Generics.InsertOnSubmit(data);

                    generic_id = data.GenericID;
                    // On create, any active row with the same name counts as a clash.
                    check_data = db.EMR_Generics.Where(c => c.GenericName == generic_name && c.Active == true).FirstOrDefault();
                }
                else
                {
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update"))
                        return "Error : You don't have permission to update this record.";

                    // This lookup ignores Active, so an inactive row can be edited, and the edit
                    // leaves it inactive.
                    data = db.EMR_Generics.Where(c => c.GenericID == generic_id).FirstOrDefault();
                    if (data == null)
                        throw new Exception("System cannot find the record");

                    // Excludes the row being edited, so keeping its own name is not a clash.
                    check_data = db.EMR_Generics.Where(c => c.GenericName == generic_name && c.GenericID != generic_id && c.Active == true).FirstOrDefault();

                }

                //check if cust_name (Generic name) exist in sql
                if (check_data != null)
                {
                    // Tries the plain name, then name(1), name(2) and so on until no active row
                    // has it. Example: with "Aspirin" and "Aspirin(1)" active, the loop tries
                    // "Aspirin(1)", then "Aspirin(2)", and uses that. Each suffix is added to the
                    // original name, so "Aspirin(1)(2)" never arises.
                    int i = 1;
                    string resultCustName = generic_name;
                    string add = generic_name;
                    bool isFound = true;
                    while (isFound)
                    {
                        //check if result exist again
                        //if exist >> add run
                        check_data = db.EMR_Generics.Where(c => c.GenericName == resultCustName && c.Active == true).FirstOrDefault();
                        if (check_data != null)
                        {
                            string runningText = string.Format("{0}({1})", add, i++);
                            resultCustName = runningText;
                            isFound = true;
                        }
                        else
                        {
                            isFound = false;
                        }
                    }

                    generic_name = resultCustName;
                }

                var newCulture = new System.Globalization.CultureInfo("en-US");

                data.ModifiedBy = user_id;
                data.ModifiedOn = DateTime.Now;
                data.LastAction = System.Guid.NewGuid().ToString();
                // The literal text "undefined" from a client is saved as an empty description.
                data.Description = (desc == "undefined" ? "" : desc);
                data.GenericName = generic_name;

                // On create the new row is only in the change set's Inserts, so this is null and
                // nothing is logged. On update it picks up the edited row.
                EMR_Generic oldData = db.GetChangeSet().Updates.OfType<EMR_Generic>().FirstOrDefault();

                if (oldData != null)
                {
                    // Must run after the property assignments and before SubmitChanges, because
                    // the submit accepts the new values and clears the modified-member list.
                    if (!Controller_SystemLog.WirteUpdateLog(db.EMR_Generics.GetModifiedMembers(oldData).ToList(), generic_id, user_id))
                    {
                    }
                }

                db.SubmitChanges();
                // On create this is the GUID generated above.
                return "Success~" + data.GenericID;
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }


        /// <summary>
        /// An empty search text returns every active row; otherwise rows whose name contains the
        /// text. A denied permission returns a plain error string rather than JSON, so callers must
        /// tell the two apart.
        /// </summary>
        public static string SearchGenericDetailJSON(string RequestID, string searchText)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                return "Error : You don't have permission to view this page.";

            LINQ_EMRDataContext db = new LINQ_EMRDataContext();

            var generic_result = db.EMR_GenericViews.Where(c => c.Active == true &&
            (
                (searchText == "" || (searchText != "" && c.GenericName.Contains(searchText)))
            )).ToList();


            dynamic array = new JArray();
            foreach (var generic in generic_result)
            {
                dynamic ODoctor = new JObject();
                ODoctor.GenericID = generic.GenericID;
                ODoctor.GenericName = generic.GenericName;
                ODoctor.Description = generic.Description;
                ODoctor.CreatedByCode = generic.CreatedByCode;
                array.Add(ODoctor);
            }
            return array.ToString();
        }

        public static string GetGenericJSON(string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                return "Error : You don't have permission to view this record.";

            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            // The projection fills only four properties, but JavaScriptSerializer writes every
            // public property, so the others appear with default values. No order is applied.
            var departmentList = db.EMR_GenericViews.Where(c => c.Active == true)
                .Select(c => new EMR_GenericView()
                {
                    GenericID = c.GenericID,
                    GenericName = c.GenericName,
                    Description = c.Description,
                    CreatedByCode = c.CreatedByCode
                }).ToList();

            var json_serializer = new JavaScriptSerializer();
            string JSONString = json_serializer.Serialize(departmentList);
            return JSONString;
        }

        public static string GetAllGenericDetailJSONAutoComplete(string RequestID, string searchText)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                return "Error : You don't have permission to view this record.";

            LINQ_EMRDataContext db = new LINQ_EMRDataContext();

            // Compares the whole name for equality, not a prefix or part of it.
            var generic_result = db.EMR_GenericViews.Where(c => c.Active == true && c.GenericName == searchText).ToList();


            dynamic array = new JArray();
            foreach (var generic in generic_result)
            {
                dynamic ODoctor = new JObject();
                ODoctor.GenericID = generic.GenericID;
                ODoctor.GenericName = generic.GenericName;
                ODoctor.Description = generic.Description;
                ODoctor.CreatedByCode = generic.CreatedByCode;
                array.Add(ODoctor);
            }
            return array.ToString();
        }


        //used in popup search
        public static string do_single_search(string search_text, string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                return "Error : You don't have permission to view this record.";

            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            // Matches the text inside either the name or the description.
            var search_result = db.EMR_GenericViews.Where(c =>
                                                    (c.GenericName.Contains(search_text) || c.Description.Contains(search_text))
                                                    && c.Active == true
                                                    ).Select(c => c.GenericID).ToList();


            // Exactly one match returns "1~" plus its id. Zero or several matches return "0~" with
            // the count formatted by N0 under the current culture, for example 1234 becomes "Found
            // 1,234 record(s)." under en-US.
            if (search_result.Count == 1)
            {
                return "1~" + search_result[0];
            }
            else
            {
                return String.Format("0~Found {0} record(s).", search_result.Count.ToString("N0"));
            }
        }

    }
}
