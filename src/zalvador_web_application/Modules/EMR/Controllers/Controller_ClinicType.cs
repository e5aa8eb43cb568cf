/*
 * Serves the clinic type master data: permission-checked reads, a soft delete, create or update
 * with automatic renaming of duplicate names, and several JSON lists filtered by name. Every
 * method first calls Controller_User_Access.CheckProgramAccess with the "MASTER" program code and
 * an action ("read", "create", "update" or "delete"), then opens its own LINQ_MasterDataContext.
 * Reads use the Mst_ClinicTypeViews view and return only rows whose Active is true. Writes use the
 * Mst_ClinicTypes table and report results as strings that begin with "Success~" or "Error".
 */
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Linq.Expressions;
using System.Web.Services;
using System.Web.Script.Serialization;
using Newtonsoft.Json.Linq;
using System.Text.Json.Nodes;
using System.Web;
using System.Data.Common;

namespace BRARETRO.Modules.EMR.Controllers
{
    /// <summary>
    /// All members are static and share no state other than the program code, so each call works on
    /// its own fresh data context.
    /// </summary>
    public class Controller_ClinicType
    {
        /// <summary>
        /// Program code passed to every access check in this class; changing it changes which
        /// permission entry governs all of these operations.
        /// </summary>
        private static string AccessProgramCode = "MASTER";
        /// <summary>
        /// Unlike the JSON methods, a failed access check here throws instead of returning an error
        /// string. Rows come back oldest first by CreatedOn.
        /// </summary>
        public static List<Mst_ClinicTypeView> GetAllClinicType(string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("Error : You don't have permission to view this page");

            LINQ_MasterDataContext db = new LINQ_MasterDataContext();
            var Clinictype = db.Mst_ClinicTypeViews.Where(c => c.Active == true).OrderBy(c => c.CreatedOn).ToList();
            return Clinictype;
        }
        /// <summary>
        /// Returns null when the id does not exist or the row has been soft-deleted, so callers
        /// must handle null.
        /// </summary>
        public static Mst_ClinicTypeView GetClinicType(string clinictype_id, string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("Error : You don't have permission to view this page");

            LINQ_MasterDataContext db = new LINQ_MasterDataContext();
            var clinictype = db.Mst_ClinicTypeViews.Where(c => c.ClinicTypeID == clinictype_id && c.Active == true).FirstOrDefault();
            return clinictype;
        }
        /// <summary>
        /// Soft-deletes a clinic type and reports the result as a string; any exception, including
        /// a failed submit, becomes "Error~" plus its message rather than propagating.
        /// </summary>
        public static string DeleteClinicType(string clinictype_id, string user_id, string RequestID)
        {
            LINQ_MasterDataContext db = new LINQ_MasterDataContext();
            Mst_ClinicType ins;

            try
            {
                if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "delete"))
                    return "Error : You don't have permission to delete this record.";

