/*
 * Manages clinic contract master records through LINQ to SQL contexts for the master and EMR
 * databases, with one static method per operation. Every method except GetTownshipOfficeData first
 * checks access for the "MASTER" program through Controller_User_Access, using the caller's
 * RequestID and an action such as create, update, read or delete. Most results are strings that
 * the caller must parse: "Success~" or "Error~" messages, JSON arrays, or a count-or-ID pair
 * separated by "~". SaveContract creates or updates a contract but refuses one whose dates overlap
 * an active contract for the same clinic and whose service list shares a service with it;
 * DeleteContract only clears the Active flag. The read methods return active rows only, and two of
 * them find the caller's clinic through the station-user view, then pick the contracts whose date
 * range covers a visit.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp;
using RestSharp.Authenticators;
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using BRARETRO.Modules.Master.LINQS;
using LINQ_MasterDataContext = BRARETRO.Modules.Master.LINQS.LINQ_MasterDataContext;
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Globalization;
using System.Linq;
using System.Text.Json.Serialization;
using System.Web.Script.Serialization;

namespace BRARETRO.Modules.Master.Controllers
{
    public class Controller_MstContract
    {
        /// <summary>
        /// Program code passed to every access check in this class, so all operations are
        /// authorised against the same program entry.
        /// </summary>
        static string AccessProgramCode = "MASTER";
        /// <summary>
        /// A null or empty Contract_ID creates a new contract and any other value updates that
        /// active contract. Dates arrive as "yyyy/MM/dd hh:mm:ss tt" strings, services as a
        /// comma-separated list, Enrolled_Count as an integer string and duration as a decimal
        /// string. The method returns "Success~" plus the contract ID, or "Error~" plus a message.
        /// </summary>
        public static string SaveContract(string Contract_ID, string Contract_Name, string Clinic_ID, string Contract_Start, string Contract_End, string Enrolled_Count, string services, string birth_services, string Tsp_Office_Code, string Payment_Method, string Acc_Holder_Name, string Acc_No, string Representative_Name, string status, string clinic_type, string region_id, string township_id, string township_office_id, string duration, string RequestID)
        {
            CultureInfo provider = new CultureInfo("en-US");
            DateTime contract_start_date = DateTime.Today;
            DateTime contract_end_date = DateTime.Today;
            // TryParseExact overwrites the DateTime.Today default with DateTime.MinValue when the
            // text does not match the 12-hour format with AM/PM, so a bad date is stored as
            // MinValue and is not reported as an error.
            DateTime.TryParseExact(Contract_Start, "yyyy/MM/dd hh:mm:ss tt", provider, DateTimeStyles.None, out contract_start_date);
            DateTime.TryParseExact(Contract_End, "yyyy/MM/dd hh:mm:ss tt", provider, DateTimeStyles.None, out contract_end_date);
            try
            {
                var linqDB = new LINQ_MasterDataContext();
                var rowData = new Mst_Contract();

                // Create path: which branch runs depends on whether the clinic already has an
                // active contract, and then on whether its dates overlap.
                if (Contract_ID == "" || Contract_ID == null)
                {
                    // The query already limits results to this clinic, so the test on the next
                    // line comes down to whether the clinic has any active contract at all; if it
                    // has none, the new contract is inserted without an overlap check.
                    var checkContract = linqDB.Mst_Contracts.Where(c => c.Active == true && c.Clinic_ID == Clinic_ID).FirstOrDefault();
                    if (checkContract == null || checkContract.Clinic_ID != Clinic_ID)
                    {
                        //#Access
                        if (Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create") == false) throw new Exception("No Access.");
                        rowData = new Mst_Contract
                        {
                            CreatedBy = RequestID,
                            CreatedOn = DateTime.Now,
                            Active = true
                        };
                        // The key is a fresh GUID string, and Contract_ID is reassigned so the
                        // rest of the method refers to the inserted row.
                        rowData.Contract_ID = Guid.NewGuid().ToString();
                        linqDB.Mst_Contracts.InsertOnSubmit(rowData);
                        Contract_ID = rowData.Contract_ID;
                    }
                    else
                    {
                        // Finds active contracts for the clinic where the new start date or the
                        // new end date falls inside the contract's range, with both bounds
                        // inclusive.
                        var checkContractDateExist = linqDB.Mst_Contracts.Where(c => c.Clinic_ID == Clinic_ID && c.Active == true && (contract_start_date >= c.Contract_StartDate && contract_start_date <= c.Contract_EndDate || contract_end_date >= c.Contract_StartDate && contract_end_date <= c.Contract_EndDate)).ToList();
                        // When no date overlaps, a new contract is created even though the clinic
                        // already has other active contracts.
                        if (checkContractDateExist.Count == 0)
                        {
                            //#Access
                            if (Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create") == false) throw new Exception("No Access.");
                            rowData = new Mst_Contract
                            {
                                CreatedBy = RequestID,
                                CreatedOn = DateTime.Now,
                                Active = true
                            };
                            rowData.Contract_ID = Guid.NewGuid().ToString();
                            linqDB.Mst_Contracts.InsertOnSubmit(rowData);
                            Contract_ID = rowData.Contract_ID;
                        }
                        else if (checkContractDateExist.Count > 0) {
                            // Dates overlap, so services decide: services are compared as trimmed
                            // comma-separated names. For example, an existing "A, B" and a new
                            // "B,C" share "B". The first clash returns an error before anything is
                            // inserted.
                            foreach (var v in checkContractDateExist)
                            {
                                var list1 = v.Services.Split(',').Select(s => s.Trim());
                                var list2 = services.Split(',').Select(s => s.Trim());
                                var commonServices = list1.Intersect(list2).ToList();
                                if (commonServices.Any())
                                {
                                    string commonServicesString = string.Join(", ", commonServices);
                                    return "Error~ This Clinic Already Has Contracted with " + commonServicesString + " between " + v.Contract_StartDate.ToString("MM/dd/yyyy hh:mm:ss tt") + " and " + v.Contract_EndDate.ToString("MM/dd/yyyy hh:mm:ss tt") + ".";
                                }
                            }
                            //#Access
                            if (Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create") == false) throw new Exception("No Access.");
                            rowData = new Mst_Contract
                            {
                                CreatedBy = RequestID,
                                CreatedOn = DateTime.Now,
                                Active = true
                            };
                            rowData.Contract_ID = Guid.NewGuid().ToString();
                            linqDB.Mst_Contracts.InsertOnSubmit(rowData);
                            Contract_ID = rowData.Contract_ID;
                        }

                    }

                }
                else
                {
                    //#Access
                    if (Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update") == false) throw new Exception("No Access.");
                    rowData = linqDB.Mst_Contracts.Where(c => c.Contract_ID == Contract_ID && c.Active == true).FirstOrDefault();
                    if (rowData == null) throw new Exception("System cannot find the record");
                    //check exsit
                    var rowChecks = linqDB.Mst_Contracts.Where(c => c.Clinic_ID == Clinic_ID && c.Active == true && c.Contract_ID != Contract_ID && (contract_start_date >= c.Contract_StartDate && contract_start_date <= c.Contract_EndDate || contract_end_date >= c.Contract_StartDate && contract_end_date <= c.Contract_EndDate)).ToList();
                    if (rowChecks.Count > 0)
                    {
                        foreach (var v in rowChecks)
                        {
                            var list1 = v.Services.Split(',').Select(s => s.Trim());
                            var list2 = services.Split(',').Select(s => s.Trim());
                            var commonServices = list1.Intersect(list2).ToList();
                            if (commonServices.Any())
                            {
                                string commonServicesString = string.Join(", ", commonServices);
                                return "Error~ This Clinic Already Has Contracted with " + commonServicesString + " between " + v.Contract_StartDate.ToString("MM/dd/yyyy hh:mm:ss tt") + " and " + v.Contract_EndDate.ToString("MM/dd/yyyy hh:mm:ss tt") + ".";
                            }
                        }
                    }
                }

                // Shared by the create and update paths. A new row was already queued with
                // InsertOnSubmit, so setting its fields here is enough for SubmitChanges to insert
                // it complete.
                rowData.ModifiedBy = RequestID;
                rowData.ModifiedOn = DateTime.Now;

                rowData.Contract_Name = Contract_Name;
                rowData.Clinic_ID = Clinic_ID;
                rowData.Contract_StartDate = contract_start_date;
                rowData.Contract_EndDate = contract_end_date;
                // int.Parse throws on empty or non-numeric text, and Convert.ToDecimal below
                // throws on text that is not a number. The catch then returns the error message,
                // and nothing is saved because SubmitChanges has not run yet.
                rowData.Enrolled_Count = int.Parse(Enrolled_Count);
                rowData.Services = services;
                rowData.Birth_Services = birth_services;
                rowData.Tsp_Office_Code = Tsp_Office_Code;
                rowData.Payment_Method = Payment_Method;
                rowData.Acc_Holder_Name = Acc_Holder_Name;
                rowData.Acc_No = Acc_No;
                rowData.Representative_Name = Representative_Name;
                rowData.Status = status;

                rowData.Clinic_TypeID = clinic_type;
                rowData.RegionID = region_id;
                rowData.TownshipID = township_id;
                rowData.TownshipOfficeID = township_office_id;
                rowData.Duration = Convert.ToDecimal(duration);

                // One SubmitChanges writes either the insert or the update, together with its
                // audit fields.
                linqDB.SubmitChanges();

                return "Success~" + rowData.Contract_ID;
            }
            catch (Exception ex)
            {
                // Every exception, including the "No Access." and "System cannot find the record"
                // ones thrown above, comes back as an "Error~" string instead of being rethrown.
                return "Error~" + ex.Message;
            }
        }


        /// <summary>
        /// Unlike SaveContract, a failed access check here throws instead of returning an error
        /// string. Active contracts from the view are returned newest start date first.
        /// </summary>
        public static string GetAllContractJSON(string RequestID)
        {
            //#Access
            if (Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read") == false) throw new Exception("No Access.");

            var linqDB = new LINQ_MasterDataContext();
            var rowsData = linqDB.Mst_ContractViews.Where(c => c.Active == true)
                .OrderByDescending(c => c.Contract_StartDate)
                .Select(c => new Mst_ContractView
                {
                    Contract_ID = c.Contract_ID,
                    Contract_Name = c.Contract_Name,
                    Clinic_ID = c.Clinic_ID,
                    StationName = c.StationName,
                    StationCode = c.StationCode,
                    ClinicType = c.ClinicType,
                    Contract_StartDate = c.Contract_StartDate,
                    Contract_EndDate = c.Contract_EndDate,
                    Enrolled_Count = c.Enrolled_Count,
                    Tsp_Office_Code = c.Tsp_Office_Code,
                    Payment_Method = c.Payment_Method,
                    Acc_Holder_Name = c.Acc_Holder_Name,
                    Acc_No = c.Acc_No,
                    Representative_Name = c.Representative_Name,
                    Status = c.Status,
                    ClinicTypeName = c.ClinicTypeName,
                    Clinic_TypeID = c.Clinic_TypeID,
                    Duration = c.Duration
                }).ToList();

            //Newtonsoft
            dynamic jsonArray = new JArray();
            // Each view row is copied field by field into a JObject through dynamic, and the
            // finished JArray is returned as formatted JSON text.
            foreach (var row in rowsData)
            {
                dynamic JsonRow = new JObject();
                JsonRow.Contract_ID = row.Contract_ID;
                JsonRow.Contract_Name = row.Contract_Name;
                JsonRow.Clinic_ID = row.Clinic_ID;
                JsonRow.StationName = row.StationName;
                JsonRow.StationCode = row.StationCode;
                JsonRow.ClinicType = row.ClinicType;
                JsonRow.Contract_StartDate = row.Contract_StartDate;
                JsonRow.Contract_EndDate = row.Contract_EndDate;
                JsonRow.Enrolled_Count = row.Enrolled_Count;
                JsonRow.Tsp_Office_Code = row.Tsp_Office_Code;
                JsonRow.CreatedByCode = row.CreatedByCode;
                JsonRow.Payment_Method = row.Payment_Method;
                JsonRow.Acc_Holder_Name = row.Acc_Holder_Name;
                JsonRow.Acc_No = row.Acc_No;
                JsonRow.Representative_Name = row.Representative_Name;
                JsonRow.Status = row.Status;
                JsonRow.ClinicTypeName = row.ClinicTypeName;
                JsonRow.Clinic_TypeID = row.Clinic_TypeID;
                JsonRow.Duration = row.Duration;

                jsonArray.Add(JsonRow);
            }
            return jsonArray.ToString();

        }

        /// <summary>
        /// Returns null when no active contract has this ID. A caller without read access gets an
        /// exception instead.
        /// </summary>
        public static Mst_ContractView GetContract(string contract_id, string RequestID)
        {
            //#Access
            if (Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read") == false) throw new Exception("Error : You don't have permission to view this record.");

            var linqDB = new LINQ_MasterDataContext();
            var rowData = linqDB.Mst_ContractViews.Where(c => c.Contract_ID == contract_id && c.Active == true).FirstOrDefault();

            return rowData;
        }


        /// <summary>
        /// Returns a JSON array of {Services} objects, one per active contract at the caller's
        /// station whose date range includes the visit date. Returns "[]" when the caller is not an
        /// active station user.
        /// </summary>
        public static string GetContractServices(string visit_on, string RequestID)
        {
            //#Access
            if (Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read") == false) throw new Exception("Error : You don't have permission to view this record.");

            var linqEMR = new LINQ_EMRDataContext();
            var linqDB = new LINQ_MasterDataContext();
            CultureInfo provider = new CultureInfo("en-US");
            DateTime visit_date = DateTime.Today;

            // A visit date that does not parse becomes DateTime.MinValue, which falls inside a
            // contract's range only if that contract also starts at MinValue.
            DateTime.TryParseExact(visit_on, "yyyy/MM/dd hh:mm:ss tt", provider, DateTimeStyles.None, out visit_date);

            var user_clinic = linqEMR.EMR_StationUserViews.Where(u => u.Active == true && u.UserID == RequestID).FirstOrDefault();
            if (user_clinic != null)
            {
                var rowsData = linqDB.Mst_ContractViews.Where(c => c.Active == true && c.Clinic_ID == user_clinic.StationID && (visit_date >= c.Contract_StartDate && visit_date <= c.Contract_EndDate))
                    .Select(c => new { c.Services }).ToList();
                return new JavaScriptSerializer().Serialize(rowsData);
            }
            else
            {
                return "[]";
            }
        }


        /// <summary>
        /// Returns null on failed access rather than throwing, and "[]" when nothing is found.
        /// visit_id must name an active visit, because that visit's VisitOn is read while the
        /// contract query is built.
        /// </summary>
        public static string GetBirthServiceItemJSON(string visit_id, string RequestID, string search_text)
        {

            //#Access
            if (Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read") == false) return null;

            var linqDB = new LINQ_EMRDataContext();
            var linqData = new LINQ_MasterDataContext();
            var linqEMR = new LINQ_EMRDataContext();
            CultureInfo provider = new CultureInfo("en-US");

            var user_clinic = linqDB.EMR_StationUserViews.Where(u => u.Active == true && u.UserID == RequestID).FirstOrDefault();
            var visit_record = linqDB.EMR_VisitForAllDataViews.Where(c => c.VisitID == visit_id && c.Active == true).FirstOrDefault();
            if (user_clinic != null)
            {
                // Only active contracts for the caller's station that have a non-empty
                // Birth_Services list and whose dates include the visit date are considered.
                var contract_data = linqData.Mst_Contracts.Where(c => c.Active == true && c.Clinic_ID == user_clinic.StationID && c.Birth_Services != "" && (visit_record.VisitOn >= c.Contract_StartDate && visit_record.VisitOn <= c.Contract_EndDate))
                    .Select(c => new { c.Services, c.Birth_Services }).ToList();
                if (contract_data.Count > 0)
                {
                    var result = new List<EMR_ItemVIew>();
                    foreach (var row in contract_data)
                    {
                        // Each contract's birth services are split into trimmed names, and only
                        // items whose ItemName exactly matches one of these names are returned.
                        List<string> contract_birth_service = row.Birth_Services.Split(',').Select(s => s.Trim()).ToList();

                        // Passing "ALL" as search_text turns off text matching. Any other value
                        // must appear in the group name, item name, generic name, short code or
                        // item number text of the item.
                        var rowsData = linqEMR.EMR_ItemVIews.Where(c => c.Active == true && c.ItemGroupName == "Birth Services" && 
                                          c.ItemType == "Birth" && contract_birth_service.Contains(c.ItemName) &&
                                          (search_text == "ALL" || (c.ItemGroupName.Contains(search_text) || c.ItemName.Contains(search_text) || c.GenericName.Contains(search_text) || c.ShortCode.Contains(search_text) || c.ItemNo.ToString().Contains(search_text))) && 
                                          c.ItemGroupName.Contains("Birth Services"))
                            .Select(c => new EMR_ItemVIew
                            {
                                ItemID = c.ItemID,
                                ItemNo = c.ItemNo,
                                ItemName = c.ItemName,
                                ItemCode = c.ItemCode,
                                ItemGroupID = c.ItemGroupID,
                                ItemGroupName = c.ItemGroupName,
                                GenericID = c.GenericID,
                                GenericName = c.GenericName,
                                Status = c.Status,
                                InventUOMID = c.InventUOMID,
                                UomLabel = c.UomLabel,
                                DefaultItemPrice = c.DefaultItemPrice,
                                WarningLevelQuantity = c.WarningLevelQuantity,
                                Remark = c.Remark,
                                UOMCombineLabels = c.UOMCombineLabels,
                                UOMCombineIDs = c.UOMCombineIDs,
                                ShortCode = c.ShortCode,
                                ShowSeq = c.ShowSeq,
                                CountryName = c.CountryName,
                                CreatedByCode = c.CreatedByCode
                            }).ToList();
                        // Results are appended per contract without removing duplicates, so an
                        // item listed in two matching contracts appears twice.
                        result.AddRange(rowsData);
                    }
                    if (result.Count > 0)
                    {
                        return new JavaScriptSerializer().Serialize(result);
                    }
                }
            }

            // Reached when the caller has no station, no contract matches, or no items match.
            return "[]";
        }

        /// <summary>
        /// Soft delete: the row stays in the table with Active set to false, so every query here
        /// that filters on Active stops seeing it. Returns "Success~" or an error string and never
        /// throws.
        /// </summary>
        public static string DeleteContract(string contract_id, string RequestID)
        {
            var linqDB = new LINQ_MasterDataContext();

            try
            {
                //#Access
                if (Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "delete") == false) return "Error : You don't have permission to delete this record.";

                var rowData = new Mst_Contract();
                rowData = linqDB.Mst_Contracts.Where(c => c.Contract_ID == contract_id && c.Active == true).FirstOrDefault();
                // An unknown ID, or a contract that is already inactive, returns an error instead
                // of throwing.
                if (rowData == null) return "Error~We can't find";

                // Delete Process 
                rowData.Active = false;
                rowData.ModifiedOn = DateTime.Now;
                rowData.ModifiedBy = RequestID;
                // LastAction gets a new GUID on each delete, so every delete leaves a distinct
                // marker on the row.
                rowData.LastAction = Guid.NewGuid().ToString();

                // With ContinueOnConflict, LINQ to SQL attempts all pending updates and then
                // throws a ChangeConflictException if any failed; the catch below returns that as
                // an error string.
                linqDB.SubmitChanges(ConflictMode.ContinueOnConflict);
                return "Success~";
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }

        }
        /// <summary>
        /// Searches active contracts by name or township office code. Exactly one match returns
        /// "1~" plus its ID. Any other count returns "0~" plus a message, for example 3 matches
        /// gives "0~Found 3 record(s)." and zero matches gives "0~Found 0 record(s).".
        /// </summary>
        public static string do_single_search(string search_text, string RequestID)
        {
            //#Access
            if (Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read") == false) throw new Exception("No Access.");
            var linqMST = new LINQ_MasterDataContext();
            List<string> rows = linqMST.Mst_Contracts.Where(c => (c.Contract_Name.Contains(search_text) || c.Tsp_Office_Code.Contains(search_text)) && c.Active == true)
                .Select(c => c.Contract_ID).ToList();
            if (rows.Count == 1)
            {
                return "1~" + rows[0];
            }
            // The "N0" format adds group separators for the current culture, so a count such as
            // 1234 appears as "1,234" under en-US.
            return "0~" + string.Format("Found {0} record(s).", rows.Count.ToString("N0"));
        }

        /// <summary>
        /// No access check is done here. The call is passed to
        /// ControllerSSBAPICall.getTownshipOffice with all arguments unchanged.
        /// </summary>
        public static string GetTownshipOfficeData(string userID, string userCode, string stateCode, string districtCode, string townshipCode, string officeCode, string roleID, string requestID)
        {
            var result = new Mst_TownshipOffice();
            LINQ_MasterDataContext linqDB = new LINQ_MasterDataContext();

            String url = ControllerSSBAPICall.getTownshipOffice(userID, userCode, stateCode, districtCode, townshipCode, officeCode, roleID, requestID);
            // The literal string "false" from getTownshipOffice is turned into a "not found"
            // error. Any other return value goes back to the caller as it is.
            if (url == "false")
            {
                return "Error~ " + "System cannot find the record";
            }
            else
            {
                return url;
            }

        }

    }
}
