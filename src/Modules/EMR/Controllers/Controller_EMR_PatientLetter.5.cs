/*
 * Imports spreadsheet rows as new patient letter records, with one method for each letter layout.
 * Each method takes rows joined by '^' and cells joined by '~'. For each row it looks up the
 * active visit named in the first cell, builds a new EMR_PatientLetter with status New and a
 * number from GenerateLetterNo, and fills dates, counts and remarks from fixed column positions.
 * It submits after every row. The three methods differ only in the letter type ID and in which
 * columns feed which fields. Any exception stops the import and comes back as a string starting
 * with "Error : ", while rows already submitted stay saved.
 */
using Newtonsoft.Json;
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using System;
using System.Data.Linq;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.UI;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMR_PatientLetter
    {
        /// <summary>
        /// Imports rows for the layout whose column 5 chooses between a birth case and another
        /// case. It returns an empty string once every row has been submitted. A row with fewer
        /// than 18 cells throws IndexOutOfRangeException, which ends up in the catch.
        /// </summary>
        public static string ExcelImportHSA2Data(string parExcelRowDatas, string companyid, string RequestID)
        {
            try
            {

                // The master, inventory and EMR contexts all live for the whole call. Only the EMR
                // context receives inserts and submits.
                Modules.Master.LINQS.LINQ_MasterDataContext _dbMas = new Modules.Master.LINQS.LINQ_MasterDataContext();
                Modules.EMR.LINQs.LINQ_INVDataContext _INVdb = new LINQ_INVDataContext();

                Modules.EMR.LINQs.LINQ_EMRDataContext _dbEMR = new LINQs.LINQ_EMRDataContext();


                string result = "";
                // An empty input or a trailing '^' gives an empty row. Splitting it on '~' gives a
                // single empty cell, so the visit check below skips it.
                string[] rows = parExcelRowDatas.Split('^');
                foreach (string rowdata in rows)
                {
                    // The anonymous object carries the row's cells together with the visit column
                    // index. The visit query reads that index from here, while the blank check
                    // reads the local copy; both are 0.
                    var v = new { columnIndex_forVisitNo = 0, excelData = rowdata.Split('~') };

                    // Fixed cell positions for this layout, counted from 0. Moving a column in the
                    // sheet means changing the matching index here.
                    int columnIndex_forVisitNo = 0;

                    int columnIndex_forsno = 1;
                    int columnIndex_fortransdate = 2;
                    int columnIndex_forpr = 3;
                    int columnIndex_forvr = 4;
                    int columnIndex_forcode = 5;
                    int columnIndex_forname = 6;
                    int columnIndex_forDeliveredDate = 7;
                    int columnIndex_forDeliveredFromDate = 8;
                    int columnIndex_forDeliveredToDate = 9;
                    int columnIndex_forBackToDate = 10;
                    int columnIndex_forAfterBirthFromDate = 11;
                    int columnIndex_forAfterBirthToDate = 12;
                    int columnIndex_forNoOfBaby = 13;
                    int columnIndex_forOtherActualBirthDate = 14;
                    int columnIndex_forOtherFromDate = 15;
                    int columnIndex_forOtherToDate = 16;
                    int columnIndex_forRemark = 17;
                    string visitID = "";

                    {
                        // Rows with an empty visit number create no letter, but SubmitChanges
                        // still runs for them with nothing pending.
                        if (v.excelData[columnIndex_forVisitNo] != "")
                        {
                            // FirstOrDefault returns null when no active visit has this number.
                            // The VisitID read below then throws, which aborts the whole import
                            // from this row on.
                            var emr_VisitList = _dbEMR.EMR_Visits.Where(c => c.Active == true &&
                        c.VisitNo == v.excelData[v.columnIndex_forVisitNo]).FirstOrDefault();

                            // LetterNo is generated from the same type ID that is stored in
                            // LetterTypeID below, so the two strings must stay identical.
                            Modules.EMR.LINQs.EMR_PatientLetter _EMR_PatientLetter = new Modules.EMR.LINQs.EMR_PatientLetter
                            {
                                CreatedBy = RequestID,
                                CreatedOn = DateTime.Now,
                                Active = true,
                                LetterID = Guid.NewGuid().ToString(),

                                LetterNo = Controller_EMR_PatientLetter.GenerateLetterNo("25e9ed48-1b75-4556-a17e-60d642130f80"),
                                
                                LastAction = Guid.NewGuid().ToString(),
                            };
                           

                            // The entity is queued for insert before its fields are filled. LINQ
                            // to SQL reads the values at SubmitChanges time, so the later
                            // assignments still reach the inserted row.
                            _dbEMR.EMR_PatientLetters.InsertOnSubmit(_EMR_PatientLetter);
                            var culture = new CultureInfo("en-US");

                            _EMR_PatientLetter.ModifiedBy = RequestID;
                            // This is the only link from the letter to the visit; it takes the
                            // VisitID of the visit found above.
                            _EMR_PatientLetter.VisitiID = emr_VisitList.VisitID;
                           
                                // The type ID matches the one passed to GenerateLetterNo above.
                                _EMR_PatientLetter.LetterTypeID = "25e9ed48-1b75-4556-a17e-60d642130f80";
                             _EMR_PatientLetter.Title = "";
                            _EMR_PatientLetter.Body = "";
                            _EMR_PatientLetter.Status = "New";
                            _EMR_PatientLetter.ApprovedByID = "";
                           
                            // Column 5 is compared with a fixed text value. A match fills the
                            // birth-related dates chosen by column 6; any other value falls
                            // through to columns 14 to 16.
                            if(v.excelData[columnIndex_forcode] == "မီးဖွားမှု")
                            {
                                // When column 6 equals this fixed value, columns 7 to 9 fill the
                                // expected birth date and the before-birth range. Otherwise
                                // columns 10 to 13 fill the actual birth date, the after-birth
                                // range and the baby count.
                                if(v.excelData[columnIndex_forname] == "မီးမဖွားမီခွင့်")
                                {
                                    //Expected BirthDate
                                    DateTime dtExpectedBirthDate = DateTime.Today;
                                    // TryParseExact expects day/month/year with two-digit day and
                                    // month. On a mismatch it overwrites the out variable with
                                    // DateTime.MinValue, so the DateTime.Today initializer never
                                    // survives a bad cell.
                                    DateTime.TryParseExact(v.excelData[columnIndex_forDeliveredDate], "dd/MM/yyyy", culture, DateTimeStyles.None, out dtExpectedBirthDate);
                                    _EMR_PatientLetter.ExpectedBirthDate = dtExpectedBirthDate;

                                    //Back To Save - Before BirthFromDate
                                    DateTime dtBeforeBirthFromDate = DateTime.Today;
                                    DateTime.TryParseExact(v.excelData[columnIndex_forDeliveredFromDate], "dd/MM/yyyy", culture, DateTimeStyles.None, out dtBeforeBirthFromDate);
                                    _EMR_PatientLetter.BeforeBirthFromDate = dtBeforeBirthFromDate;


                                    //LeaveToDate - Before BirthToDate
                                    DateTime dtLeaveToDate = DateTime.Today;
                                    DateTime.TryParseExact(v.excelData[columnIndex_forDeliveredToDate], "dd/MM/yyyy", culture, DateTimeStyles.None, out dtLeaveToDate);
                                    _EMR_PatientLetter.BeforeBirthToDate = dtLeaveToDate;

                                }
                                else
                                {
                                    //Back To Save - Acture BirthDate
                                    DateTime dtActureBirthDate = DateTime.Today;
                                    // In this branch the actual birth date comes from column 10,
                                    // not from column 14, which the other case uses.
                                    DateTime.TryParseExact(v.excelData[columnIndex_forBackToDate], "dd/MM/yyyy", culture, DateTimeStyles.None, out dtActureBirthDate);
                                    _EMR_PatientLetter.ActualBirthDate = dtActureBirthDate;

                                    //Back To Save - After  BirthFromDate
                                    DateTime dtAfterBirthFromDate = DateTime.Today;
                                    DateTime.TryParseExact(v.excelData[columnIndex_forAfterBirthFromDate], "dd/MM/yyyy", culture, DateTimeStyles.None, out dtAfterBirthFromDate);
                                    _EMR_PatientLetter.AfterBirthFromDate = dtAfterBirthFromDate;


                                    //Date - After  BirthToDate
                                    DateTime dtAfterBirthToDate = DateTime.Today;
                                    DateTime.TryParseExact(v.excelData[columnIndex_forAfterBirthToDate], "dd/MM/yyyy", culture, DateTimeStyles.None, out dtAfterBirthToDate);
                                    _EMR_PatientLetter.AfterBirthToDate = dtAfterBirthToDate;


                                    // int.Parse throws FormatException on an empty or non-numeric
                                    // cell, which ends the import through the catch.
                                    _EMR_PatientLetter.NoOfBaby = int.Parse(v.excelData[columnIndex_forNoOfBaby]); 

                                }
                                
                            }
                            else
                            {
                                //Back To Save - ActureBirthDate
                                DateTime dte = DateTime.Today;
                                // For any column 5 value other than the birth one, columns 14 to
                                // 16 give the actual birth date and the after-birth range.
                                DateTime.TryParseExact(v.excelData[columnIndex_forOtherActualBirthDate], "dd/MM/yyyy", culture, DateTimeStyles.None, out dte);
                                _EMR_PatientLetter.ActualBirthDate = dte;


                                //Back To Save - After BirthFromDate
                                DateTime dtAfterFromDate = DateTime.Today;
                                DateTime.TryParseExact(v.excelData[columnIndex_forOtherFromDate], "dd/MM/yyyy", culture, DateTimeStyles.None, out dtAfterFromDate);
                                _EMR_PatientLetter.AfterBirthFromDate = dtAfterFromDate;

                                //Date - After BirthToDate
                                DateTime dtAfterToDate = DateTime.Today;
                                DateTime.TryParseExact(v.excelData[columnIndex_forOtherToDate], "dd/MM/yyyy", culture, DateTimeStyles.None, out dtAfterToDate);
                                _EMR_PatientLetter.AfterBirthToDate = dtAfterToDate;
                            }


                            //  Date -  Letter On
                            DateTime dtpr = DateTime.Today;
                            // The format is year/month/day with a 12-hour clock and an AM/PM
                            // marker, read with en-US rules. Both LetterOn and ApprovedOn are
                            // parsed from column 4, so they always hold the same value.
                            DateTime.TryParseExact(v.excelData[columnIndex_forvr], "yyyy/MM/dd hh:mm:ss tt", culture, DateTimeStyles.None, out dtpr);
                            _EMR_PatientLetter.LetterOn = dtpr;
                            //  Date -  Approved On
                            DateTime dtvr = DateTime.Today;
                            DateTime.TryParseExact(v.excelData[columnIndex_forvr], "yyyy/MM/dd hh:mm:ss tt", culture, DateTimeStyles.None, out dtvr);
                            _EMR_PatientLetter.ApprovedOn = dtvr;



                            // ModifiedBy and ModifiedOn are filled on the new record, so they
                            // match the creation details.
                            _EMR_PatientLetter.ModifiedOn = DateTime.Now;
                            // This replaces the GUID assigned in the initializer, so the saved
                            // LastAction is this second value.
                            _EMR_PatientLetter.LastAction = Guid.NewGuid().ToString();

                            // Column 17 is stored as text without any parsing, so an empty cell
                            // saves an empty remark.
                            _EMR_PatientLetter.ApprovalRemark = v.excelData[columnIndex_forRemark];


                            // The raw texts of columns 5 and 6 are kept, so the branch that was
                            // taken can be told from the stored record.
                            _EMR_PatientLetter.HSA2Type = v.excelData[columnIndex_forcode];
                            _EMR_PatientLetter.HSA2BirthType = v.excelData[columnIndex_forname];

                            // WriteSystemLog

                            var getEffectList = _dbMas.GetChangeSet().Updates.OfType<EMR_PatientLetter>().FirstOrDefault();
                            // The check reads pending updates from the master context. When one is
                            // found, its modified members are taken from the EMR letter table and
                            // logged.
                            if (getEffectList != null)
                            {
                                // visitID is still the empty string set at the top of the loop
                                // when it is passed to the log.
                                Controller_SystemLog.WirteUpdateLog(_dbEMR.EMR_PatientLetters.GetModifiedMembers(getEffectList).ToList(), visitID, RequestID);
                            }

                        }
                    }


                    // Each row is submitted on its own. A failure in a later row does not undo
                    // earlier rows, and any letter queued in the failing row is not submitted.
                    _dbEMR.SubmitChanges();

                }

                // result is never assigned, so a successful call always returns the empty string.
                return result;
            }
            catch (Exception ex)
            {
                // Only the message is returned. The caller can tell failure only by the "Error : "
                // prefix, not by the row that failed.
                return "Error : " + ex.Message;

            }
        }

        /// <summary>
        /// Imports rows for the layout with an adopted date, a child age and an adoption leave
        /// range. It needs at least 10 cells per row. Success and failure are reported in the same
        /// way as the first import.
        /// </summary>
        public static string ExcelImportHSA2AData(string parExcelRowDatas, string companyid, string RequestID)
        {
            try
            {

                Modules.Master.LINQS.LINQ_MasterDataContext _dbMas = new Modules.Master.LINQS.LINQ_MasterDataContext();
                Modules.EMR.LINQs.LINQ_INVDataContext _INVdb = new LINQ_INVDataContext();

                Modules.EMR.LINQs.LINQ_EMRDataContext _dbEMR = new LINQs.LINQ_EMRDataContext();


                string result = "";
                // Rows split on '^' and cells on '~', with blank rows skipped by the visit check
                // as in the first import.
                string[] rows = parExcelRowDatas.Split('^');
                foreach (string rowdata in rows)
                {
                    var v = new { columnIndex_forVisitNo = 0, excelData = rowdata.Split('~') };

                    int columnIndex_forVisitNo = 0;

                    int columnIndex_forsno = 1;
                    int columnIndex_fortransdate = 2;
                    int columnIndex_forpr = 3;
                    int columnIndex_forvr = 4;
                    int columnIndex_forcode = 5;
                    int columnIndex_forname = 6;
                    // Columns 7 to 9 hold the child age in days, the adoption start date and the
                    // remark. Column 6 holds the child age in months.
                    int columnIndex_fordid = 7;
                    int columnIndex_forfid = 8;
                    int columnIndex_fortdid = 9;
                    string visitID = "";
                   
                    {
                        // A blank first cell skips letter creation for this row, while the per-row
                        // submit still runs.
                        if (v.excelData[columnIndex_forVisitNo] != "")
                        {
                            // A visit number with no active visit leaves this null, and reading
                            // VisitID then throws into the catch.
                            var emr_VisitList = _dbEMR.EMR_Visits.Where(c => c.Active == true &&
                        c.VisitNo == v.excelData[v.columnIndex_forVisitNo]).FirstOrDefault();

                            Modules.EMR.LINQs.EMR_PatientLetter _EMR_PatientLetter = new Modules.EMR.LINQs.EMR_PatientLetter
                            {
                                CreatedBy = RequestID,
                                CreatedOn = DateTime.Now,
                                Active = true,
                                LetterID = Guid.NewGuid().ToString(),

                                LetterNo = Controller_EMR_PatientLetter.GenerateLetterNo("bbd9eb05-f76c-4a24-85ec-15fdc59eaf3e"),
                               
                                LastAction = Guid.NewGuid().ToString(),
                            };


                            // Queued before filling; the field values are read when SubmitChanges
                            // runs.
                            _dbEMR.EMR_PatientLetters.InsertOnSubmit(_EMR_PatientLetter);
                            var culture = new CultureInfo("en-US");

                            _EMR_PatientLetter.ModifiedBy = RequestID;
                            _EMR_PatientLetter.VisitiID = emr_VisitList.VisitID;

                            // Keeps the letter type equal to the one used for numbering above.
                            _EMR_PatientLetter.LetterTypeID = "bbd9eb05-f76c-4a24-85ec-15fdc59eaf3e";
                            _EMR_PatientLetter.Title = "";
                            _EMR_PatientLetter.Body = "";
                            _EMR_PatientLetter.Status = "New";
                            _EMR_PatientLetter.ApprovedByID = "";

                            //Back To Save - AdoptedDate
                                DateTime dtAdoptedDate = DateTime.Today;
                                // The adopted date is read from column 5, day/month/year. A cell
                                // that fails to parse stores DateTime.MinValue.
                                DateTime.TryParseExact(v.excelData[columnIndex_forcode], "dd/MM/yyyy", culture, DateTimeStyles.None, out dtAdoptedDate);
                                _EMR_PatientLetter.AdoptedDate = dtAdoptedDate;


                            //Back To Save - AdoptedFromDate
                                DateTime dtAdoptedFromDate = DateTime.Today;
                                // Column 8 gives the start of the adoption range. The end of the
                                // range is not read from the sheet.
                                DateTime.TryParseExact(v.excelData[columnIndex_forfid], "dd/MM/yyyy", culture, DateTimeStyles.None, out dtAdoptedFromDate);
                                _EMR_PatientLetter.AdoptedFromDate = dtAdoptedFromDate;

                            //Date - AdoptedToDate
                                _EMR_PatientLetter.AdoptedToDate = dtAdoptedFromDate.AddDays(56);

                            //Child Age
                                _EMR_PatientLetter.ChildAgeMonth = int.Parse(v.excelData[columnIndex_forname]);
                                // Column 7 must be an integer day count, with the same failure
                                // behavior.
                                _EMR_PatientLetter.ChildAgeDay = int.Parse(v.excelData[columnIndex_fordid]);

                                                       


                            //  Date -  Letter On
                            DateTime dtpr = DateTime.Today;
                            // LetterOn and ApprovedOn are both taken from column 4, in the same
                            // 12-hour year-first format as the first import.
                            DateTime.TryParseExact(v.excelData[columnIndex_forvr], "yyyy/MM/dd hh:mm:ss tt", culture, DateTimeStyles.None, out dtpr);
                            _EMR_PatientLetter.LetterOn = dtpr;
                            //  Date -  Approved On
                            DateTime dtvr = DateTime.Today;
                            DateTime.TryParseExact(v.excelData[columnIndex_forvr], "yyyy/MM/dd hh:mm:ss tt", culture, DateTimeStyles.None, out dtvr);
                            _EMR_PatientLetter.ApprovedOn = dtvr;

                            _EMR_PatientLetter.ModifiedOn = DateTime.Now;
                            // The initial GUID in LastAction is replaced here.
                            _EMR_PatientLetter.LastAction = Guid.NewGuid().ToString();

                            // The remark comes from column 9 here, unlike column 17 in the first
                            // layout.
                            _EMR_PatientLetter.ApprovalRemark = v.excelData[columnIndex_fortdid];


                            // WriteSystemLog

                            var getEffectList = _dbMas.GetChangeSet().Updates.OfType<EMR_PatientLetter>().FirstOrDefault();
                            if (getEffectList != null)
                            {
                                Controller_SystemLog.WirteUpdateLog(_dbEMR.EMR_PatientLetters.GetModifiedMembers(getEffectList).ToList(), visitID, RequestID);
                            }

                        }
                    }


                    // Rows before a failing row remain saved because each row is submitted
                    // separately.
                    _dbEMR.SubmitChanges();

                }

                return result;
            }
            catch (Exception ex)
            {
                // Any failure, such as an unknown visit, a short row or a bad number, comes back
                // as this message string.
                return "Error : " + ex.Message;

            }
        }

        /// <summary>
        /// Imports rows for the layout with an adopted date, a date of birth and a paternity leave
        /// range. It needs at least 10 cells per row and reports its result like the other two
        /// imports.
        /// </summary>
        public static string ExcelImportHSA2BData(string parExcelRowDatas, string companyid, string RequestID)
        {
            try
            {

                Modules.Master.LINQS.LINQ_MasterDataContext _dbMas = new Modules.Master.LINQS.LINQ_MasterDataContext();
                Modules.EMR.LINQs.LINQ_INVDataContext _INVdb = new LINQ_INVDataContext();

                Modules.EMR.LINQs.LINQ_EMRDataContext _dbEMR = new LINQs.LINQ_EMRDataContext();


                string result = "";
                // The same '^' row and '~' cell separators are used as in the other imports.
                string[] rows = parExcelRowDatas.Split('^');
                foreach (string rowdata in rows)
                {
                    var v = new { columnIndex_forVisitNo = 0, excelData = rowdata.Split('~') };

                    int columnIndex_forVisitNo = 0;

                    int columnIndex_forsno = 1;
                    int columnIndex_fortransdate = 2;
                    int columnIndex_forpr = 3;
                    int columnIndex_forvr = 4;
                    int columnIndex_forcode = 5;
                    int columnIndex_forname = 6;
                    // Column 6 is a date of birth here, column 8 is the paternity start and column
                    // 9 is the remark. Column 7 is not read.
                    int columnIndex_fordid = 7;
                    int columnIndex_forfid = 8;
                    int columnIndex_fortdid = 9;
                    string visitID = "";

                    {
                        // Rows with no visit number create nothing.
                        if (v.excelData[columnIndex_forVisitNo] != "")
                        {
                            // An unmatched or inactive visit number makes this null and aborts the
                            // import at the VisitID read.
                            var emr_VisitList = _dbEMR.EMR_Visits.Where(c => c.Active == true &&
                        c.VisitNo == v.excelData[v.columnIndex_forVisitNo]).FirstOrDefault();

                            Modules.EMR.LINQs.EMR_PatientLetter _EMR_PatientLetter = new Modules.EMR.LINQs.EMR_PatientLetter
                            {
                                CreatedBy = RequestID,
                                CreatedOn = DateTime.Now,
                                Active = true,
                                LetterID = Guid.NewGuid().ToString(),

                                LetterNo = Controller_EMR_PatientLetter.GenerateLetterNo("d027e5c7-6d0f-428f-8e61-eb2528d3b255"),

                                LastAction = Guid.NewGuid().ToString(),
                            };


                            // Queued for insert now; the values set afterwards are still saved on
                            // submit.
                            _dbEMR.EMR_PatientLetters.InsertOnSubmit(_EMR_PatientLetter);
                            var culture = new CultureInfo("en-US");

                            _EMR_PatientLetter.ModifiedBy = RequestID;
                            _EMR_PatientLetter.VisitiID = emr_VisitList.VisitID;

                            _EMR_PatientLetter.LetterTypeID = "d027e5c7-6d0f-428f-8e61-eb2528d3b255";
                            _EMR_PatientLetter.Title = "";
                            _EMR_PatientLetter.Body = "";
                            _EMR_PatientLetter.Status = "New";
                            _EMR_PatientLetter.ApprovedByID = "";

                            //Back To Save - AdoptedDate
                            DateTime dtAdoptedDate = DateTime.Today;
                            // Column 5 fills the adopted date in this layout as well.
                            DateTime.TryParseExact(v.excelData[columnIndex_forcode], "dd/MM/yyyy", culture, DateTimeStyles.None, out dtAdoptedDate);
                            _EMR_PatientLetter.AdoptedDate = dtAdoptedDate;


                            //Back To Save - Date of Birth
                            DateTime dtActureBirthDate = DateTime.Today;
                            // Column 6 is parsed as the date of birth, so here it must be a date
                            // rather than a number as in the adoption layout.
                            DateTime.TryParseExact(v.excelData[columnIndex_forname], "dd/MM/yyyy", culture, DateTimeStyles.None, out dtActureBirthDate);
                            _EMR_PatientLetter.ActualBirthDate = dtActureBirthDate;

                            //Back To Save - PaternityFromDate
                            DateTime dtPaternityFromDate = DateTime.Today;
                            // Column 8 gives the paternity start date, and the end date is derived
                            // from it below.
                            DateTime.TryParseExact(v.excelData[columnIndex_forfid], "dd/MM/yyyy", culture, DateTimeStyles.None, out dtPaternityFromDate);
                            _EMR_PatientLetter.PaternityFromDate = dtPaternityFromDate;
                            // The end is 15 days after the start, for example a start on the 1st
                            // of a month gives an end on the 16th. A failed start parse gives
                            // MinValue plus 15 days.
                            _EMR_PatientLetter.PaternityToDate = dtPaternityFromDate.AddDays(15);




                            //  Date -  Letter On
                            DateTime dtpr = DateTime.Today;
                            // Both LetterOn and ApprovedOn are parsed from column 4, so they
                            // always match.
                            DateTime.TryParseExact(v.excelData[columnIndex_forvr], "yyyy/MM/dd hh:mm:ss tt", culture, DateTimeStyles.None, out dtpr);
                            _EMR_PatientLetter.LetterOn = dtpr;
                            //  Date -  Approved On
                            DateTime dtvr = DateTime.Today;
                            DateTime.TryParseExact(v.excelData[columnIndex_forvr], "yyyy/MM/dd hh:mm:ss tt", culture, DateTimeStyles.None, out dtvr);
                            _EMR_PatientLetter.ApprovedOn = dtvr;

                            _EMR_PatientLetter.ModifiedOn = DateTime.Now;
                            _EMR_PatientLetter.LastAction = Guid.NewGuid().ToString();

                            // Column 9 is stored unparsed as the remark.
                            _EMR_PatientLetter.ApprovalRemark = v.excelData[columnIndex_fortdid];


                            // WriteSystemLog

                            var getEffectList = _dbMas.GetChangeSet().Updates.OfType<EMR_PatientLetter>().FirstOrDefault();
                            if (getEffectList != null)
                            {
                                Controller_SystemLog.WirteUpdateLog(_dbEMR.EMR_PatientLetters.GetModifiedMembers(getEffectList).ToList(), visitID, RequestID);
                            }

                        }
                    }


                    // Per-row submit, so earlier rows survive a failure in a later one.
                    _dbEMR.SubmitChanges();

                }

                return result;
            }
            catch (Exception ex)
            {
                // The caller receives only the message text, prefixed with "Error : ".
                return "Error : " + ex.Message;

            }
        }
    }

}
