/*
 * Static controller for insurance master records: reads come from the EMR_InsuranceViews view and
 * writes go to the EMR_Insurances table, and each call opens its own LINQ_MasterDataContext. Most
 * methods first check the caller's RequestID against the "MASTER" program code for a read, create
 * or update permission. Records are never removed; a delete sets Active to false, and the reads
 * here filter on Active == true. Write methods return "Success~..." or "Error~..." strings and
 * catch exceptions, while read methods return entity lists, a single row, or JSON text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using BRARETRO.Modules.EMR.LINQs;
using Newtonsoft.Json.Linq;
using System.Data.Linq;


namespace BRARETRO.Modules.EMR.Controllers
{
    public class Controller_EMRInsurance
    {
        /// <summary>
        /// Program code passed to each access check in this class.
        /// </summary>
        private static string AccessProgramCode = "MASTER";
        /// <summary>
        /// Throws "No Access." when read permission is denied, otherwise returns every active row
        /// sorted by InsuranceCode from highest to lowest.
        /// </summary>
        public static List<EMR_InsuranceView> GetAllInsurance(string RequestID)
        {
            if (BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read") == false)
                throw new Exception("No Access.");

            LINQ_MasterDataContext maindb = new LINQ_MasterDataContext();
            return maindb.EMR_InsuranceViews.Where(c => c.Active == true)
                 .OrderByDescending(c => c.InsuranceCode).ToList();
        }
        /// <summary>
        /// Returns null both when the ID is unknown and when the record has been deactivated.
        /// </summary>
        public static EMR_InsuranceView GetInsurance(string insurance_id, string RequestID)
        {
            if (BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read") == false)
                throw new Exception("No Access.");

            LINQ_MasterDataContext main_db = new LINQ_MasterDataContext();
            return main_db.EMR_InsuranceViews.Where(c => c.InsuranceID == insurance_id && c.Active == true).FirstOrDefault();
        }
        /// <summary>
        /// Deactivates the record rather than deleting it and stamps RequestID as the modifier, so
        /// the row still exists in the table afterwards.
        /// </summary>
        public static string DeleteInsurance(string insurance_id, string RequestID)
        {
            LINQ_MasterDataContext main_db = new LINQ_MasterDataContext();

            try
            {
                EMR_Insurance insur = new EMR_Insurance();
                insur = main_db.EMR_Insurances.Where(c => c.InsuranceID == insurance_id && c.Active == true).FirstOrDefault();

                // The lookup requires Active == true, so deleting the same ID a second time lands
                // here and returns the error string.
                if (insur == null)
                    return "Error~" + "We can't find";
                insur.Active = false;
                insur.ModifiedOn = DateTime.Now;
                insur.ModifiedBy = RequestID;
                // Each write stamps LastAction with a fresh GUID.
                insur.LastAction = Guid.NewGuid().ToString();

                // With ContinueOnConflict, LINQ to SQL attempts every update before reporting
                // conflicts; a resulting ChangeConflictException is caught below and returned as
                // an "Error~" string.
                main_db.SubmitChanges(ConflictMode.ContinueOnConflict);
                return "Success~";
            }
            catch (Exception e)
            {
                return "Error~" + e.Message;
            }
        }
        /// <summary>
        /// An empty or null insurance_id means create; any other value means update. On success it
        /// returns "Success~" followed by the record's ID, including the newly generated one for a
        /// create.
        /// </summary>
        public static string SaveInsurance(string insurance_id, string insurance_code, string insurance_name, string dis_medicine, string person,string info,string email, string status, string remark, string RequestID)
        {
            try
            {
                LINQ_MasterDataContext main_db = new LINQ_MasterDataContext();

                EMR_Insurance insur = new EMR_Insurance();
                if (insurance_id == "" || insurance_id == null)
                {
                    // Looks for an active record that already uses this code, so duplicate codes
                    // are rejected before a new row is built.
                    insur = main_db.EMR_Insurances.Where(c => c.InsuranceCode == insurance_code && c.Active == true
                    && (insurance_id == "" || (insurance_id!="" &&  c.InsuranceID != insurance_id))).FirstOrDefault();

                    if (insur == null)
                    {

                        // The create permission is checked only after the duplicate lookup finds
                        // nothing; a denial is thrown inside the try and so returns "Error~No
                        // Access.".
                        if (BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create") == false)
                            throw new Exception("No Access.");

                        insur = new EMR_Insurance()
                        {
                            CreatedBy = RequestID,
                            CreatedOn = DateTime.Now,
                            Active = true,
                            InsuranceID = Guid.NewGuid().ToString(),
                            LastAction = Guid.NewGuid().ToString(),
                        };
                        main_db.EMR_Insurances.InsertOnSubmit(insur);
                        insurance_id = insur.InsuranceID;
                    }
                    else
                    {
                        // A row found by the code lookup is reported as a duplicate, and nothing
                        // is saved.
                        if (insur.InsuranceCode == insurance_code)
                        {
                            return "Error~Duplicate Insurance Code";
                        }
                    }
                }
                else
                {

                    // The update path looks the record up by ID alone, without the Active filter,
                    // so a deactivated record can still be edited.
                    if (BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update") == false)
                        throw new Exception("No Access.");

                    insur = main_db.EMR_Insurances.Where(c => c.InsuranceID == insurance_id).FirstOrDefault();
                    if (insur == null)
                        throw new Exception("System cannot find the record");
                }

                // Both paths reach this point, so for a new row these assignments supply its first
                // field values before the single submit.
                insur.ModifiedBy = RequestID;
                insur.ModifiedOn = DateTime.Now;
                insur.LastAction = Guid.NewGuid().ToString();
                // "%27" is the URL-encoded apostrophe and is turned back into ' here and for
                // remark. A null name or remark throws a NullReferenceException, which is returned
                // as an "Error~" string.
                insur.InsuranceName = insurance_name.Replace("%27", "'");
                // A null or empty code is stored as an empty string; ContactPerson is handled the
                // same way.
                insur.InsuranceCode = string.IsNullOrEmpty(insurance_code) ? "" : insurance_code;
                insur.DiscountMedicine = dis_medicine;
                insur.ContactPerson = string.IsNullOrEmpty(person) ? "" : person;
                insur.Status = status;
                insur.ContactEmail = email;
                insur.ContactInfo = info;
                insur.Remark = remark.Replace("%27", "'");
        

                // For a create, this one call writes the insert queued by InsertOnSubmit together
                // with all the fields set above.
                main_db.SubmitChanges();

                return "Success~" + insur.InsuranceID;
            }
            catch (Exception e)
            {
                return "Error~" + e.Message;
            }
        }
        /// <summary>
        /// Serializes active rows, newest CreatedOn first, with JavaScriptSerializer. The
        /// projection copies only nine fields, so the view's other properties appear in the JSON
        /// with their default values.
        /// </summary>
        public static string GetAllInsuranceDataJSON(string RequestID)
        {


            if (BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read") == false)
                throw new Exception("No Access.");

            LINQ_MasterDataContext db = new LINQ_MasterDataContext();

            List<EMR_InsuranceView> l = db.EMR_InsuranceViews.Where(c => c.Active == true)
                .OrderByDescending(c => c.CreatedOn)
                .Select(c => new EMR_InsuranceView()
                {
                    InsuranceID = c.InsuranceID,
                    InsuranceName = c.InsuranceName,
                    InsuranceCode = c.InsuranceCode,
                    DiscountMedicine = c.DiscountMedicine,
                    ContactInfo = c.ContactInfo,
                    Status = c.Status,
                    ContactPerson = c.ContactPerson,
                    ContactEmail = c.ContactEmail,
                    Remark = c.Remark

                }).ToList();
            string strjson = new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(l);
            return strjson;
        }
        public static string SearchAllInsuranceDetailJSON(string RequestID, string searchText)
        {


            if (BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read") == false)
                throw new Exception("No Access.");

            LINQ_MasterDataContext db = new LINQ_MasterDataContext();

  
            // An empty searchText matches every active row; otherwise a row matches when any of
            // five columns contains the text. ToList runs the query, and the sort by code then
            // happens in memory.
            IOrderedEnumerable<EMR_InsuranceView> l = db.EMR_InsuranceViews.Where(c => c.Active == true
            && (searchText == "" || (searchText != "" && (c.InsuranceName.Contains(searchText)
            || c.InsuranceCode.Contains(searchText)
            || c.DiscountMedicine.Contains(searchText)
            || c.ContactPerson.Contains(searchText)
            || c.ContactEmail.Contains(searchText))))).ToList()
            .OrderByDescending(c => c.InsuranceCode);

            // Built by hand with JObject, so each element carries exactly these nine keys.
            JArray o2 = new JArray();

            foreach (EMR_InsuranceView data in l)
            {
                JObject o = new JObject();
                o["InsuranceID"] = data.InsuranceID;
                o["InsuranceName"] = data.InsuranceName;
                o["InsuranceCode"] = data.InsuranceCode;
                o["DiscountMedicine"] = data.DiscountMedicine;
                o["ContactInfo"] = data.ContactInfo;
                o["Status"] = data.Status;
                o["ContactPerson"] = data.ContactPerson;
                o["ContactEmail"] = data.ContactEmail;
                o["Remark"] = data.Remark;
                o2.Add(o);

            }
            string jsondata = o2.ToString();

            return jsondata;
        }


        /// <summary>
        /// Filters active rows by the date part of CreatedOn, newest first. search_period "true"
        /// selects the inclusive range from_date to to_date, "false" selects the single day
        /// from_date, and any other value returns an empty array.
        /// </summary>
        public static string GetAllInsuranceJSON(string  RequestID, string from_date, string to_date, string search_date, string search_period)
        {

            LINQ_MasterDataContext db = new LINQ_MasterDataContext();
            // These Today defaults do not survive: TryParseExact sets its out value to
            // DateTime.MinValue when parsing fails. A date that does not follow yyyy-MM-dd
            // therefore filters on the year 1.
            DateTime from_date_search = DateTime.Today;
            DateTime to_date_search = DateTime.Today;
            DateTime.TryParseExact(from_date, "yyyy-MM-dd",
                    new System.Globalization.CultureInfo("en-US"),
                    System.Globalization.DateTimeStyles.None, out from_date_search);
            DateTime.TryParseExact(to_date, "yyyy-MM-dd",
                new System.Globalization.CultureInfo("en-US"),
                System.Globalization.DateTimeStyles.None, out to_date_search);
                List<EMR_InsuranceView> l = db.EMR_InsuranceViews.Where(c => c.Active == true && ((search_period == "true" && c.CreatedOn.Date >= from_date_search.Date && c.CreatedOn.Date <= to_date_search.Date) ||
                                            (search_period == "false" && c.CreatedOn.Date== from_date_search.Date))).OrderByDescending(c => c.CreatedOn).ToList();

            JArray o2 = new JArray();

            foreach (EMR_InsuranceView data in l)
            {
                JObject o = new JObject();
                o["InsuranceID"] = data.InsuranceID;
                o["InsuranceName"] = data.InsuranceName;
                o["InsuranceCode"] = data.InsuranceCode;
                o["DiscountMedicine"] = data.DiscountMedicine;
                o["ContactInfo"] = data.ContactInfo;
                o["Status"] = data.Status;
                o["ContactPerson"] = data.ContactPerson;
                o["ContactEmail"] = data.ContactEmail;
                o["Remark"] = data.Remark;
                o2.Add(o);
            }
            string jsondata = o2.ToString();
            return jsondata;
        }



        /// <summary>
        /// Searches seven columns of the active rows. When exactly one row matches it returns "1~"
        /// plus that row's ID, so a caller can open it directly.
        /// </summary>
        public static string do_single_search(string search_text,string RequestID)
        {

            if (BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read") == false)
                throw new Exception("No Access.");

            LINQ_MasterDataContext maindb = new LINQ_MasterDataContext();
            List<string> l = maindb.EMR_InsuranceViews.Where(c => (c.InsuranceCode.Contains(search_text)
     || c.InsuranceName.Contains(search_text)
     || c.ContactEmail.Contains(search_text)
     || c.ContactPerson.Contains(search_text)
     || c.ContactInfo.Contains(search_text)
     || c.DiscountMedicine.Contains(search_text)
     || c.Remark.Contains(search_text))
     && c.Active == true)
                .Select(c => c.InsuranceID).ToList();


            if (l.Count == 1)
            {
                return "1~" + l[0];
            }
            else
            {
                // Any other count gives a "0~" message formatted with N0. For example, 1234
                // matches give "0~Found 1,234 record(s)." under a culture that uses commas, and no
                // matches give "0~Found 0 record(s).".
                return string.Format("0~Found {0} record(s).", l.Count.ToString("N0"));
            }
        }
    }
}
