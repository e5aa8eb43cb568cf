/*
 * Manages sale person master records through static methods that each open their own
 * LINQ_ZalmefenDataContext, so no change tracking is shared between calls. Reads use
 * Mst_SalePersonViews and return only rows with Active true, while writes go to the
 * Mst_SalePersons table. Deletion only flags a row inactive. Save and delete report their outcome
 * as a "Success~..." or "Error~message" string instead of throwing.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Web;
using BRARETRO.Modules.Zalmefen.LINQs;
using System.Web.Script.Serialization;
using BRARETRO.Controllers;


namespace BRARETRO.Modules.Zalmefen.Controllers
{
    public class Controller_MstSalePerson
    {
        /// <summary>
        /// Returns every active sale person, newest CreatedOn first.
        /// </summary>
        public static List<Mst_SalePersonView> GetAllSalePerson( string RequestID)
        {
            LINQ_ZalmefenDataContext db = new LINQ_ZalmefenDataContext();

            var salePersons = db.Mst_SalePersonViews
                .Where(c => c.Active == true)
                .OrderByDescending(c => c.CreatedOn).ToList();
            return salePersons;
        }
        /// <summary>
        /// Yields null when the ID is unknown or the row is inactive.
        /// </summary>
        public static Mst_SalePersonView GetSalePerson(string person_id ,  string RequestID)
        {
            LINQ_ZalmefenDataContext db = new LINQ_ZalmefenDataContext();

            var salePerson = db.Mst_SalePersonViews
                .Where(c => c.SalePersonID == person_id && c.Active == true).FirstOrDefault();
            return salePerson;
        }

        /// <summary>
        /// An unknown or already inactive ID returns "Error~We can't find"; otherwise the row is
        /// kept with Active false and new modification stamps.
        /// </summary>
        public static string DeleteSalePerson(string person_id, string user_id, string RequestID)
        {
            LINQ_ZalmefenDataContext db = new LINQ_ZalmefenDataContext();

            try
            {
                Mst_SalePerson salePerson = new Mst_SalePerson();

                salePerson = db.Mst_SalePersons.Where(c => c.SalePersonID == person_id && c.Active == true).FirstOrDefault();

                if (salePerson == null)
                {
                    return "Error~We can't find";
                }
                else
                {
                    salePerson.Active = false;
                    salePerson.ModifiedOn = DateTime.Now;
                    salePerson.ModifiedBy = user_id;
                    salePerson.LastAction = Guid.NewGuid().ToString();
                    // ContinueOnConflict makes LINQ to SQL attempt every pending update before
                    // reporting conflicts; a conflict still throws, and the catch returns it as
                    // "Error~" plus the message.
                    db.SubmitChanges(ConflictMode.ContinueOnConflict);

                    return "Success~";

                }
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }
        /// <summary>
        /// Creates a record when person_id is null or empty, otherwise updates the record with that
        /// ID even if it is inactive; a name already held by another active row gets a numeric
        /// suffix. Returns "Success~" plus the record ID.
        /// </summary>
        public static string SaveSalePerson(string person_id,string user_id, string person_code, string person_name, string desgination, string email, string remark, string RequestID)
        {
            LINQ_ZalmefenDataContext db;
            Mst_SalePerson MstSalePerson;
            Mst_SalePerson salePerson;
            Mst_SalePerson old;
            try
            {
                db = new LINQ_ZalmefenDataContext();
                MstSalePerson = new Mst_SalePerson();
                salePerson = new Mst_SalePerson();
                if (person_id == "" || person_id == null)
                {
                    MstSalePerson = new Mst_SalePerson
                    {
                        CreatedBy = user_id,
                        CreatedOn = DateTime.Now,
                        Active = true,
                        SalePersonID = Guid.NewGuid().ToString(),
                        LastAction = Guid.NewGuid().ToString()
                    };

                    db.Mst_SalePersons.InsertOnSubmit(MstSalePerson);
                    // The new row is only pending, so the name query below sees only rows already
                    // in the database.
                    person_id = MstSalePerson.SalePersonID;
                    salePerson = db.Mst_SalePersons
                        .Where(c => c.SalePersonName == person_name && c.Active == true).FirstOrDefault();
                }
                else
                {
                    MstSalePerson = db.Mst_SalePersons
                        .Where(c => c.SalePersonID == person_id).FirstOrDefault();

                    if (MstSalePerson == null)
                        throw new Exception("System cannot find the record");

                    // Excludes the record's own ID so keeping an unchanged name on edit is not a
                    // clash.
                    salePerson = db.Mst_SalePersons
                        .Where(c => c.SalePersonName == person_name && c.SalePersonID != person_id && c.Active == true).FirstOrDefault();

                }
                // Appends "(n)" to the original name until no active row has it: with "Ann" and
                // "Ann(1)" taken, the loop tries "Ann", then "Ann(1)", and settles on "Ann(2)".
                // The suffix is built from loopString, so names never grow into "Ann(1)(2)".
                if (salePerson != null)
                {
                    int i = 1;
                    string resultPersonName = person_name;
                    string loopString = person_name;
                    bool isLoop = true;
                    while (isLoop)
                    {

                        salePerson = db.Mst_SalePersons
                        .Where(c => c.SalePersonName == resultPersonName && c.Active == true).FirstOrDefault();
                        if(salePerson != null)
                        {
                            string stringNumbering = string.Format("{0}({1})", loopString, i++);
                            resultPersonName = stringNumbering;
                            isLoop = true;
                        }
                        else
                        {
                            isLoop = false;
                        }
                    }
                    person_name = resultPersonName;
                }
                MstSalePerson.ModifiedBy = user_id;
                MstSalePerson.ModifiedOn = DateTime.Now;
                MstSalePerson.LastAction = Guid.NewGuid().ToString();
                // %27 becomes an apostrophe only here, after the duplicate check, so that check
                // used the unconverted name; a null name throws here and comes back as "Error~".
                MstSalePerson.SalePersonName = person_name.Replace("%27", "'");
                MstSalePerson.SalePersonCode = person_code;
                // Empty, null and the literal text "undefined" are all stored as an empty string,
                // the same as for email and remark below.
                if (desgination != "" && desgination != null && desgination != "undefined")
                {
                    MstSalePerson.Designation = desgination;
                }
                else MstSalePerson.Designation = "";
                if (email != "" && email != null && email != "undefined")
                {
                    MstSalePerson.Email = email;
                }
                else MstSalePerson.Email = "";
                if (remark != "" && remark != null && remark != "undefined")
                {
                    MstSalePerson.Remark = remark;
                }
                else MstSalePerson.Remark = "";
                //-------change log----
                old = db.GetChangeSet().Updates.OfType<Mst_SalePerson>().FirstOrDefault();
                // A new record sits under Inserts, not Updates, so only an edit is logged; the
                // change set must be read before SubmitChanges empties it. The log call's result
                // is ignored.
                if (old != null)
                {
                    if (!Controller_SystemLog.WirteUpdateLog(
                                    db.Mst_SalePersons.GetModifiedMembers(old).ToList(),
                                    person_id,
                                    RequestID
                                    ))
                    { }
                }
                db.SubmitChanges();
                return "Success~" + MstSalePerson.SalePersonID;
        }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }

        /// <summary>
        /// Each row is projected onto a new view object with only six fields, so the other columns
        /// serialize with their defaults.
        /// </summary>
        public static string GetAllSalePersonJSON(string RequestID)
        {
            LINQ_ZalmefenDataContext db = new LINQ_ZalmefenDataContext();

            var salePersons = db.Mst_SalePersonViews
                .Where(c => c.Active == true)
                .OrderByDescending(c => c.CreatedOn);
            var list = salePersons.Select(c => new Mst_SalePersonView { SalePersonID = c.SalePersonID, SalePersonName = c.SalePersonName, SalePersonCode = c.SalePersonCode , Remark = c.Remark , Designation = c.Designation , Email = c.Email }).ToList();

            var json = new JavaScriptSerializer().Serialize(list);

            return json;
        }

        /// <summary>
        /// Substring match over code, name, designation, email and remark of active rows; exactly
        /// one hit returns "1~" plus its ID, any other count returns "0~Found N record(s).", for
        /// example "0~Found 0 record(s).".
        /// </summary>
        public static string do_single_search(string search_text, string RequestID)
        {
            LINQ_ZalmefenDataContext db = new LINQ_ZalmefenDataContext();

            List<string> results = new List<string>();

            results = db.Mst_SalePersonViews
                .Where(c => (c.SalePersonCode.Contains(search_text) || c.SalePersonName.Contains(search_text) || c.Designation.Contains(search_text) || c.Email.Contains(search_text) || c.Remark.Contains(search_text)) && c.Active == true).Select(c => c.SalePersonID).ToList();


            if (results.Count == 1)
            {
                return "1~" + results[0];
            }
            else
            {
                return string.Format("0~Found {0} record(s).", results.Count.ToString("N0"));
            }
        }

    }
}