                ins = new Mst_ClinicType();
                // Only active rows match, so deleting a row that is already deleted returns
                // "Error~We can't find".
                ins = db.Mst_ClinicTypes.Where(c => c.ClinicTypeID == clinictype_id && c.Active == true).FirstOrDefault();
                if (ins == null)
                    return "Error~We can't find";
                // The row is kept and only flagged inactive; every read in this class filters on
                // Active, so it disappears from all of them.
                ins.Active = false;
                ins.ModifiedOn = DateTime.Now;
                ins.ModifiedBy = user_id;
                ins.LastAction = Guid.NewGuid().ToString();
                // With ContinueOnConflict, LINQ to SQL attempts every pending update before it
                // raises ChangeConflictException; that exception is caught below and returned as
                // an error string.
                db.SubmitChanges(ConflictMode.ContinueOnConflict);
                return "Success~";
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }
        /// <summary>
        /// An empty or null clinictype_id means create, and any other value means update. Fees and
        /// the clinic flag arrive as strings and are parsed further down.
        /// </summary>
        public static string SaveClinicType(
            string clinictype_id, string user_id, string clinic_type, string is_zalvador_type, string consultation_fee, string ogopd_consultationfee, int seq_no,
            string RequestID)
        {
            try
            {
                var db = new LINQ_MasterDataContext();
                Mst_ClinicType ins = new Mst_ClinicType();
                Mst_ClinicType check_duplicate = new Mst_ClinicType();

                if (clinictype_id == "" || clinictype_id == null)
                {
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create"))
                        return "Error : You don't have permission to create this record.";

                    // Only the identity and audit fields are set here; name, fees and sequence are
                    // filled in by the shared code after the branch, which works because the
                    // context tracks the queued object.
                    ins = new Mst_ClinicType
                    {
                        CreatedBy = user_id,
                        CreatedOn = DateTime.Now,
                        Active = true,

                        ClinicTypeID = Guid.NewGuid().ToString(),
                        ClinicTypeNo = Controller_RunningNo.GetNewRunningCode("ClinicTypeCode", user_id),
                        LastAction = Guid.NewGuid().ToString()
                    };
                    db.Mst_ClinicTypes.InsertOnSubmit(ins);

                    // Reassigned so that the code after the branch sees the generated ID for a new
                    // record.
                    clinictype_id = ins.ClinicTypeID;

                    // The pending insert is not yet in the database, so this query can only find
                    // other, already saved active rows with the same name.
                    check_duplicate = db.Mst_ClinicTypes.Where(c => c.ClinicTypeName == clinic_type && c.Active == true).FirstOrDefault();
                }
                else
                {
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update"))
                        return "Error : You don't have permission to update this record.";

                    // This lookup does not filter on Active, so an inactive record can still be
                    // updated, and it stays inactive. A missing ID throws and is returned as
                    // "Error~System cannot find the record".
                    ins = db.Mst_ClinicTypes.Where(c => c.ClinicTypeID == clinictype_id).FirstOrDefault();
                    if (ins == null)
                    {
                        throw new Exception("System cannot find the record");
                    }


                    // Excludes the record being edited, so saving a record under its own current
                    // name is not treated as a duplicate.
                    check_duplicate = db.Mst_ClinicTypes.Where(c => c.ClinicTypeName == clinic_type && c.ClinicTypeID != clinictype_id && c.Active == true).FirstOrDefault();

                }

                // Finds a free name by appending a counter. Example: if "General" and "General(1)"
                // are both active, the loop tries "General", then "General(1)", then "General(2)",
                // and stores "General(2)".
                if (check_duplicate != null)
                {
                    int age = 1;
                    string resultCustName = clinic_type;


                    string TempCustName = clinic_type;
                    bool hasDuplicate = true;
                    while (hasDuplicate)
                    {
                        check_duplicate = db.Mst_ClinicTypes.Where(c => c.ClinicTypeName == resultCustName && c.Active == true).FirstOrDefault();

                        if (check_duplicate != null)
                        {
                            // The base stays the original name, so suffixes replace one another
                            // instead of stacking ("General(2)", not "General(1)(2)"). The
                            // post-increment uses the current count before raising it.
                            string temp_str = $"{TempCustName}({age++})";
                            resultCustName = temp_str;
                            hasDuplicate = true;


                        }
                        else
                        {
                            hasDuplicate = false;
                        }
                    }

                    clinic_type = resultCustName;
                }



                System.Globalization.CultureInfo provider = new System.Globalization.CultureInfo("en-US");



                // From here the steps are shared by create and update, and they are applied to the
                // tracked entity before the single SubmitChanges.
                ins.ModifiedBy = user_id;
                ins.ModifiedOn = DateTime.Now;
                ins.LastAction = Guid.NewGuid().ToString();

                ins.SeqNo = seq_no;
                // The literal text "undefined" is stored as an empty name. The duplicate check
                // above has already run against the raw value.
                ins.ClinicTypeName = clinic_type == "undefined" ? "" : clinic_type;
                // Any value other than a case-insensitive "true" gives false. A null value throws
                // NullReferenceException, which the catch turns into an "Error~" result.
                ins.IsSSBclinic = is_zalvador_type.ToLower() == "true" ? true : false;

                decimal ConsultationFee = 0;
                // When parsing fails, TryParse sets the out value to 0, so "abc" or an empty
                // string stores a fee of 0. No format provider is passed, so the current culture
                // decides the decimal separator.
                decimal.TryParse(consultation_fee, out ConsultationFee);
                ins.ConsultationFee = ConsultationFee;

                decimal OGOPDFee = 0;
                decimal.TryParse(ogopd_consultationfee, out OGOPDFee);
                ins.OGOPDFee = OGOPDFee;
                // Only an update puts the entity into the Updates change set; a new record is an
                // insert, so this is null and no update log is written for creates.
                Mst_ClinicType ori_Clinictype = db.GetChangeSet().Updates.OfType<Mst_ClinicType>().FirstOrDefault();
                if (ori_Clinictype != null)
                {
                    // Modified members carry the original and current value of each changed
                    // property. They are read before SubmitChanges, which resets the original
                    // values. The log call's boolean result is not acted on.
                    List<ModifiedMemberInfo> obj_modified = db.Mst_ClinicTypes.GetModifiedMembers(ori_Clinictype).ToList();
                    if (!Controller_SystemLog.WirteUpdateLog(obj_modified, clinictype_id, user_id))
                    {
                    }
                }
                db.SubmitChanges();

                // Returns the generated ID after a create, so the caller can use the new record's
                // key.
                return "Success~" + ins.ClinicTypeID;
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }
        /// <summary>
        /// An empty searchText returns all active rows; otherwise it keeps names containing the
        /// text (translated to SQL LIKE). The output is a JSON array of four fields, ordered by
        /// name.
        /// </summary>
        public static string SearchAllClinicTypeDetailJSON(string RequestID, string searchText)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                return "Error : You don't have permission to view this page.";

            LINQ_MasterDataContext db = new LINQ_MasterDataContext();
            List<Mst_ClinicTypeView> obj_Clinictype = db.Mst_ClinicTypeViews
                                        .Where(c => c.Active == true
                                            && (searchText == "" || (searchText != "" && c.ClinicTypeName.Contains(searchText))
                                            )).OrderBy(c => c.ClinicTypeName).ToList();


            var json = new JArray();
            foreach (var item in obj_Clinictype)
            {
                // A dynamic JObject turns each property assignment into a JSON property of the
                // same name.
                dynamic json_Clinictype = new JObject();
                json_Clinictype.ClinicTypeID = item.ClinicTypeID;
                json_Clinictype.ClinicTypeName = item.ClinicTypeName;
                json_Clinictype.CreatedByCode = item.CreatedByCode;
                json_Clinictype.IsSSBclinic = item.IsSSBclinic;

                json.Add(json_Clinictype);
            }
            // JArray.ToString produces indented JSON text.
            return Convert.ToString(json);
        }
        /// <summary>
        /// Ordered by ClinicTypeNo. The projection builds fresh view objects, and
        /// JavaScriptSerializer writes every public property, so any property not set in the
        /// projection is serialized with its default value.
        /// </summary>
        public static string GetAllClinicTypeJSON(string RequestID)
        {

            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                return "Error : You don't have permission to view this record.";

            LINQ_MasterDataContext db = new LINQ_MasterDataContext();
            List<Mst_ClinicTypeView> obj_Clinictype = db.Mst_ClinicTypeViews
                                            .Where(c => c.Active == true
                                                )
                                            .OrderBy(c => c.ClinicTypeNo)
                                            .Select(c => new Mst_ClinicTypeView
                                            {
                                                ClinicTypeID = c.ClinicTypeID,
                                                ClinicTypeName = c.ClinicTypeName,
                                                ClinicTypeNo = c.ClinicTypeNo,
                                                SeqNo = c.SeqNo,
                                                IsSSBclinic = c.IsSSBclinic,
                                                ConsultationFee = c.ConsultationFee,
                                                OGOPDFee = c.OGOPDFee,
                                                CreatedByCode = c.CreatedByCode

                                            }).ToList();
            string json = new JavaScriptSerializer().Serialize(obj_Clinictype);
            return json;
        }

