/*
 * Imports spreadsheet rows as new patient letters, with one public static method per letter
 * layout. Each method receives every row packed into one string, with rows separated by '^' and
 * cells by '~'. For each row it finds the active visit by visit number, creates an active letter
 * with status New for a fixed letter type, copies in the columns that layout carries and submits.
 * The four methods share no state, and each opens its own data contexts. Success returns an empty
 * string; the first exception ends the import and returns its message prefixed with "Error : ".
 */
using BRARETRO.Modules.Master.LINQS;
using LINQ_MasterDataContext = BRARETRO.Modules.Master.LINQS.LINQ_MasterDataContext;
using BRARETRO.Modules.EMR.LINQs;
using System;
using System.Linq;
using Newtonsoft.Json;
using System.Data;
using BRARETRO.Controllers;
using System.Data.Linq;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Web;
using Newtonsoft.Json.Linq;
using RestSharp;
using Newtonsoft.Json.Serialization;
using System.Web.Script.Serialization;
using System.Globalization;
using System.Web.Configuration;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMR_PatientLetter
    {

        /// <summary>
        /// Imports the first layout: visit number in column 0, letter and approval timestamps in
        /// columns 4 and 5, then cause of death, approval remark, relationship and next of kin in
        /// columns 6 to 9.
        /// </summary>
        public static string ExcelImportHSA4Data(string parExcelRowDatas, string companyid, string RequestID)
        {
            try
            {

                // Fresh contexts are created on every call, so nothing tracked by one import
                // carries over to another. Only db writes letters here.
                LINQ_MasterDataContext db_MA = new LINQ_MasterDataContext();
                LINQ_INVDataContext db_INV = new LINQ_INVDataContext();
                LINQ_EMRDataContext db = new LINQ_EMRDataContext();
                //========================================
                string retResult = "";
                // For example, "V1~a~b^V2~c~d" yields two row strings. A trailing '^' yields an
                // empty last row, which the visit-number check below skips.
                string[] getData = parExcelRowDatas.Split('^');
                foreach (string eachRow in getData)
                {
                    // Cells are taken by position, so the spreadsheet's column order must match
                    // the indexes below. A row with fewer cells than the highest index read throws
                    // and ends the whole import.
                    var excelData = eachRow.Split('~');
                    int columnIndex_forVisitNo = 0;
                    int columnIndex_forNewKin = 1;
                    int columnIndex_forProvisionalDiagnosis = 2;
                    int columnIndex_forModifiedOn = 3;
                    int columnIndex_forLetterOn = 4;
                    int columnIndex_forApprovedOn = 5;
                    int columnIndex_forCauseOfDeath = 6;
                    int columnIndex_forApprovalRemark = 7;
                    int columnIndex_forRelationship = 8;
                    int columnIndex_forNextOfKin = 9;
                    string tableModulelLog = "";
                    // Rows with an empty visit number are skipped without creating a letter, but
                    // SubmitChanges still runs for them.
                    if (excelData[columnIndex_forVisitNo] != "")
                    {
                        // Matches only active visits with exactly this visit number and takes the
                        // first if several match. With no match the result is null, and reading
                        // VisitID below throws, which the catch reports.
                        EMR_Visit emR_Visit = db.EMR_Visits.Where(c => c.Active == true && c.VisitNo == excelData[columnIndex_forVisitNo]).FirstOrDefault();
                        
                        // Each letter gets new GUID strings for its ID and LastAction.
                        // GenerateLetterNo receives the same letter-type ID that is assigned to
                        // LetterTypeID below.
                        EMR_PatientLetter emR_PatientLetter = new EMR_PatientLetter()
                        {

                            CreatedBy = RequestID,
                            CreatedOn = DateTime.Now,
                            Active = true,
                            LetterID = System.Guid.NewGuid().ToString(),
                            LetterNo = GenerateLetterNo("f757a85e-22b9-4aee-9cf6-600118a518f3"),
                            LastAction = System.Guid.NewGuid().ToString()
                        };
                        // The letter is registered for insert before its other fields are set.
                        // LINQ to SQL tracks the object, so the later assignments are still
                        // written at SubmitChanges.
                        db.EMR_PatientLetters.InsertOnSubmit(emR_PatientLetter);

                        // en-US fixes the culture used to read the AM/PM designator in the
                        // timestamps below.
                        CultureInfo provider = new CultureInfo("en-US");
                        emR_PatientLetter.ModifiedBy = RequestID;
                        emR_PatientLetter.VisitiID = emR_Visit.VisitID;
                        emR_PatientLetter.LetterTypeID = "f757a85e-22b9-4aee-9cf6-600118a518f3";
                        emR_PatientLetter.Title = "";
                        emR_PatientLetter.Body = "";
                        emR_PatientLetter.Status = "New";
                        emR_PatientLetter.ApprovedByID = "";

                        DateTime letterOn = DateTime.Today;
                        // The cell must match the exact pattern: four-digit year, month and day
                        // separated by '/', then a 12-hour time with seconds and an AM/PM
                        // designator. Otherwise TryParseExact reports failure instead of throwing.
                        DateTime.TryParseExact(excelData[columnIndex_forLetterOn], "yyyy/MM/dd hh:mm:ss tt", provider, DateTimeStyles.None, out letterOn);
                        emR_PatientLetter.LetterOn = letterOn;
                        DateTime approvedOn = DateTime.Today;
                        DateTime.TryParseExact(excelData[columnIndex_forApprovedOn], "yyyy/MM/dd hh:mm:ss tt", provider, DateTimeStyles.None, out approvedOn);
                        emR_PatientLetter.ApprovedOn = approvedOn;
                        emR_PatientLetter.ModifiedOn = DateTime.Now;
                        emR_PatientLetter.LastAction = System.Guid.NewGuid().ToString();
                        // Free-text cells are stored exactly as read, with no trimming or length
                        // check.
                        emR_PatientLetter.CauseOfDeath = excelData[columnIndex_forCauseOfDeath];
                        emR_PatientLetter.ApprovalRemark = excelData[columnIndex_forApprovalRemark];
                        emR_PatientLetter.Relationship = excelData[columnIndex_forRelationship];
                        emR_PatientLetter.NextOfKin = excelData[columnIndex_forNextOfKin];

                        // Reads pending updates from the master context db_MA, not from db. Only a
                        // letter found there is passed to the system log with its modified
                        // members.
                        EMR_PatientLetter updatedLetter = db_MA.GetChangeSet().Updates.OfType<EMR_PatientLetter>().FirstOrDefault();
                        if (updatedLetter != null)
                        {
                            Controller_SystemLog.WirteUpdateLog(db.EMR_PatientLetters.GetModifiedMembers(updatedLetter).ToList(), tableModulelLog, RequestID);
                        }
                    }
                    // Submitting inside the loop commits each row on its own. Rows saved before a
                    // failing row stay in the database when the error string is returned.
                    db.SubmitChanges();
                }

                return retResult;
            }
            catch (Exception ex)
            {
                // Every exception, including a missing visit, a short row or a database error, is
                // turned into a returned string, so callers must check for the "Error : " prefix.
                return "Error : " + ex.Message;
            }
        }


        /// <summary>
        /// Imports the second layout: visit number in column 0, approval timestamp in column 4,
        /// referral station code in column 5, provisional diagnosis in column 7 and approval remark
        /// in column 8.
        /// </summary>
        public static string ExcelImportHSA6Data(string parExcelRowDatas, string companyid, string RequestID)
        {
            try
            {

                LINQ_MasterDataContext db_MA = new LINQ_MasterDataContext();
                LINQ_INVDataContext db_INV = new LINQ_INVDataContext();
                LINQ_EMRDataContext db = new LINQ_EMRDataContext();
                //========================================
                string retResult = "";
                // Rows are split on '^' and cells on '~', the same as the other imports.
                string[] getData = parExcelRowDatas.Split('^');

                foreach (string eachRow in getData)
                {
                    var excelData = eachRow.Split('~');
                    int columnIndex_forVisitNo = 0;
                    int columnIndex_forLetterOn = 1;
                    int columnIndex_forVehicleReference = 2;
                    int columnIndex_forModifiedOn = 3;
                    int columnIndex_forApprovedOn = 4;
                    int columnIndex_forReferCode = 5;
                    int columnIndex_forReferStationName = 6;
                    int columnIndex_forProvisionalDiagnosis = 7;
                    int columnIndex_forApprovalRemark = 8;

                    string tableModulelLog = "";
                    // An empty visit number skips letter creation for this row.
                    if (excelData[columnIndex_forVisitNo] != "")
                    {
                        // The active visit must exist. Otherwise VisitID below throws and the
                        // import stops with an error string.
                        EMR_Visit emR_Visit = db.EMR_Visits.Where(c => c.Active == true && c.VisitNo == excelData[columnIndex_forVisitNo]).FirstOrDefault();

                        EMR_PatientLetter emR_PatientLetterView = new EMR_PatientLetter()
                        {

                            CreatedBy = RequestID,
                            CreatedOn = DateTime.Now,
                            Active = true,
                            LetterID = System.Guid.NewGuid().ToString(),
                            LetterNo = GenerateLetterNo("f965f3ae-c95e-4540-8abb-a6f4cdb32d26"),
                            LastAction = System.Guid.NewGuid().ToString()
                        };
                        // Queued for insert now; the fields set afterwards are written by the
                        // SubmitChanges at the end of the row.
                        db.EMR_PatientLetters.InsertOnSubmit(emR_PatientLetterView);

                        CultureInfo provider = new CultureInfo("en-US");
                        emR_PatientLetterView.ModifiedBy = RequestID;
                        emR_PatientLetterView.VisitiID = emR_Visit.VisitID;
                        emR_PatientLetterView.LetterTypeID = "f965f3ae-c95e-4540-8abb-a6f4cdb32d26";
                        emR_PatientLetterView.Title = "";
                        emR_PatientLetterView.Body = "";
                        emR_PatientLetterView.Status = "New";
                        emR_PatientLetterView.ApprovedByID = "";

                        DateTime approvedOn = DateTime.Today;
                        // Only the approval timestamp is read from this layout, using the same
                        // fixed en-US pattern as the other imports.
                        DateTime.TryParseExact(excelData[columnIndex_forApprovedOn], "yyyy/MM/dd hh:mm:ss tt", provider, DateTimeStyles.None, out approvedOn);
                        emR_PatientLetterView.ApprovedOn = approvedOn;
                        emR_PatientLetterView.ModifiedOn = DateTime.Now;
                        emR_PatientLetterView.LastAction = System.Guid.NewGuid().ToString();
                        // Resolves the station code to a StationID among active stations. An
                        // unknown or empty code gives the default value rather than an error, so
                        // the row still imports.
                        emR_PatientLetterView.ReferralStationID = db.EMR_Stations.Where(c => c.Active == true && c.StationCode == excelData[columnIndex_forReferCode]).Select(c => c.StationID).FirstOrDefault();
                        emR_PatientLetterView.ApprovalRemark = excelData[columnIndex_forApprovalRemark];
                        // The diagnosis text is copied unchanged from column 7.
                        emR_PatientLetterView.ProvisionalDiagnosis = excelData[columnIndex_forProvisionalDiagnosis];

                        EMR_PatientLetter updatedLetter = db_MA.GetChangeSet().Updates.OfType<EMR_PatientLetter>().FirstOrDefault();
                        if (updatedLetter != null)
                        {
                            Controller_SystemLog.WirteUpdateLog(db.EMR_PatientLetters.GetModifiedMembers(updatedLetter).ToList(), tableModulelLog, RequestID);
                        }
                    }
                    // Commits this row before the next one is read.
                    db.SubmitChanges();
                }

                return retResult;
            }
            catch (Exception ex)
            {
                // The message of whatever failed is returned to the caller instead of being
                // rethrown.
                return "Error : " + ex.Message;
            }
        }


        /// <summary>
        /// Imports the third layout: visit number in column 0, station code in column 5, location
        /// name in column 7, clinical findings in column 8, and timestamps in columns 4 and 9, with
        /// the approval remark in column 10.
        /// </summary>
        public static string ExcelImportHSA9Data(string parExcelRowDatas, string companyid, string RequestID)
        {
            try
            {

                LINQ_MasterDataContext db_MA = new LINQ_MasterDataContext();
                LINQ_INVDataContext db_INV = new LINQ_INVDataContext();
                LINQ_EMRDataContext db = new LINQ_EMRDataContext();
                //========================================
                string retResult = "";
                string[] getData = parExcelRowDatas.Split('^');

                foreach (string eachRow in getData)
                {
                    // This layout needs at least 11 cells per non-empty row, because index 10 is
                    // read.
                    var excelData = eachRow.Split('~');
                    int columnIndex_forVisitNo = 0;
                    int columnIndex_forODVisitApproachType = 1;
                    int columnIndex_forVisitNote = 2;
                    int columnIndex_forModifiedOn = 3;
                    int columnIndex_forApprovedOn = 4;
                    int columnIndex_forReferCode = 5;
                    int columnIndex_forReferStationName = 6;
                    int columnIndex_forLocationName = 7;
                    int columnIndex_forClinicalFindings = 8;
                    int columnIndex_forApprovedDate = 9;
                    int columnIndex_forApprovalRemark = 10;

                    string tableModulelLog = "";
                    if (excelData[columnIndex_forVisitNo] != "")
                    {
                        // Looks up the active visit by exact visit number, as in the other
                        // imports.
                        EMR_Visit emR_Visit = db.EMR_Visits.Where(c => c.Active == true && c.VisitNo == excelData[columnIndex_forVisitNo]).FirstOrDefault();

                        EMR_PatientLetter emR_PatientLetterView = new EMR_PatientLetter()
                        {

                            CreatedBy = RequestID,
                            CreatedOn = DateTime.Now,
                            Active = true,
                            LetterID = System.Guid.NewGuid().ToString(),
                            LetterNo = GenerateLetterNo("70a90acb-375b-4281-95ad-23b1ff05bd4a"),
                            LastAction = System.Guid.NewGuid().ToString()
                        };
                        // Registered for insert first, then filled in.
                        db.EMR_PatientLetters.InsertOnSubmit(emR_PatientLetterView);

                        CultureInfo provider = new CultureInfo("en-US");
                        emR_PatientLetterView.ModifiedBy = RequestID;
                        emR_PatientLetterView.VisitiID = emR_Visit.VisitID;
                        emR_PatientLetterView.LetterTypeID = "70a90acb-375b-4281-95ad-23b1ff05bd4a";
                        emR_PatientLetterView.Title = "";
                        emR_PatientLetterView.Body = "";
                        emR_PatientLetterView.Status = "New";
                        emR_PatientLetterView.ApprovedByID = "";

                        DateTime approvedOn = DateTime.Today;
                        // Both this cell and column 9 are parsed with the same pattern, and both
                        // are assigned to ApprovedOn, so the value from column 9 is the one saved.
                        DateTime.TryParseExact(excelData[columnIndex_forApprovedOn], "yyyy/MM/dd hh:mm:ss tt", provider, DateTimeStyles.None, out approvedOn);
                        emR_PatientLetterView.ApprovedOn = approvedOn;
                        DateTime approvedDate = DateTime.Today;
                        DateTime.TryParseExact(excelData[columnIndex_forApprovedDate], "yyyy/MM/dd hh:mm:ss tt", provider, DateTimeStyles.None, out approvedDate);
                        emR_PatientLetterView.ApprovedOn = approvedDate;
                        emR_PatientLetterView.ModifiedOn = DateTime.Now;
                        emR_PatientLetterView.LastAction = System.Guid.NewGuid().ToString();
                        // An unmatched station code leaves ReferralStationID at its default value.
                        emR_PatientLetterView.ReferralStationID = db.EMR_Stations.Where(c => c.Active == true && c.StationCode == excelData[columnIndex_forReferCode]).Select(c => c.StationID).FirstOrDefault();
                        emR_PatientLetterView.ApprovalRemark = excelData[columnIndex_forApprovalRemark];
                        // Looks up the location by its exact name among active locations in a new
                        // master context opened for each row, and stores the first matching
                        // LocationID. A name that differs only in spacing or case finds nothing.
                        emR_PatientLetterView.Ward_HSA6_ID = new LINQs.LINQ_MasterDataContext().Mst_Locations.Where(c => c.Active == true && c.LocationName == excelData[columnIndex_forLocationName]).Select(c => c.LocationID).FirstOrDefault();
                        // Clinical findings are stored as raw text from column 8.
                        emR_PatientLetterView.ClinicalFindings = excelData[columnIndex_forClinicalFindings];

                        EMR_PatientLetter updatedLetter = db_MA.GetChangeSet().Updates.OfType<EMR_PatientLetter>().FirstOrDefault();
                        if (updatedLetter != null)
                        {
                            Controller_SystemLog.WirteUpdateLog(db.EMR_PatientLetters.GetModifiedMembers(updatedLetter).ToList(), tableModulelLog, RequestID);
                        }
                    }
                    // Each row is committed on its own, so an error later in the batch keeps the
                    // earlier letters.
                    db.SubmitChanges();
                }

                return retResult;
            }
            catch (Exception ex)
            {
                return "Error : " + ex.Message;
            }
        }


        /// <summary>
        /// Imports the fourth layout: visit number in column 0, station columns at 2 and 3,
        /// approval timestamp in column 4, helper details in columns 5 to 9 and approval remark in
        /// column 10.
        /// </summary>
        public static string ExcelImportKHAYA1Data(string parExcelRowDatas, string companyid, string RequestID)
        {
            try
            {

                LINQ_MasterDataContext db_MA = new LINQ_MasterDataContext();
                LINQ_INVDataContext db_INV = new LINQ_INVDataContext();
                LINQ_EMRDataContext db = new LINQ_EMRDataContext();
                //========================================
                string retResult = "";
                string[] getData = parExcelRowDatas.Split('^');
                foreach (string eachRow in getData)
                {
                    // At least 11 cells are required per non-empty row, since columns up to index
                    // 10 are read.
                    var excelData = eachRow.Split('~');
                    int columnIndex_forVisitNo = 0;
                    int columnIndex_forModifiedOn = 1;
                    int columnIndex_forReferStationName = 2;
                    int columnIndex_forReferCode = 3;
                    int columnIndex_forApprovedOn = 4;
                    int columnIndex_forIsNeedHelper = 5;
                    int columnIndex_forHelperName = 6;
                    int columnIndex_forHelperCode = 7;
                    int columnIndex_forFromPatientType = 8;
                    int columnIndex_forFromHelperType = 9;
                    int columnIndex_forApprovalRemark = 10;
                    
                    string tableModulelLog = "";
                    if (excelData[columnIndex_forVisitNo] != "")
                    {
                        // A visit number with no active match gives null, which fails at VisitID
                        // and ends the import.
                        EMR_Visit emR_Visit = db.EMR_Visits.Where(c => c.Active == true && c.VisitNo == excelData[columnIndex_forVisitNo]).FirstOrDefault();
                        EMR_PatientLetter emR_PatientLetterView = new EMR_PatientLetter()
                        {

                            CreatedBy = RequestID,
                            CreatedOn = DateTime.Now,
                            Active = true,
                            LetterID = System.Guid.NewGuid().ToString(),
                            LetterNo = GenerateLetterNo("7d29f1fe-c066-46fc-9293-9a5971e315d4"),
                            LastAction = System.Guid.NewGuid().ToString()
                        };
                        // The new letter is tracked by db from here on.
                        db.EMR_PatientLetters.InsertOnSubmit(emR_PatientLetterView);

                        CultureInfo provider = new CultureInfo("en-US");
                        emR_PatientLetterView.ModifiedBy = RequestID;
                        emR_PatientLetterView.VisitiID = emR_Visit.VisitID;
                        emR_PatientLetterView.LetterTypeID = "7d29f1fe-c066-46fc-9293-9a5971e315d4";
                        emR_PatientLetterView.Title = "";
                        emR_PatientLetterView.Body = "";
                        emR_PatientLetterView.Status = "New";
                        emR_PatientLetterView.ApprovedByID = "";

                        DateTime approvedOn = DateTime.Today;
                        // Parsed with the same en-US pattern used by the other layouts.
                        DateTime.TryParseExact(excelData[columnIndex_forApprovedOn], "yyyy/MM/dd hh:mm:ss tt", provider, DateTimeStyles.None, out approvedOn);
                        emR_PatientLetterView.ApprovedOn = approvedOn;
                        emR_PatientLetterView.ModifiedOn = DateTime.Now;
                        emR_PatientLetterView.LastAction = System.Guid.NewGuid().ToString();
                        // Only the exact text "Yes" sets the flag; "yes", "Y" or an empty cell all
                        // give false.
                        emR_PatientLetterView.IsNeedHelper = excelData[columnIndex_forIsNeedHelper] == "Yes";
                        emR_PatientLetterView.HelperName = excelData[columnIndex_forHelperName];
                        // The helper code cell is stored directly as HelperID without being looked
                        // up.
                        emR_PatientLetterView.HelperID = excelData[columnIndex_forHelperCode];
                        // The patient and helper transport cells are copied as text from columns 8
                        // and 9.
                        emR_PatientLetterView.FromPatientTransport = excelData[columnIndex_forFromPatientType];
                        emR_PatientLetterView.FromHelperTransport = excelData[columnIndex_forFromHelperType];
                        emR_PatientLetterView.ApprovalRemark = excelData[columnIndex_forApprovalRemark];

                        EMR_PatientLetter updatedLetter = db_MA.GetChangeSet().Updates.OfType<EMR_PatientLetter>().FirstOrDefault();
                        if (updatedLetter != null)
                        {
                            Controller_SystemLog.WirteUpdateLog(db.EMR_PatientLetters.GetModifiedMembers(updatedLetter).ToList(), tableModulelLog, RequestID);
                        }
                    }
                    // Commits this row; skipped rows cause an empty submit.
                    db.SubmitChanges();
                }

                return retResult;
            }
            catch (Exception ex)
            {
                // The same error contract applies as for the other imports: a string that starts
                // with "Error : " and carries the exception message.
                return "Error : " + ex.Message;
            }
        }
    }
}