        /// <summary>
        /// Excludes only names exactly equal to "Capitation"; names that merely contain it are
        /// still listed. No ordering is applied.
        /// </summary>
        public static string GetAllClinicTypeWithoutCapJSON(string RequestID)
        {

            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                return "Error : You don't have permission to view this record.";

            LINQ_MasterDataContext db = new LINQ_MasterDataContext();
            List<Mst_ClinicTypeView> obj_Clinictype = db.Mst_ClinicTypeViews
                                            .Where(c => c.Active == true
                                            && c.ClinicTypeName != "Capitation"
                                                )
                                            .Select(c => new Mst_ClinicTypeView
                                            {
                                                ClinicTypeID = c.ClinicTypeID,
                                                ClinicTypeName = c.ClinicTypeName,
                                                ClinicTypeNo = c.ClinicTypeNo,
                                                SeqNo = c.SeqNo,
                                                IsSSBclinic = c.IsSSBclinic,
                                                ConsultationFee = c.ConsultationFee,
                                                OGOPDFee = c.OGOPDFee,
                                                CreatedByCode = c.CreatedByCode

                                            }).ToList();
            string json = new JavaScriptSerializer().Serialize(obj_Clinictype);
            return json;
        }
        /// <summary>
        /// Keeps any name containing "Capitation". OGOPDFee is not projected, so it serializes as
        /// its default.
        /// </summary>
        public static string GetCapitationClinicTypeJSON(string RequestID)
        {

            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                return "Error : You don't have permission to view this record.";

            LINQ_MasterDataContext db = new LINQ_MasterDataContext();
            List<Mst_ClinicTypeView> obj_Clinictype = db.Mst_ClinicTypeViews
                                            .Where(c => c.Active == true
                                            && (c.ClinicTypeName.Contains("Capitation"))
                                                )
                                            .Select(c => new Mst_ClinicTypeView
                                            {
                                                ClinicTypeID = c.ClinicTypeID,
                                                ClinicTypeName = c.ClinicTypeName,
                                                ClinicTypeNo = c.ClinicTypeNo,
                                                SeqNo = c.SeqNo,
                                                IsSSBclinic = c.IsSSBclinic,
                                                ConsultationFee = c.ConsultationFee,
                                                CreatedByCode = c.CreatedByCode

                                            }).ToList();
            string json = new JavaScriptSerializer().Serialize(obj_Clinictype);
            return json;
        }
        /// <summary>
        /// Keeps the exact name "Capitation" plus any name containing "Fee" or "Mobile". SeqNo and
        /// OGOPDFee are left at their defaults.
        /// </summary>
        public static string GetContractClinicTypeJSON(string RequestID)
        {

            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                return "Error : You don't have permission to view this record.";

            LINQ_MasterDataContext db = new LINQ_MasterDataContext();
            List<Mst_ClinicTypeView> obj_Clinictype = db.Mst_ClinicTypeViews
                                            .Where(c => c.Active == true
                                            && (c.ClinicTypeName == "Capitation" || c.ClinicTypeName.Contains("Fee") || c.ClinicTypeName.Contains("Mobile"))
                                                )
                                            .Select(c => new Mst_ClinicTypeView
                                            {
                                                ClinicTypeID = c.ClinicTypeID,
                                                ClinicTypeName = c.ClinicTypeName,
                                                ClinicTypeNo = c.ClinicTypeNo,
                                                IsSSBclinic = c.IsSSBclinic,
                                                ConsultationFee = c.ConsultationFee,
                                                CreatedByCode = c.CreatedByCode

                                            }).ToList();
            string json = new JavaScriptSerializer().Serialize(obj_Clinictype);
            return json;
        }
        /// <summary>
        /// Returns "1~" plus the ID when exactly one active row matches, so the caller can open it
        /// directly. Zero or several matches return "0~" with the count.
        /// </summary>
        public static string do_single_search(string search_text, string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                return "Error : You don't have permission to delete this record.";

            var db = new LINQ_MasterDataContext();

            // Matches the text anywhere in either the name or the running number ClinicTypeNo.
            List<string> result = db.Mst_ClinicTypeViews.Where(c => (c.ClinicTypeName.Contains(search_text)
                                                                    || c.ClinicTypeNo.Contains(search_text))
                                                            && c.Active == true
                                ).Select(c => c.ClinicTypeID).ToList();
            if (result.Count == 1)
            {
                return $"1~{result[0]}";
            }
            else
            {
                // N0 adds group separators according to the current culture, for example 1234
                // becomes "1,234" under en-US.
                return $"0~Found {result.Count.ToString("N0")} record(s).";
            }
        }
    }
}
