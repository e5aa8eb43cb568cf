/*
 * Serves claim and medical-letter data from the EMR, billing and master databases as response
 * strings, and pushes two kinds of clinic claims to remote HTTP endpoints. Each public static
 * method opens its own LINQ data contexts, reads view rows, copies chosen columns into a response
 * model, serializes that model to JSON and passes it with a status message to
 * Controller_Common.getResponse. The single-letter readers look up a patient letter by its number,
 * then follow its visit to a station location and a station to get the station name. The list
 * readers select letters in status "New" for one social security number, and GetLetterListBySSINo
 * routes to them by letter type name. updatePatientLetter and Save_Khaya1 are the only methods
 * here that call SubmitChanges, and the two Upload methods build a claim document and POST it with
 * RestSharp to URLs read from app settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using BRARETRO.Modules.EMR.LINQs;
using BRARETRO.Modules.Master.LINQS;
using LINQ_MasterDataContext = BRARETRO.Modules.Master.LINQS.LINQ_MasterDataContext;
using static BRARETRO.Models.Model;
using BRARETRO.Controllers;
using System.Globalization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Configuration;
using System.Text.Json;
using RestSharp;

namespace BRARETRO.Modules.EMR.Controllers
{
    /// <summary>
    /// Every method except GetLetterListBySSINo and CalculateAgeYear follows the same envelope:
    /// local strings start empty, a try block builds and serializes a model, and success is
    /// reported through Controller_Common.getMessage with a fixed code. The code is "200" in
    /// Get_ClinicDetail, "201" in the letter readers, list readers, updatePatientLetter and
    /// GetVisitNoList, and "0" in Save_Khaya1, GetInvoiceList, the enrollment methods and the
    /// uploads. Any exception is caught and reported with code "107" and the exception message. The
    /// JSON string is only assigned at the serialization step, so a failure before that point
    /// passes an empty string as the content.
    /// </summary>
    public class Controller_ClaimAPI
    {
        /// <summary>
        /// Gathers one clinic's header fields plus the stock-checked line items of its completed
        /// warehouse invoices within a date window. clinic_code must equal the StationCode of an
        /// active station, and from_date and to_date are read as dd/MM/yyyy. When no active station
        /// has that code, the result is an empty ClinicResult that is still reported as success.
        /// </summary>
        public static String Get_ClinicDetail(String clinic_code, String from_date, String to_date)
        {
            String jsonContent = "";
            String statusMsg = "";
            String responseData = "";

            try
            {
                LINQ_EMRDataContext db = new LINQ_EMRDataContext();
                LINQ_BillingDataContext bill_db = new LINQ_BillingDataContext();

                // FirstOrDefault leaves the_clinic null for an unknown or inactive code. That
                // skips the whole fill block below instead of failing, which is why an unknown
                // clinic still gets code "200".
                EMR_StationView the_clinic = db.EMR_StationViews.Where(c => c.StationCode == clinic_code && c.Active == true).FirstOrDefault();

                List<EMR_StationLocationView> the_location = new List<EMR_StationLocationView>();
                List<EMR_InvoiceView> invoice_datas = new List<EMR_InvoiceView>();
                List<EMR_InvoiceItemView> invoice_item_datas = new List<EMR_InvoiceItemView>();

                // ug collects item rows across all locations and invoices. By contrast,
                // invoice_datas and invoice_item_datas are overwritten on each loop pass and only
                // ever hold the rows for the current location or invoice.
                List<InvoiceItemResult> ug = new List<InvoiceItemResult>();

                ClinicResult cr = new ClinicResult();

                CultureInfo enUs = new CultureInfo("en-US");

                DateTime from_date_search = DateTime.Today;
                DateTime to_date_search = DateTime.Today;
                // TryParseExact writes its out argument even when parsing fails, setting it to
                // DateTime.MinValue, so the Today values assigned just above are always replaced.
                // An unreadable from_date therefore leaves the lower bound wide open. An
                // unreadable to_date makes the upper bound 01/01/0001, so no invoice qualifies.
                // The format is strict: a one-digit day or month is rejected because dd and MM
                // each require two digits.
                DateTime.TryParseExact(from_date, "dd/MM/yyyy", enUs, DateTimeStyles.None, out from_date_search);
                DateTime.TryParseExact(to_date, "dd/MM/yyyy", enUs, DateTimeStyles.None, out to_date_search);

                if (the_clinic != null)
                {
                    cr.ClinicID = the_clinic.StationID;
                    cr.ClinicName = the_clinic.StationName;
                    cr.ClinicCode = the_clinic.StationCode;
                    cr.ClinicType = the_clinic.ClinicTypeName;
                    cr.Address = the_clinic.Address;
                    cr.TownshipName = the_clinic.TownshipName;
                    cr.CountryName = the_clinic.CountryName;
                    cr.Remark = the_clinic.Remark;

                    // Only active locations whose LocationType is "Warehouse" are scanned, so
                    // invoices raised at other location types of the same station never appear.
                    // Each location triggers its own invoice query, and each invoice then triggers
                    // its own item query.
                    the_location = db.EMR_StationLocationViews.Where(c => c.StationID == the_clinic.StationID && c.Active == true && c.LocationType == "Warehouse").ToList();
                    foreach (var item in the_location)
                    {
                        // Both sides are compared on their Date parts, so the window covers whole
                        // days at both ends. For example, a window from the 1st to the 3rd
                        // includes an invoice stamped late in the evening of the 3rd. Only
                        // invoices whose Status is exactly "Completed" are counted.
                        invoice_datas = bill_db.EMR_InvoiceViews.Where(c => c.LocationID == item.LocationID && c.Active == true 
                                                                         && c.InvoiceDate.Value.Date >= from_date_search.Date && c.InvoiceDate.Value.Date <= to_date_search.Date
                                                                         && c.Status == "Completed")
                                                                .ToList();

                        foreach (var invoice_item in invoice_datas)
                        {
                            // An item qualifies when it is active, stock-checked and not flagged
                            // as outer medicine. A null IsOuterMedicine counts as not outer. This
                            // is the opposite split from GetMedicalVisitData, which takes only
                            // items whose IsOuterMedicine is true.
                            invoice_item_datas = bill_db.EMR_InvoiceItemViews.Where(c => c.Active == true
                                                                                      && c.InvoiceID == invoice_item.InvoiceID
                                                                                      && (c.IsOuterMedicine == false || c.IsOuterMedicine == null)
                                                                                      && c.IsStockCheck == true)
                                                                                .ToList();
                            foreach (var result in invoice_item_datas)
                            {
                                // The numeric columns are turned into text with Convert.ToString,
                                // which uses the current culture and yields an empty string for a
                                // null value. The response therefore carries Price, Qty and
                                // TotalCost as strings, not numbers.
                                InvoiceItemResult vd = new InvoiceItemResult();
                                vd.InvoiceItemID = result.InvoiceItemID;
                                vd.ItemNo = result.ItemNo;
                                vd.ItemName = result.ItemName;
                                vd.UomLabel = result.UomLabel;
                                vd.Price = Convert.ToString(result.Price);
                                vd.Qty = Convert.ToString(result.Qty);
                                vd.TotalCost = Convert.ToString(result.TotalCost);
                                vd.Remarks = result.Remarks;
                                ug.Add(vd);
                            }
                        }
                    }
                    // This assignment runs only after all the loops finish. A clinic with no
                    // warehouse locations, or with no qualifying items, therefore gets an empty
                    // list rather than a null InvoiceItemResult.
                    cr.InvoiceItemResult = ug;
                }

                jsonContent = new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(cr);
                // "200" is this method's success code; the letter readers further down report
                // success with "201".
                statusMsg = Controller_Common.getMessage("200", "Success");
                responseData = Controller_Common.getResponse(jsonContent, statusMsg);
                return responseData;
            }
            catch (Exception ex)
            {
                statusMsg = Controller_Common.getMessage("107", ex.Message);
                responseData = Controller_Common.getResponse(jsonContent, statusMsg);
                return responseData;
            }
        }

        //Get HSA1 Data by letterNo
        public static String GetHSA1Data(String letter_no)
        {
            // Returns one HSA1 letter, built from the letter row, its visit and the visit's
            // station. letter_no is matched exactly against active letters. When several active
            // rows share the number, the one with the smallest Title is used.
            String jsonContent = "";
            String statusMsg = "";
            String responseData = "";
            try
            {
                LINQ_EMRDataContext db = new LINQ_EMRDataContext();

                HSA1ResponseData HSA1ResponseObj = new HSA1ResponseData();

                // When no active letter has this number, letterData is null. Reading its fields
                // then throws, so an unknown number ends in the catch with code "107" and the
                // runtime's exception message.
                EMR_PatientLetterView letterData = db.EMR_PatientLetterViews.Where(c => c.Active == true && c.LetterNo == letter_no).OrderBy(c => c.Title).FirstOrDefault();
                EMR_VisitView visit_record = db.EMR_VisitViews.Where(c => c.Active == true && c.VisitID == letterData.VisitiID).FirstOrDefault();

                //Station Name, ကျန်းမာရေးဌာနအမည်
                if (visit_record != null)
                {
                    // The station name comes from a two-step chain: the visit's LocationID picks a
                    // station location, and that location's StationID picks the station.
                    // StationName is set to "" only when the location exists but the station does
                    // not. If the visit or the location is missing, StationName keeps whatever
                    // default HSA1ResponseData gives it.
                    EMR_StationLocationView station_location_record = db.EMR_StationLocationViews.Where(c => c.Active == true && c.LocationID == visit_record.LocationID).FirstOrDefault();
                    if (station_location_record != null)
                    {
                        EMR_StationView station_record = db.EMR_StationViews.Where(c => c.Active == true && c.StationID == station_location_record.StationID).FirstOrDefault();
                        if (station_record != null)
                            HSA1ResponseObj.StationName = station_record.StationName;
                        else
                            HSA1ResponseObj.StationName = "";
                    }
                }

                //Letter Information
                HSA1ResponseObj.LetterID = letterData.LetterID;
                HSA1ResponseObj.LetterNo = letterData.LetterNo;
                HSA1ResponseObj.LetterTypeID = letterData.LetterTypeID;
                HSA1ResponseObj.LetterTypeName = letterData.LetterTypeName;
                // Convert.ToDateTime turns a null date into DateTime.MinValue, so a letter that
                // was never approved reports ApprovedOn as "01/01/0001". In a custom format, "/"
                // is the current culture's date separator, so the slashes appear literally only
                // where that culture uses "/".
                DateTime approvedOn = Convert.ToDateTime(letterData.ApprovedOn);
                HSA1ResponseObj.ApprovedOn = approvedOn.ToString("dd/MM/yyyy");
                HSA1ResponseObj.ApprovalRemark = letterData.ApprovalRemark;
                HSA1ResponseObj.HSA1Type = letterData.HSA1Type;

                // Maps the stored ChkHSA1 keys "first", "second", "third" and "firstNlast" to
                // fixed display strings. Any other value, including null, matches no case and
                // leaves ChkHSA1 unset in the response.
                switch (letterData.ChkHSA1)
                {
                    case "first":
                        HSA1ResponseObj.ChkHSA1 = "ပထမ";
                        break;
                    case "second":
                        HSA1ResponseObj.ChkHSA1 = "ကြားဖြတ်";
                        break;
                    case "third":
                        HSA1ResponseObj.ChkHSA1 = "နောက်ဆုံး";
                        break;
                    case "firstNlast":
                        HSA1ResponseObj.ChkHSA1 = "ပထမနှင့်နောက်ဆုံး";
                        break;
                }

                //Clinic and Doctor Information
                HSA1ResponseObj.SpecialityCodeNo = letterData.SpecialityCodeNo;
                HSA1ResponseObj.SpecialityTitleMM = letterData.SpecialityTitleMM;
                HSA1ResponseObj.DoctorName = letterData.DoctorName;

                //Patient Information
                HSA1ResponseObj.PatientNo = letterData.PatientNo;
                HSA1ResponseObj.PerSSINo = letterData.PerSSINo;
                HSA1ResponseObj.PatientName = letterData.PatientName;
                HSA1ResponseObj.FatherName = letterData.FatherName;
                // NationalID is read from the visit rather than from the letter. If the letter's
                // visit is missing or inactive, visit_record is null, this read throws, and the
                // request fails with "107".
                HSA1ResponseObj.PatientNRC = visit_record.NationalID;
                HSA1ResponseObj.PatientGender = letterData.Gender;

                //Leave or Treament Information
                DateTime fromDate = Convert.ToDateTime(letterData.FromDate);
                HSA1ResponseObj.FromDate = fromDate.ToString("dd/MM/yyyy");
                DateTime toDate = Convert.ToDateTime(letterData.ToDate);
                HSA1ResponseObj.ToDate = toDate.ToString("dd/MM/yyyy");
                double duration = (toDate - fromDate).TotalDays + 1;
                HSA1ResponseObj.Duration = letterData.DurationDate;
                //Accident Information
                DateTime accidentDate = Convert.ToDateTime(letterData.AccidentDate);
                HSA1ResponseObj.AccidentDate = accidentDate.ToString("dd/MM/yyyy");
                HSA1ResponseObj.ProvisionalDiagnosis = letterData.ProvisionalDiagnosis;
                //Revisit Information
                HSA1ResponseObj.NeedRevisit = letterData.CheckRevisit.ToString();
                DateTime revitDate = Convert.ToDateTime(letterData.RevisitDate);
                HSA1ResponseObj.RevisitDate = revitDate.ToString("dd/MM/yyyy");

                jsonContent = new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(HSA1ResponseObj);
                statusMsg = Controller_Common.getMessage("201", "Success");
                responseData = Controller_Common.getResponse(jsonContent, statusMsg);
                return responseData;
            }
            catch (Exception ex)
            {
                statusMsg = Controller_Common.getMessage("107", ex.Message);
                responseData = Controller_Common.getResponse(jsonContent, statusMsg);
                return responseData;
            }
        }
        /// <summary>
        /// Finds the letter that came before letter_no in the same accident episode and returns it
        /// in the same shape as GetHSA1Data. When no earlier letter matches, the response carries
        /// code "107" with the message "Not Found".
        /// </summary>
        public static String GetLastTempHSA1Data(String letter_no)
        {
            String jsonContent = "";
            String statusMsg = "";
            String responseData = "";
            try
            {
                LINQ_EMRDataContext db = new LINQ_EMRDataContext();
                HSA1ResponseData HSA1ResponseObj = new HSA1ResponseData();

                EMR_PatientLetterView letterData = db.EMR_PatientLetterViews.Where(c => c.Active == true && c.LetterNo == letter_no).OrderBy(c => c.Title).FirstOrDefault();
                // An earlier letter must be active; share the given letter's patient, letter type,
                // speciality code and accident date; have an HSA1Type different from the fixed
                // literal in the filter; and start strictly earlier. The
                // letterData.AccidentDate.HasValue term makes the whole query empty when the given
                // letter has no accident date. Sorting by FromDate descending picks the nearest
                // earlier letter: with matching letters starting on the 1st, 10th and 20th of a
                // month, asking about the 20th returns the 10th.
                EMR_PatientLetterView lastLeaveRecord = db.EMR_PatientLetterViews.Where(l => l.Active == true && l.PatientID == letterData.PatientID
                                                                                            && l.LetterTypeID == letterData.LetterTypeID 
                                                                                            && l.SpecialityCodeNo == letterData.SpecialityCodeNo
                                                                                            && letterData.AccidentDate.HasValue
                                                                                            && l.HSA1Type != "မကျန်းမာမှု"
                                                                                            && l.AccidentDate == letterData.AccidentDate
                                                                                            && l.FromDate < letterData.FromDate)
                                                                                    .OrderByDescending(l => l.FromDate)
                                                                                    .FirstOrDefault();

                if (lastLeaveRecord != null)
                {
                    // The earlier letter's own visit is used here, so the station name and NRC can
                    // differ from those of the visit behind letter_no.
                    EMR_VisitView visit_record = db.EMR_VisitViews
                                                   .Where(c => c.Active == true && c.VisitID == lastLeaveRecord.VisitiID)
                                                   .FirstOrDefault();

                    // When that visit is missing or inactive, every field block below is skipped.
                    // An empty HSA1ResponseData is still serialized and reported with code "201".
                    if (visit_record != null)
                    {
                        EMR_StationLocationView station_location_record = db.EMR_StationLocationViews.Where(c => c.Active == true && c.LocationID == visit_record.LocationID).FirstOrDefault();
                        if (station_location_record != null)
                        {
                            EMR_StationView station_record = db.EMR_StationViews.Where(c => c.Active == true && c.StationID == station_location_record.StationID).FirstOrDefault();
                            if (station_record != null)
                                HSA1ResponseObj.StationName = station_record.StationName;
                            else
                                HSA1ResponseObj.StationName = "";
                        }

                        //Letter Information
                        HSA1ResponseObj.LetterID = lastLeaveRecord.LetterID;
                        HSA1ResponseObj.LetterNo = lastLeaveRecord.LetterNo;
                        HSA1ResponseObj.LetterTypeID = lastLeaveRecord.LetterTypeID;
                        HSA1ResponseObj.LetterTypeName = lastLeaveRecord.LetterTypeName;
                        DateTime approvedOn = Convert.ToDateTime(lastLeaveRecord.ApprovedOn);
                        HSA1ResponseObj.ApprovedOn = approvedOn.ToString("dd/MM/yyyy");
                        HSA1ResponseObj.ApprovalRemark = lastLeaveRecord.ApprovalRemark;
                        HSA1ResponseObj.HSA1Type = lastLeaveRecord.HSA1Type;

                        // This is the same key-to-label mapping as in GetHSA1Data; keys it does
                        // not list leave ChkHSA1 unset.
                        switch (lastLeaveRecord.ChkHSA1)
                        {
                            case "first":
                                HSA1ResponseObj.ChkHSA1 = "ပထမ";
                                break;
                            case "second":
                                HSA1ResponseObj.ChkHSA1 = "ကြားဖြတ်";
                                break;
                            case "third":
                                HSA1ResponseObj.ChkHSA1 = "နောက်ဆုံး";
                                break;
                            case "firstNlast":
                                HSA1ResponseObj.ChkHSA1 = "ပထမနှင့်နောက်ဆုံး";
                                break;
                        }

                        //Clinic and Doctor Information
                        HSA1ResponseObj.SpecialityCodeNo = lastLeaveRecord.SpecialityCodeNo;
                        HSA1ResponseObj.SpecialityTitleMM = lastLeaveRecord.SpecialityTitleMM;
                        HSA1ResponseObj.DoctorName = lastLeaveRecord.DoctorName;

                        //Patient Information
                        HSA1ResponseObj.PatientNo = lastLeaveRecord.PatientNo;
                        HSA1ResponseObj.PerSSINo = lastLeaveRecord.PerSSINo;
                        HSA1ResponseObj.PatientName = lastLeaveRecord.PatientName;
                        HSA1ResponseObj.FatherName = lastLeaveRecord.FatherName;
                        HSA1ResponseObj.PatientNRC = visit_record.NationalID;
                        HSA1ResponseObj.PatientGender = lastLeaveRecord.Gender;

                        //Leave or Treament Information
                        DateTime fromDate = Convert.ToDateTime(lastLeaveRecord.FromDate);
                        HSA1ResponseObj.FromDate = fromDate.ToString("dd/MM/yyyy");
                        DateTime toDate = Convert.ToDateTime(lastLeaveRecord.ToDate);
                        HSA1ResponseObj.ToDate = toDate.ToString("dd/MM/yyyy");
                        double duration = (toDate - fromDate).TotalDays + 1;
                        HSA1ResponseObj.Duration = lastLeaveRecord.DurationDate;
                        //Accident Information
                        DateTime accidentDate = Convert.ToDateTime(lastLeaveRecord.AccidentDate);
                        HSA1ResponseObj.AccidentDate = accidentDate.ToString("dd/MM/yyyy");
                        HSA1ResponseObj.ProvisionalDiagnosis = lastLeaveRecord.ProvisionalDiagnosis;
                        //Revisit Information
                        HSA1ResponseObj.NeedRevisit = lastLeaveRecord.CheckRevisit.ToString();
                        DateTime revitDate = Convert.ToDateTime(lastLeaveRecord.RevisitDate);
                        HSA1ResponseObj.RevisitDate = revitDate.ToString("dd/MM/yyyy");
                    }
                }
                else
                {
                    // Throwing here sends the no-earlier-letter case through the shared catch, so
                    // callers see code "107" with the message "Not Found" rather than an empty
                    // object.
                    throw new Exception("Not Found");
                }

                jsonContent = new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(HSA1ResponseObj);
                statusMsg = Controller_Common.getMessage("201", "Success");
                responseData = Controller_Common.getResponse(jsonContent, statusMsg);
                return responseData;
            }
            catch (Exception ex)
            {
                statusMsg = Controller_Common.getMessage("107", ex.Message);
                responseData = Controller_Common.getResponse(jsonContent, statusMsg);
                return responseData;
            }
        }

        //Get Medical claim voucher info
        public static String GetMedicalVisitData(string VisitNo)
        {
            // Builds a medical claim voucher for one visit number from the billing database. The
            // header comes from the earliest completed invoice of that visit, and the lines are
            // that invoice's outer-medicine items.
            String jsonContent = "";
            String statusMsg = "";
            String responseData = "";
            // medCharges accumulates the line costs in the loop and becomes the voucher's
            // totalAmount. Because it starts at zero, a voucher with no qualifying lines totals 0.
            decimal medCharges = 0;
            try
            {
                LINQ_BillingDataContext db = new LINQ_BillingDataContext();
                MedicalVoucherHeader cr = new MedicalVoucherHeader();
                // Ordering by InvoiceDate ascending and taking the first row means a visit with
                // several completed invoices is represented only by its oldest one. When there is
                // none, the method throws "Not Found", which becomes code "107".
                EMR_InvoiceView invoiceRecord = db.EMR_InvoiceViews
                                                    .Where(c => c.Active == true && c.VisitNo == VisitNo && c.Status == "Completed")
                                                    .OrderBy(c => c.InvoiceDate)
                                                    .FirstOrDefault();

                if (invoiceRecord == null)
                    throw new Exception("Not Found");
                cr.id = invoiceRecord.InvoiceID;
                // The claim request id, the approved total, and each line's approvePrice and
                // approveCost are sent as empty strings or zero. This method fills only the
                // requested amounts.
                cr.medicalClaimRequestId = "";
                cr.invoiceNo = invoiceRecord.InvoiceNo;
                cr.invoiceStatus = invoiceRecord.Status;
                cr.active = invoiceRecord.Active.ToString();
                cr.approveTotalAmount = 0.0m;
                DateTime Date = Convert.ToDateTime(invoiceRecord.InvoiceDate);
                cr.invoiceDate = Date.ToString("dd/MM/yyyy");
                List<MedicalVoucherDetail> medicalVoucherDetails = new List<MedicalVoucherDetail>();
                // Only items with IsOuterMedicine true are taken; a null flag is excluded here.
                // This is the reverse of the filter in Get_ClinicDetail.
                var getInvoiceItems = db.EMR_InvoiceItemViews.Where(c => c.Active == true && c.InvoiceID == invoiceRecord.InvoiceID && c.IsOuterMedicine == true).ToList();
                foreach (var item in getInvoiceItems)
                {
                    MedicalVoucherDetail mv = new MedicalVoucherDetail();
                    mv.id = item.InvoiceItemID;
                    mv.medicalVoucherHeaderId = item.InvoiceID;
                    mv.drugName = item.ItemName;
                    mv.price = item.Price.ToString();
                    mv.quantity = item.Qty.ToString();
                    mv.cost = item.TotalCost.ToString();
                    mv.active = item.Active.ToString();
                    mv.approvePrice = "";
                    mv.approveCost = "";
                    // The total is rebuilt by parsing the cost text just produced. ToString and
                    // Decimal.Parse both use the current culture, so they agree. For example, line
                    // costs of 1500 and 2500.50 give a totalAmount of 4000.50. A null TotalCost
                    // becomes an empty string, which Decimal.Parse rejects with a FormatException,
                    // failing the whole request with "107".
                    medCharges = medCharges + Decimal.Parse(mv.cost);
                    medicalVoucherDetails.Add(mv);
                }
                cr.totalAmount = medCharges;
                cr.items = medicalVoucherDetails;

                jsonContent = new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(cr);
                statusMsg = Controller_Common.getMessage("201", "Success");
                responseData = Controller_Common.getResponse(jsonContent, statusMsg);
                return responseData;
            }
            catch (Exception ex)
            {
                statusMsg = Controller_Common.getMessage("107", ex.Message);
                responseData = Controller_Common.getResponse(jsonContent, statusMsg);
                return responseData;
            }
        }

        //Get HSA3 Data
        public static String GetHSA3Data(string letter_no)
        {
            // Returns one HSA3 record by letter number from the HSA3 view. The employee's birth
            // date is rebuilt from three stored parts, and an age text is computed from it.
            String jsonContent = "";
            String statusMsg = "";
            String responseData = "";

            try
            {
                LINQ_EMRDataContext db = new LINQ_EMRDataContext();
                HSA3ResponseData HSA3ResponseObj = new HSA3ResponseData();
                // Unlike the patient-letter readers, this query has no ordering, so with duplicate
                // letter numbers the row returned is whichever FirstOrDefault yields. If no row is
                // found, the next line throws and the request fails with "107".
                EMR_HSA3View HSA3ResponseView = db.EMR_HSA3Views.Where(c => c.Active == true && c.LetterNo == letter_no)
                                                .FirstOrDefault();

                HSA3ResponseObj.LetterID = HSA3ResponseView.LetterID;
                HSA3ResponseObj.referenceNo = HSA3ResponseView.LetterNo;
                HSA3ResponseObj.employeeName = HSA3ResponseView.PatientName;
                HSA3ResponseObj.employeeSSN = HSA3ResponseView.PerSSINo;
                HSA3ResponseObj.gender = HSA3ResponseView.Gender;
                // The birth date is assembled as year-month-day text without padding, so a
                // one-digit month and day stay one-digit, as in yyyy-5-3. The same text is
                // returned to the caller and reparsed by Convert.ToDateTime for the age, under the
                // current culture. Text it cannot read, such as a value with an empty middle part,
                // throws and fails the request.
                HSA3ResponseObj.dateOfBirth = HSA3ResponseView.DOB_YYYY + "-" + HSA3ResponseView.DOB_MM + "-" + HSA3ResponseView.DOB_DD;
                // The age text comes from CalculateAgeYear and keeps that method's padding, for
                // example " 30 Year(s)  ".
                HSA3ResponseObj.age = CalculateAgeYear(Convert.ToDateTime(HSA3ResponseObj.dateOfBirth));
                // DateofAccident and StatementOn are read with .Value, so a null in either throws
                // InvalidOperationException and fails the request. Both are formatted as
                // yyyy-MM-dd, unlike the dd/MM/yyyy used by the other letter readers.
                HSA3ResponseObj.dateOfAccident = HSA3ResponseView.DateofAccident.Value.ToString("yyyy-MM-dd");
                HSA3ResponseObj.claimantStatement = HSA3ResponseView.ClaimantStatement;
                HSA3ResponseObj.dateOfclaimant = HSA3ResponseView.StatementOn.Value.ToString("yyyy-MM-dd");
                HSA3ResponseObj.natureOfInjury = HSA3ResponseView.NatureofInjury;
                HSA3ResponseObj.BriefClinicalFinding = HSA3ResponseView.BriefClinicalFinding;

                jsonContent = new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(HSA3ResponseObj);
                statusMsg = Controller_Common.getMessage("201", "Success");
                responseData = Controller_Common.getResponse(jsonContent, statusMsg);
                return responseData;
            }
            catch (Exception ex)
            {
                statusMsg = Controller_Common.getMessage("107", ex.Message);
                responseData = Controller_Common.getResponse(jsonContent, statusMsg);
                return responseData;
            }
        }

        //Get HSA2 Data
        public static String GetHSA2Data(String letter_no)
        {
            // Returns one HSA2 maternity letter: the common letter, doctor and patient blocks,
            // plus the expected birth date, the leave before birth, the actual birth and the leave
            // after birth. The data context is created before the try block, so only failures
            // after that point become "107" responses.
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            String jsonContent = "";
            String statusMsg = "";
            String responseData = "";
            try
            {
                HSA2ResponseData HSA2ResponseObj = new HSA2ResponseData();
                EMR_PatientLetterView letterData = db.EMR_PatientLetterViews.Where(c => c.Active == true && c.LetterNo == letter_no).OrderBy(c => c.Title).FirstOrDefault();
                EMR_VisitView visit_record = db.EMR_VisitViews.Where(c => c.Active == true && c.VisitID == letterData.VisitiID).FirstOrDefault();

                //Station Name, ကျန်းမာရေးဌာနအမည်
                if (visit_record != null)
                {
                    EMR_StationLocationView station_location_record = db.EMR_StationLocationViews.Where(c => c.Active == true && c.LocationID == visit_record.LocationID).FirstOrDefault();
                    if (station_location_record != null)
                    {
                        EMR_StationView station_record = db.EMR_StationViews.Where(c => c.Active == true && c.StationID == station_location_record.StationID).FirstOrDefault();
                        if (station_record != null)
                            HSA2ResponseObj.StationName = station_record.StationName;
                        else
                            HSA2ResponseObj.StationName = "";
                    }
                }

                //Letter Information
                HSA2ResponseObj.LetterID = letterData.LetterID;
                HSA2ResponseObj.LetterNo = letterData.LetterNo;
                HSA2ResponseObj.LetterTypeID = letterData.LetterTypeID;
                HSA2ResponseObj.LetterTypeName = letterData.LetterTypeName;
                DateTime approvedOn = Convert.ToDateTime(letterData.ApprovedOn);
                HSA2ResponseObj.ApprovedOn = approvedOn.ToString("dd/MM/yyyy");
                HSA2ResponseObj.ApprovalRemark = letterData.ApprovalRemark;

                //Clinic and Doctor Information
                HSA2ResponseObj.SpecialityCodeNo = letterData.SpecialityCodeNo;
                HSA2ResponseObj.SpecialityTitleMM = letterData.SpecialityTitleMM;
                HSA2ResponseObj.DoctorName = letterData.DoctorName;

                //Patient Information
                HSA2ResponseObj.PatientNo = letterData.PatientNo;
                HSA2ResponseObj.PerSSINo = letterData.PerSSINo;
                HSA2ResponseObj.PatientName = letterData.PatientName;
                HSA2ResponseObj.FatherName = letterData.FatherName;
                HSA2ResponseObj.PatientNRC = visit_record.NationalID;
                HSA2ResponseObj.PatientGender = letterData.Gender;

                //Maternal Information
                DateTime expBirthDate = Convert.ToDateTime(letterData.ExpectedBirthDate);
                HSA2ResponseObj.ExpectedBirthDate = expBirthDate.ToString("dd/MM/yyyy");
                DateTime beforeFromDate = Convert.ToDateTime(letterData.BeforeBirthFromDate);
                HSA2ResponseObj.BeforeBirthFromDate = beforeFromDate.ToString("dd/MM/yyyy");
                DateTime beforeToDate = Convert.ToDateTime(letterData.BeforeBirthToDate);
                HSA2ResponseObj.BeforeBirthToDate = beforeToDate.ToString("dd/MM/yyyy");
                // Leave lengths count both end days: a leave from the 1st to the 10th gives a
                // 9-day difference plus 1, which is "10". If both dates are missing they both
                // become 01/01/0001, and the duration reads "1". Dates with different times of day
                // give fractional results such as "10.5", because TotalDays keeps the fraction.
                double beforeduration_day = (beforeToDate - beforeFromDate).TotalDays + 1;
                HSA2ResponseObj.BeforeBDuration_Day = Convert.ToString(beforeduration_day);

                //Birth Information
                HSA2ResponseObj.NoOfBaby = letterData.NoOfBaby.ToString();
                DateTime actualbirthDate = Convert.ToDateTime(letterData.ActualBirthDate);
                HSA2ResponseObj.ActualBirthDate = actualbirthDate.ToString("dd/MM/yyyy");

                //rest Information
                DateTime afterfrmDate = Convert.ToDateTime(letterData.AfterBirthFromDate);
                HSA2ResponseObj.AfterBirthFromDate = afterfrmDate.ToString("dd/MM/yyyy");
                DateTime aftertoDate = Convert.ToDateTime(letterData.AfterBirthToDate);
                HSA2ResponseObj.AfterBirthToDate = aftertoDate.ToString("dd/MM/yyyy");
                double afterduration_day = (aftertoDate - afterfrmDate).TotalDays + 1;
                HSA2ResponseObj.AfterBDuration_Day = Convert.ToString(afterduration_day);

                //Birth and HSA2 Types
                HSA2ResponseObj.HSA2Type = letterData.HSA2Type;
                HSA2ResponseObj.HSA2BirthType = letterData.HSA2BirthType;

                jsonContent = new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(HSA2ResponseObj);
                statusMsg = Controller_Common.getMessage("201", "Success");
                responseData = Controller_Common.getResponse(jsonContent, statusMsg);
                return responseData;
            }
            catch (Exception ex)
            {
                statusMsg = Controller_Common.getMessage("107", ex.Message);
                responseData = Controller_Common.getResponse(jsonContent, statusMsg);
                return responseData;
            }
        }

        //Get HAS2 Miscarriage Data
        public static String GetHSA2MiscarriageData(String letter_no)
        {
            // Returns the miscarriage variant of HSA2 in the same HSA2ResponseData shape. It fills
            // the common blocks, the actual birth date and the after-birth leave period, and
            // leaves the expected-birth and before-birth fields unset.
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            String jsonContent = "";
            String statusMsg = "";
            String responseData = "";
            try
            {
                HSA2ResponseData HSA2ResponseObj = new HSA2ResponseData();
                EMR_PatientLetterView letterData = db.EMR_PatientLetterViews.Where(c => c.Active == true && c.LetterNo == letter_no).OrderBy(c => c.Title).FirstOrDefault();
                EMR_VisitView visit_record = db.EMR_VisitViews.Where(c => c.Active == true && c.VisitID == letterData.VisitiID).FirstOrDefault();

                //Station Name, ကျန်းမာရေးဌာနအမည်
                if (visit_record != null)
                {
                    EMR_StationLocationView station_location_record = db.EMR_StationLocationViews.Where(c => c.Active == true && c.LocationID == visit_record.LocationID).FirstOrDefault();
                    if (station_location_record != null)
                    {
                        EMR_StationView station_record = db.EMR_StationViews.Where(c => c.Active == true && c.StationID == station_location_record.StationID).FirstOrDefault();
                        if (station_record != null)
                            HSA2ResponseObj.StationName = station_record.StationName;
                        else
                            HSA2ResponseObj.StationName = "";
                    }
                }

                //Letter Information
                HSA2ResponseObj.LetterID = letterData.LetterID;
                HSA2ResponseObj.LetterNo = letterData.LetterNo;
                HSA2ResponseObj.LetterTypeID = letterData.LetterTypeID;
                HSA2ResponseObj.LetterTypeName = letterData.LetterTypeName;
                DateTime approvedOn = Convert.ToDateTime(letterData.ApprovedOn);
                HSA2ResponseObj.ApprovedOn = approvedOn.ToString("dd/MM/yyyy");
                HSA2ResponseObj.ApprovalRemark = letterData.ApprovalRemark;

                //Clinic and Doctor Information
                HSA2ResponseObj.SpecialityCodeNo = letterData.SpecialityCodeNo;
                HSA2ResponseObj.SpecialityTitleMM = letterData.SpecialityTitleMM;
                HSA2ResponseObj.DoctorName = letterData.DoctorName;

                //Patient Information
                HSA2ResponseObj.PatientNo = letterData.PatientNo;
                HSA2ResponseObj.PerSSINo = letterData.PerSSINo;
                HSA2ResponseObj.PatientName = letterData.PatientName;
                HSA2ResponseObj.FatherName = letterData.FatherName;
                HSA2ResponseObj.PatientNRC = visit_record.NationalID;
                HSA2ResponseObj.PatientGender = letterData.Gender;

                //Actual Birth Information
                DateTime actualbirthDate = Convert.ToDateTime(letterData.ActualBirthDate);
                HSA2ResponseObj.ActualBirthDate = actualbirthDate.ToString("dd/MM/yyyy");

                //Maternal Information 
                DateTime beforeFromDate = Convert.ToDateTime(letterData.AfterBirthFromDate);
                // The locals named beforeFromDate and beforeToDate hold the letter's
                // AfterBirthFromDate and AfterBirthToDate. The day count below follows the same
                // inclusive rule as in GetHSA2Data and is stored in AfterBDuration_Day.
                HSA2ResponseObj.AfterBirthFromDate = beforeFromDate.ToString("dd/MM/yyyy");
                DateTime beforeToDate = Convert.ToDateTime(letterData.AfterBirthToDate);
                HSA2ResponseObj.AfterBirthToDate = beforeToDate.ToString("dd/MM/yyyy");
                double beforeduration_day = (beforeToDate - beforeFromDate).TotalDays + 1;
                HSA2ResponseObj.AfterBDuration_Day = Convert.ToString(beforeduration_day);


                jsonContent = new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(HSA2ResponseObj);
                statusMsg = Controller_Common.getMessage("201", "Success");
                responseData = Controller_Common.getResponse(jsonContent, statusMsg);
                return responseData;
            }
            catch (Exception ex)
            {
                statusMsg = Controller_Common.getMessage("107", ex.Message);
                responseData = Controller_Common.getResponse(jsonContent, statusMsg);
                return responseData;
            }
        }

        //Get HAS2A Data
        public static String GetHSA2AData(String letter_no)
        {
            // Returns an HSA2(A) adoption letter. It includes the common blocks and the letter's
            // raw ChkHSA1 value, without the label mapping that the HSA1 readers apply. It also
            // includes the adoption date, the adoption leave window with an inclusive day count,
            // and the child's age and derived birth date.
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            String jsonContent = "";
            String statusMsg = "";
            String responseData = "";
            try
            {
                HSA2AResponseData HSA2ResponseObj = new HSA2AResponseData();
                EMR_PatientLetterView letterData = db.EMR_PatientLetterViews.Where(c => c.Active == true && c.LetterNo == letter_no).OrderBy(c => c.Title).FirstOrDefault();
                dynamic childRecord = new JArray();
                dynamic patientChildObj = new JObject();
                EMR_VisitView visit_record = db.EMR_VisitViews.Where(c => c.Active == true && c.VisitID == letterData.VisitiID).FirstOrDefault();

                //Station Name, ကျန်းမာရေးဌာနအမည်
                if (visit_record != null)
                {
                    EMR_StationLocationView station_location_record = db.EMR_StationLocationViews.Where(c => c.Active == true && c.LocationID == visit_record.LocationID).FirstOrDefault();
                    if (station_location_record != null)
                    {
                        EMR_StationView station_record = db.EMR_StationViews.Where(c => c.Active == true && c.StationID == station_location_record.StationID).FirstOrDefault();
                        if (station_record != null)
                            HSA2ResponseObj.StationName = station_record.StationName;
                        else
                            HSA2ResponseObj.StationName = "";
                    }
                }

                //Letter Information
                HSA2ResponseObj.LetterID = letterData.LetterID;
                HSA2ResponseObj.LetterNo = letterData.LetterNo;
                HSA2ResponseObj.LetterTypeID = letterData.LetterTypeID;
                HSA2ResponseObj.LetterTypeName = letterData.LetterTypeName;
                DateTime approvedOn = Convert.ToDateTime(letterData.ApprovedOn);
                HSA2ResponseObj.ApprovedOn = approvedOn.ToString("dd/MM/yyyy");
                HSA2ResponseObj.ApprovalRemark = letterData.ApprovalRemark;
                HSA2ResponseObj.ChkHSA1 = letterData.ChkHSA1;

                //Clinic and Doctor Information
                HSA2ResponseObj.SpecialityCodeNo = letterData.SpecialityCodeNo;
                HSA2ResponseObj.SpecialityTitleMM = letterData.SpecialityTitleMM;
                HSA2ResponseObj.DoctorName = letterData.DoctorName;

                //Patient Information
                HSA2ResponseObj.PatientNo = letterData.PatientNo;
                HSA2ResponseObj.PerSSINo = letterData.PerSSINo;
                HSA2ResponseObj.PatientName = letterData.PatientName;
                HSA2ResponseObj.FatherName = letterData.FatherName;
                HSA2ResponseObj.PatientNRC = visit_record.NationalID;
                HSA2ResponseObj.PatientGender = letterData.Gender;

                //Leave Information
                DateTime adoptedDate = Convert.ToDateTime(letterData.AdoptedDate);
                HSA2ResponseObj.AdoptedDate = adoptedDate.ToString("dd/MM/yyyy");
                DateTime afterfrmDate = Convert.ToDateTime(letterData.AdoptedFromDate);
                HSA2ResponseObj.AdoptedFromDate = afterfrmDate.ToString("dd/MM/yyyy");
                DateTime aftertoDate = Convert.ToDateTime(letterData.AdoptedToDate);
                HSA2ResponseObj.AdoptedToDate = aftertoDate.ToString("dd/MM/yyyy");
                double afterduration_day = (aftertoDate - afterfrmDate).TotalDays + 1;
                HSA2ResponseObj.AdoptDuration_Day = Convert.ToString(afterduration_day);

                // ChildAgeMonth and ChildAgeDay are read with .Value, so a letter missing either
                // one throws InvalidOperationException and the request fails with "107".
                int childAgeMM = letterData.ChildAgeMonth.Value;
                HSA2ResponseObj.Child_Age_Month = childAgeMM.ToString();
                int childAgeDD = letterData.ChildAgeDay.Value;
                HSA2ResponseObj.Child_Age_Day = childAgeDD.ToString();

                // The child's birth date is worked back from the adoption date, months first and
                // then days. For example, an adoption on 31 May with an age of 3 months and 10
                // days first moves to 28 February, or 29 in a leap year, because AddMonths clamps
                // to the last day of the month. It then moves back 10 days, to 18 or 19 February.
                // Subtracting the days first can land on a different date, so the order matters.
                DateTime dBofChild = adoptedDate.AddMonths(-childAgeMM).AddDays(-childAgeDD);
                HSA2ResponseObj.DoBofChild = dBofChild.ToString("dd/MM/yyyy");
                jsonContent = new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(HSA2ResponseObj);
                statusMsg = Controller_Common.getMessage("201", "Success");
                responseData = Controller_Common.getResponse(jsonContent, statusMsg);
                return responseData;
            }
            catch (Exception ex)
            {
                statusMsg = Controller_Common.getMessage("107", ex.Message);
                responseData = Controller_Common.getResponse(jsonContent, statusMsg);
                return responseData;
            }
        }

        //Get HAS2B Data
        public static String GetHSA2BData(String letter_no)
        {
            // Returns an HSA2(B) paternity letter. It includes the common blocks, the wife's
            // expected and actual birth dates and number of babies, and the paternity leave
            // window.
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            String jsonContent = "";
            String statusMsg = "";
            String responseData = "";
            try
            {
                HSA2BResponseData HSA2ResponseObj = new HSA2BResponseData();
                EMR_PatientLetterView letterData = db.EMR_PatientLetterViews.Where(c => c.Active == true && c.LetterNo == letter_no).OrderBy(c => c.Title).FirstOrDefault();
                dynamic childRecord = new JArray();
                dynamic patientChildObj = new JObject();
                EMR_VisitView visit_record = db.EMR_VisitViews.Where(c => c.Active == true && c.VisitID == letterData.VisitiID).FirstOrDefault();

                //Station Name, ကျန်းမာရေးဌာနအမည်
                if (visit_record != null)
                {
                    EMR_StationLocationView station_location_record = db.EMR_StationLocationViews.Where(c => c.Active == true && c.LocationID == visit_record.LocationID).FirstOrDefault();
                    if (station_location_record != null)
                    {
                        EMR_StationView station_record = db.EMR_StationViews.Where(c => c.Active == true && c.StationID == station_location_record.StationID).FirstOrDefault();
                        if (station_record != null)
                            HSA2ResponseObj.StationName = station_record.StationName;
                        else
                            HSA2ResponseObj.StationName = "";
                    }
                }

                //Letter Information
                HSA2ResponseObj.LetterID = letterData.LetterID;
                HSA2ResponseObj.LetterNo = letterData.LetterNo;
                HSA2ResponseObj.LetterTypeID = letterData.LetterTypeID;
                HSA2ResponseObj.LetterTypeName = letterData.LetterTypeName;
                DateTime approvedOn = Convert.ToDateTime(letterData.ApprovedOn);
                HSA2ResponseObj.ApprovedOn = approvedOn.ToString("dd/MM/yyyy");
                HSA2ResponseObj.ApprovalRemark = letterData.ApprovalRemark;
                HSA2ResponseObj.ChkHSA1 = letterData.ChkHSA1;

                //Clinic and Doctor Information
                HSA2ResponseObj.SpecialityCodeNo = letterData.SpecialityCodeNo;
                HSA2ResponseObj.SpecialityTitleMM = letterData.SpecialityTitleMM;
                HSA2ResponseObj.DoctorName = letterData.DoctorName;

                //Patient Information
                HSA2ResponseObj.PatientNo = letterData.PatientNo;
                HSA2ResponseObj.PerSSINo = letterData.PerSSINo;
                HSA2ResponseObj.PatientName = letterData.PatientName;
                HSA2ResponseObj.FatherName = letterData.FatherName;
                HSA2ResponseObj.PatientNRC = visit_record.NationalID;
                HSA2ResponseObj.PatientGender = letterData.Gender;

                //Wife Information
                DateTime expBirthDate = Convert.ToDateTime(letterData.WifeExpBirthDate);
                HSA2ResponseObj.WifeExpBirthDate = expBirthDate.ToString("dd/MM/yyyy");
                DateTime beforeFromDate = Convert.ToDateTime(letterData.WifeBirthDate);
                HSA2ResponseObj.WifeBirthDate = beforeFromDate.ToString("dd/MM/yyyy");
                HSA2ResponseObj.WifeNoOfBaby = letterData.WifeNoOfBaby.ToString();

                //Leave Information
                DateTime afterfrmDate = Convert.ToDateTime(letterData.PaternityFromDate);
                HSA2ResponseObj.PaternityFromDate = afterfrmDate.ToString("dd/MM/yyyy");
                DateTime aftertoDate = Convert.ToDateTime(letterData.PaternityToDate);
                HSA2ResponseObj.PaternityToDate = aftertoDate.ToString("dd/MM/yyyy");
                // As with the other leave windows, both end days are counted, so a leave from the
                // 3rd to the 16th gives "14".
                double afterduration_day = (aftertoDate - afterfrmDate).TotalDays + 1;
                HSA2ResponseObj.PaternityDuration_Day = Convert.ToString(afterduration_day);

                childRecord.Add(patientChildObj);

                jsonContent = new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(HSA2ResponseObj);
                statusMsg = Controller_Common.getMessage("201", "Success");
                responseData = Controller_Common.getResponse(jsonContent, statusMsg);
                return responseData;
            }
            catch (Exception ex)
            {
                statusMsg = Controller_Common.getMessage("107", ex.Message);
                responseData = Controller_Common.getResponse(jsonContent, statusMsg);
                return responseData;
            }
        }

        //Get HAS4 Data
        public static String GetHSA4Data(String letter_no)
        {
            // Returns an HSA4 death letter: the common blocks, plus the patient's birth date and
            // ID type from the visit, and the date, clock time and cause of death. Both the death
            // date and the death time come from the letter's single LetterOn timestamp.
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            String jsonContent = "";
            String statusMsg = "";
            String responseData = "";
            try
            {
                HSA4ResponseData HSA4ResponseObj = new HSA4ResponseData();
                EMR_PatientLetterView letterData = db.EMR_PatientLetterViews.Where(c => c.Active == true && c.LetterNo == letter_no).OrderBy(c => c.Title).FirstOrDefault();
                dynamic childRecord = new JArray();
                dynamic patientChildObj = new JObject();
                EMR_VisitView visit_record = db.EMR_VisitViews.Where(c => c.Active == true && c.VisitID == letterData.VisitiID).FirstOrDefault();

                //Station Name, ကျန်းမာရေးဌာနအမည်
                if (visit_record != null)
                {
                    EMR_StationLocationView station_location_record = db.EMR_StationLocationViews.Where(c => c.Active == true && c.LocationID == visit_record.LocationID).FirstOrDefault();
                    if (station_location_record != null)
                    {
                        EMR_StationView station_record = db.EMR_StationViews.Where(c => c.Active == true && c.StationID == station_location_record.StationID).FirstOrDefault();
                        if (station_record != null)
                            HSA4ResponseObj.StationName = station_record.StationName;
                        else
                            HSA4ResponseObj.StationName = "";
                    }
                }

                //Letter Information
                HSA4ResponseObj.LetterID = letterData.LetterID;
                HSA4ResponseObj.LetterNo = letterData.LetterNo;
                HSA4ResponseObj.LetterTypeID = letterData.LetterTypeID;
                HSA4ResponseObj.LetterTypeName = letterData.LetterTypeName;
                DateTime approvedOn = Convert.ToDateTime(letterData.ApprovedOn);
                HSA4ResponseObj.ApprovedOn = approvedOn.ToString("dd/MM/yyyy");
                HSA4ResponseObj.ApprovalRemark = letterData.ApprovalRemark;
                HSA4ResponseObj.ChkHSA1 = letterData.ChkHSA1;

                //Clinic and Doctor Information
                HSA4ResponseObj.SpecialityCodeNo = letterData.SpecialityCodeNo;
                HSA4ResponseObj.SpecialityTitleMM = letterData.SpecialityTitleMM;
                HSA4ResponseObj.DoctorName = letterData.DoctorName;

                //Patient Information
                HSA4ResponseObj.PatientNo = letterData.PatientNo;
                HSA4ResponseObj.PerSSINo = letterData.PerSSINo;
                HSA4ResponseObj.PatientName = letterData.PatientName;
                HSA4ResponseObj.FatherName = letterData.FatherName;
                HSA4ResponseObj.PatientNRC = visit_record.NationalID;
                HSA4ResponseObj.PatientGender = letterData.Gender;

                //Postmortem Info
                DateTime dob = Convert.ToDateTime(visit_record.DateOfBirth);
                // The birth date is read from visit_record, so a letter whose visit was not found
                // fails on this line with "107", before any death fields are set.
                HSA4ResponseObj.DateOfBirth = dob.ToString("dd/MM/yyyy");
                HSA4ResponseObj.IDType = visit_record.IDType;
                DateTime letterOn = Convert.ToDateTime(letterData.LetterOn);
                HSA4ResponseObj.DateofDeath = letterOn.ToString("dd/MM/yyyy");
                // TimeSpan.ToString gives text such as "14:05:30", because TimeOfDay is always
                // under 24 hours and so never gets a day prefix. Splitting on ':' yields the hours
                // and minutes, giving "14 : 05" with the seconds dropped. A null LetterOn becomes
                // midnight, which reads "00 : 00".
                string time = letterOn.TimeOfDay.ToString();
                string hour = time.Split(':')[0];
                string minutes = time.Split(':')[1];
                HSA4ResponseObj.TimeofDeath = hour + " : " + minutes;
                HSA4ResponseObj.CauseofDeath = letterData.CauseOfDeath;

                jsonContent = new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(HSA4ResponseObj);
                statusMsg = Controller_Common.getMessage("201", "Success");
                responseData = Controller_Common.getResponse(jsonContent, statusMsg);
                return responseData;
            }
            catch (Exception ex)
            {
                statusMsg = Controller_Common.getMessage("107", ex.Message);
                responseData = Controller_Common.getResponse(jsonContent, statusMsg);
                return responseData;
            }
        }

        //Get KhaYa 1 data
        public static String GetKhaYa1Data(string letter_no)
        {
            // Returns a KhaYa1 transfer letter. It fills a "from" side from the visit's station
            // and that station's township in the master database. It fills a "to" side from a
            // referral letter on the same visit and that letter's referral station township. It
            // also splits the patient's identity document by type, copies the address from the
            // visit, and takes the employer from the patient detail row.
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            // Townships are read from the master database, so a second context is opened; the two
            // contexts are queried separately and never joined.
            LINQ_MasterDataContext db_master = new LINQ_MasterDataContext();
            String jsonContent = "";
            String statusMsg = "";
            String responseData = "";
            try
            {
                KhaYa1ResponseData KhaYa1ResponseObj = new KhaYa1ResponseData();
                EMR_PatientLetterView letterData = db.EMR_PatientLetterViews.Where(c => c.Active == true && c.LetterNo == letter_no).OrderBy(c => c.Title).FirstOrDefault();
                dynamic childRecord = new JArray();
                dynamic patientChildObj = new JObject();
                EMR_VisitView visit_record = db.EMR_VisitViews.Where(c => c.Active == true && c.VisitID == letterData.VisitiID).FirstOrDefault();

                //From Information
                if (visit_record != null)
                {
                    //Road, Township, City (From)
                    EMR_StationLocationView station_location_record = db.EMR_StationLocationViews.Where(c => c.Active == true && c.LocationID == visit_record.LocationID).FirstOrDefault();
                    if (station_location_record != null)
                    {
                        EMR_StationView station_record = db.EMR_StationViews.Where(c => c.Active == true && c.StationID == station_location_record.StationID).FirstOrDefault();
                        if (station_record != null)
                            KhaYa1ResponseObj.StationName = station_record.StationName;
                        else
                            KhaYa1ResponseObj.StationName = "";

                        // The from-township fields are set to "" only when the station was reached
                        // but no active township matches. When the station location itself is
                        // missing, they stay at the model's defaults.
                        Mst_TownshipView from_Township = db_master.Mst_TownshipViews.Where(c => c.Active == true && c.TownshipID == station_record.TownshipID).FirstOrDefault();
                        if (from_Township != null)
                        {
                            KhaYa1ResponseObj.FromTownshipCode = from_Township.TownshipCode;
                            KhaYa1ResponseObj.FromTownshipName = from_Township.TownshipName;
                            KhaYa1ResponseObj.FromCity = from_Township.City;
                        }
                        else
                        {
                            KhaYa1ResponseObj.FromTownshipCode = "";
                            KhaYa1ResponseObj.FromTownshipName = "";
                            KhaYa1ResponseObj.FromCity = "";
                        }
                    }

                    //ခက မှပထမဦးစွာရရှိထားသော ဆရခ-၆ဆရခ-၉ filter
                    EMR_PatientLetterView hsa6orhsa9Data = db.EMR_PatientLetterViews.Where(c => c.Active == true && c.VisitiID == visit_record.VisitID && (c.LetterTypeName == "ဆ-၆" || c.LetterTypeName == "ဆ-၉")).FirstOrDefault();
                    // The destination comes from the first active letter on the same visit whose
                    // type name is either of the two names that GetLetterListBySSINo routes to
                    // GetHSA6DataList and GetHSA9DataList. There is no ordering, so when both
                    // types exist either one may be picked. When neither exists, the referral
                    // type, hospital, findings and every "to" field stay unset.
                    if (hsa6orhsa9Data != null)
                    {
                        //To Hospital, Reason, Diagnosis
                        KhaYa1ResponseObj.ReferralType = hsa6orhsa9Data.LetterTypeName;
                        KhaYa1ResponseObj.ReferHospital = hsa6orhsa9Data.ReferralStationName;
                        KhaYa1ResponseObj.ClinicalFindings = hsa6orhsa9Data.ClinicalFindings;
                        KhaYa1ResponseObj.ProvisionalDiagnosis = hsa6orhsa9Data.ProvisionalDiagnosis;

                        // The destination township follows the referral letter's ReferralStationID
                        // through the station view into the master township view, the same two
                        // steps used for the "from" side.
                        EMR_StationView referral_staion_record = db.EMR_StationViews.Where(c => c.Active == true && c.StationID == hsa6orhsa9Data.ReferralStationID).FirstOrDefault();
                        //Road, Township, City (To)
                        if (referral_staion_record != null)
                        {
                            Mst_TownshipView referral_Township = db_master.Mst_TownshipViews.Where(c => c.Active == true && c.TownshipID == referral_staion_record.TownshipID).FirstOrDefault();

                            KhaYa1ResponseObj.toTownshipCode = referral_Township.TownshipCode;
                            KhaYa1ResponseObj.toTownshipName = referral_Township.TownshipName;
                            KhaYa1ResponseObj.ToCity = referral_Township.City;
                        }
                        else
                        {
                            KhaYa1ResponseObj.toTownshipCode = "";
                            KhaYa1ResponseObj.toTownshipName = "";
                            KhaYa1ResponseObj.ToCity = "";
                        }
                    }
                }

                // The patient detail row, found by PatientID, supplies the nationality in the
                // passport branch and all three employer fields below. If no active row exists,
                // those reads throw and the request fails with "107".
                EMR_PatientDetailView person_record = db.EMR_PatientDetailViews.Where(c => c.Active == true && c.PatientID == letterData.PatientID).FirstOrDefault();

                //Letter Information
                KhaYa1ResponseObj.LetterID = letterData.LetterID;
                KhaYa1ResponseObj.LetterNo = letterData.LetterNo;
                KhaYa1ResponseObj.LetterTypeID = letterData.LetterTypeID;
                KhaYa1ResponseObj.LetterTypeName = letterData.LetterTypeName;
                DateTime approvedOn = Convert.ToDateTime(letterData.ApprovedOn);
                KhaYa1ResponseObj.ApprovedOn = approvedOn.ToString("dd/MM/yyyy");
                KhaYa1ResponseObj.ApprovalRemark = letterData.ApprovalRemark;

                //Clinic and Doctor Information
                KhaYa1ResponseObj.SpecialityCodeNo = letterData.SpecialityCodeNo;
                KhaYa1ResponseObj.SpecialityTitleMM = letterData.SpecialityTitleMM;
                KhaYa1ResponseObj.DoctorName = letterData.DoctorName;

                //Patient Information
                KhaYa1ResponseObj.PatientNo = letterData.PatientNo;
                KhaYa1ResponseObj.PerSSINo = letterData.PerSSINo;
                KhaYa1ResponseObj.PatientName = letterData.PatientName;
                KhaYa1ResponseObj.FatherName = letterData.FatherName;

                //NRC Info
                KhaYa1ResponseObj.typeOfIdentityCard = visit_record.IDType;
                // typeOfIdentityCard decides how NationalID is parsed: "nrc" is split into four
                // parts, "frc" into two, and any other value is treated as a passport number with
                // the nationality name attached. The comparisons are case-sensitive, so "NRC"
                // falls into the passport branch.
                if (KhaYa1ResponseObj.typeOfIdentityCard == "nrc")
                {
                    string NRC = visit_record.NationalID;
                    // An NRC is expected in the form state/township(citizenship)number. For
                    // example, "12/ABC(N)123456" splits on '/' into "12" and "ABC(N)123456". With
                    // '(' at index 3 and ')' at index 5, the substrings are township "ABC",
                    // citizenship "N" and number "123456". A value without a '/' or without the
                    // parentheses throws, and the request fails with "107".
                    string[] array = NRC.Split('/');
                    string nrcStateCode = array[0];
                    string secondString = array[1];

                    int indexOfOpen = secondString.IndexOf('(');
                    int indexOfClose = secondString.IndexOf(')');

                    // Extract the Nrc Township substring
                    string nrcTspCode = secondString.Substring(0, indexOfOpen);

                    // Extract the Nrc Citizen substring
                    string nrcCitizen = secondString.Substring(indexOfOpen + 1, indexOfClose - indexOfOpen - 1);

                    // Extract the Nrc Number substring
                    string nrcNumber = secondString.Substring(indexOfClose + 1);

                    KhaYa1ResponseObj.nrcStateCode = nrcStateCode;
                    KhaYa1ResponseObj.nrcTspCode = nrcTspCode;
                    KhaYa1ResponseObj.citizenShip = nrcCitizen;
                    KhaYa1ResponseObj.nrcNumber = nrcNumber;
                }
                else if (KhaYa1ResponseObj.typeOfIdentityCard == "frc")
                {
                    string FRC = visit_record.NationalID;
                    // An FRC is split on '-': the part before the first dash becomes otherNrc and
                    // the next part becomes nrcNumber. Any further dash-separated parts are
                    // dropped, and a value with no dash throws.
                    string[] array = FRC.Split('-');
                    string otherNrc = array[0];
                    string nrcNumber = array[1];

                    KhaYa1ResponseObj.otherNrc = otherNrc;
                    KhaYa1ResponseObj.nrcNumber = nrcNumber;
                }
                else
                {
                    KhaYa1ResponseObj.nationality = person_record.NationalityName;
                    KhaYa1ResponseObj.passportNo = visit_record.NationalID;
                }

                //Patient Address
                KhaYa1ResponseObj.PatientAddress = visit_record.AddressNo;
                // The address fields are copied one to one from the visit's columns, so they
                // reflect the address recorded on that visit, not any later change to the patient.
                KhaYa1ResponseObj.AddHouseNo = visit_record.Building;
                KhaYa1ResponseObj.AddStreet = visit_record.Road;
                KhaYa1ResponseObj.AddTownship = visit_record.Area;
                KhaYa1ResponseObj.AddState = visit_record.State;

                //Employee Information
                KhaYa1ResponseObj.EmployerSSN = person_record.EmployerCodeNo;
                KhaYa1ResponseObj.EmployerName = person_record.Establishment;
                KhaYa1ResponseObj.EmployerAddress = person_record.EstablishmentAddress;

                // IsNeedHelper is sent as its ToString text; the helper name and ID are copied as
                // stored.
                KhaYa1ResponseObj.IsNeedHelper = letterData.IsNeedHelper.ToString();
                KhaYa1ResponseObj.HelperName = letterData.HelperName;
                KhaYa1ResponseObj.HelperID = letterData.HelperID;

                jsonContent = new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(KhaYa1ResponseObj);
                statusMsg = Controller_Common.getMessage("201", "Success");
                responseData = Controller_Common.getResponse(jsonContent, statusMsg);
                return responseData;
            }
            catch (Exception ex)
            {
                statusMsg = Controller_Common.getMessage("107", ex.Message);
                responseData = Controller_Common.getResponse(jsonContent, statusMsg);
                return responseData;
            }
        }

        //Get HSA6 Data
        public static String GetHSA6Data(String letter_no)
        {
            // Returns an HSA6 referral letter. It includes the common letter, doctor and patient
            // blocks, with ApprovedOn reported as ReferalDate, and the referral station and
            // findings from the letter itself. The "to" expense, transport and end date come from
            // a companion letter on the same visit.
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            String jsonContent = "";
            String statusMsg = "";
            String responseData = "";
            try
            {
                Hsa6ResponseData hsa6ResponseObj = new Hsa6ResponseData();
                EMR_PatientLetterView letterData = db.EMR_PatientLetterViews.Where(c => c.Active == true && c.LetterNo == letter_no).OrderBy(c => c.Title).FirstOrDefault();
                dynamic childRecord = new JArray();
                dynamic patientChildObj = new JObject();
                EMR_VisitView visit_record = db.EMR_VisitViews.Where(c => c.Active == true && c.VisitID == letterData.VisitiID).FirstOrDefault();

                //Station Name, ကျန်းမာရေးဌာနအမည်
                if (visit_record != null)
                {
                    EMR_StationLocationView station_location_record = db.EMR_StationLocationViews.Where(c => c.Active == true && c.LocationID == visit_record.LocationID).FirstOrDefault();
                    if (station_location_record != null)
                    {
                        EMR_StationView station_record = db.EMR_StationViews.Where(c => c.Active == true && c.StationID == station_location_record.StationID).FirstOrDefault();
                        if (station_record != null)
                            hsa6ResponseObj.StationName = station_record.StationName;
                        else
                            hsa6ResponseObj.StationName = "";
                    }
                }

                //Letter Information
                hsa6ResponseObj.LetterID = letterData.LetterID;
                hsa6ResponseObj.LetterNo = letterData.LetterNo;
                hsa6ResponseObj.LetterTypeID = letterData.LetterTypeID;
                hsa6ResponseObj.LetterTypeName = letterData.LetterTypeName;
                DateTime approvedOn = Convert.ToDateTime(letterData.ApprovedOn);
                hsa6ResponseObj.ReferalDate = approvedOn.ToString("dd/MM/yyyy");
                hsa6ResponseObj.ApprovalRemark = letterData.ApprovalRemark;

                //Clinic and Doctor Information
                hsa6ResponseObj.SpecialityCodeNo = letterData.SpecialityCodeNo;
                hsa6ResponseObj.SpecialityTitleMM = letterData.SpecialityTitleMM;
                hsa6ResponseObj.DoctorName = letterData.DoctorName;

                //Patient Information
                hsa6ResponseObj.PatientNo = letterData.PatientNo;
                hsa6ResponseObj.PerSSINo = letterData.PerSSINo;
                hsa6ResponseObj.PatientName = letterData.PatientName;
                hsa6ResponseObj.FatherName = letterData.FatherName;
                hsa6ResponseObj.PatientNRC = visit_record.NationalID;
                hsa6ResponseObj.PatientAddress = visit_record.AddressNo;

                //to page information
                EMR_PatientLetterView letterDatapage2 = db.EMR_PatientLetterViews.Where(c => c.LetterTypeID == "7d29f1fe-c066-46fc-9293-9a5971e315d4" && c.VisitiID == visit_record.VisitID && c.Active == true).FirstOrDefault();
                // The companion is the first active letter on the same visit whose LetterTypeID
                // equals the fixed ID literal in the query above. GetHSA9Data, GetHSA6DataList and
                // GetHSA9DataList use the same literal. Save_Khaya1 is the method here that writes
                // these four fields. Without a companion, all four are returned as empty strings.
                if (letterDatapage2 != null)
                {
                    hsa6ResponseObj.ToExpenseType = letterDatapage2.ToExpenseType;
                    hsa6ResponseObj.ToPatientExpense = letterDatapage2.ToPatientExpense.ToString();
                    hsa6ResponseObj.ToPatientTransport = letterDatapage2.ToPatientTransport;

                    // EndDate is formatted only when it has a value and is otherwise "". This
                    // differs from the Convert.ToDateTime pattern used elsewhere, which turns a
                    // missing date into 01/01/0001.
                    if (letterDatapage2.EndDate.HasValue)
                    {
                        hsa6ResponseObj.EndDate = letterDatapage2.EndDate.Value.ToString("dd/MM/yyyy");
                    }
                    else
                    {
                        hsa6ResponseObj.EndDate = "";
                    }
                }
                else
                {
                    hsa6ResponseObj.ToExpenseType = "";
                    hsa6ResponseObj.ToPatientExpense = "";
                    hsa6ResponseObj.ToPatientTransport = "";
                    hsa6ResponseObj.EndDate = "";
                }

                hsa6ResponseObj.ReferralStationID = letterData.ReferralStationID.ToString();
                hsa6ResponseObj.ReferralStationName = letterData.ReferralStationName;
                hsa6ResponseObj.ProvisionalDiagnosis = letterData.ProvisionalDiagnosis;
                hsa6ResponseObj.ClinicalFindings = letterData.ClinicalFindings;

                jsonContent = new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(hsa6ResponseObj);
                statusMsg = Controller_Common.getMessage("201", "Success");
                responseData = Controller_Common.getResponse(jsonContent, statusMsg);
                return responseData;
            }
            catch (Exception ex)
            {
                statusMsg = Controller_Common.getMessage("107", ex.Message);
                responseData = Controller_Common.getResponse(jsonContent, statusMsg);
                return responseData;
            }
        }

        //Get HSA9 Data
        public static String GetHSA9Data(string letter_no)
        {
            // Returns an HSA9 letter using the same lookups as GetHSA6Data. It adds the referral
            // ward ID and name, taken from Ward_HSA6_ID and LocationName, and does not fill
            // ProvisionalDiagnosis.
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            String jsonContent = "";
            String statusMsg = "";
            String responseData = "";
            try
            {
                Hsa9ResponseData hsa6ResponseObj = new Hsa9ResponseData();
                EMR_PatientLetterView letterData = db.EMR_PatientLetterViews.Where(c => c.Active == true && c.LetterNo == letter_no).OrderBy(c => c.Title).FirstOrDefault();
                dynamic childRecord = new JArray();
                dynamic patientChildObj = new JObject();
                EMR_VisitView visit_record = db.EMR_VisitViews.Where(c => c.Active == true && c.VisitID == letterData.VisitiID).FirstOrDefault();

                //Station Name, ကျန်းမာရေးဌာနအမည်
                if (visit_record != null)
                {
                    EMR_StationLocationView station_location_record = db.EMR_StationLocationViews.Where(c => c.Active == true && c.LocationID == visit_record.LocationID).FirstOrDefault();
                    if (station_location_record != null)
                    {
                        EMR_StationView station_record = db.EMR_StationViews.Where(c => c.Active == true && c.StationID == station_location_record.StationID).FirstOrDefault();
                        if (station_record != null)
                            hsa6ResponseObj.StationName = station_record.StationName;
                        else
                            hsa6ResponseObj.StationName = "";
                    }
                }

                //Letter Information
                hsa6ResponseObj.LetterID = letterData.LetterID;
                hsa6ResponseObj.LetterNo = letterData.LetterNo;
                hsa6ResponseObj.LetterTypeID = letterData.LetterTypeID;
                hsa6ResponseObj.LetterTypeName = letterData.LetterTypeName;
                DateTime approvedOn = Convert.ToDateTime(letterData.ApprovedOn);
                hsa6ResponseObj.ReferalDate = approvedOn.ToString("dd/MM/yyyy");
                hsa6ResponseObj.ApprovalRemark = letterData.ApprovalRemark;

                //Clinic and Doctor Information
                hsa6ResponseObj.SpecialityCodeNo = letterData.SpecialityCodeNo;
                hsa6ResponseObj.SpecialityTitleMM = letterData.SpecialityTitleMM;
                hsa6ResponseObj.DoctorName = letterData.DoctorName;

                //Patient Information
                hsa6ResponseObj.PatientNo = letterData.PatientNo;
                hsa6ResponseObj.PerSSINo = letterData.PerSSINo;
                hsa6ResponseObj.PatientName = letterData.PatientName;
                hsa6ResponseObj.FatherName = letterData.FatherName;
                hsa6ResponseObj.PatientNRC = visit_record.NationalID;
                hsa6ResponseObj.PatientAddress = visit_record.AddressNo;

                // ReferralStationID and Ward_HSA6_ID are sent as their ToString text, so the
                // caller receives IDs as strings.
                hsa6ResponseObj.ReferralStationID = letterData.ReferralStationID.ToString();
                hsa6ResponseObj.ReferralStationName = letterData.ReferralStationName;
                hsa6ResponseObj.ReferralWardID = letterData.Ward_HSA6_ID.ToString();
                hsa6ResponseObj.ReferralWardName = letterData.LocationName;
                hsa6ResponseObj.ClinicalFindings = letterData.ClinicalFindings;

                //to page information
                EMR_PatientLetterView letterDatapage2 = db.EMR_PatientLetterViews.Where(c => c.LetterTypeID == "7d29f1fe-c066-46fc-9293-9a5971e315d4" && c.VisitiID == visit_record.VisitID && c.Active == true).FirstOrDefault();
                if (letterDatapage2 != null)
                {
                    hsa6ResponseObj.ToExpenseType = letterDatapage2.ToExpenseType;
                    hsa6ResponseObj.ToPatientExpense = letterDatapage2.ToPatientExpense.ToString();
                    hsa6ResponseObj.ToPatientTransport = letterDatapage2.ToPatientTransport;

                    if (letterDatapage2.EndDate.HasValue)
                    {
                        hsa6ResponseObj.EndDate = letterDatapage2.EndDate.Value.ToString("dd/MM/yyyy");
                    }
                    else
                    {
                        hsa6ResponseObj.EndDate = "";
                    }
                }
                else
                {
                    hsa6ResponseObj.ToExpenseType = "";
                    hsa6ResponseObj.ToPatientExpense = "";
                    hsa6ResponseObj.ToPatientTransport = "";
                    hsa6ResponseObj.EndDate = "";
                }

                jsonContent = new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(hsa6ResponseObj);
                statusMsg = Controller_Common.getMessage("201", "Success");
                responseData = Controller_Common.getResponse(jsonContent, statusMsg);
                return responseData;
            }
            catch (Exception ex)
            {
                statusMsg = Controller_Common.getMessage("107", ex.Message);
                responseData = Controller_Common.getResponse(jsonContent, statusMsg);
                return responseData;
            }
        }

        /// <summary>
        /// Lists a patient's HSA1 letters that are still in status "New". SSINo may match either
        /// PatientNo or PerSSINo. An empty HSA1Type turns the type filter off; any other value must
        /// match exactly. Results are ordered by Title.
        /// </summary>
        public static String GetSHA1List(string SSINo, String HSA1Type)
        {
            String responseData = "";
            String statusMsg = "";
            String data = "";
            try
            {
                List<EMR_PatientLetterView> HSA1ListObj = new List<EMR_PatientLetterView>();
                LINQ_EMRDataContext db = new LINQ_EMRDataContext();

                // The type test compares the letter type name with the exact literal in the
                // filter, so the spelling must match the stored name character for character.
                HSA1ListObj = db.EMR_PatientLetterViews
                                .Where(c => c.Active == true && c.LetterTypeName == "ဆ-၁"
                                        && (c.HSA1Type == HSA1Type || HSA1Type == "")
                                        && (c.PatientNo == SSINo || c.PerSSINo == SSINo)
                                        && c.Status == "New").OrderBy(c => c.Title).ToList();

                List<AllHSAResponseData> allHSAResponseDatas = new List<AllHSAResponseData>();

                foreach (var letterData in HSA1ListObj)
                {
                    {
                        AllHSAResponseData finalObj = new AllHSAResponseData();

                        // The visit is looked up once per letter. SpecialityCodeNo is filled only
                        // when the visit exists, even though the value itself comes from the
                        // letter.
                        EMR_VisitView visit_record = db.EMR_VisitViews.Where(c => c.Active == true && c.VisitID == letterData.VisitiID).FirstOrDefault();

                        finalObj.LetterNo = letterData.LetterNo;

                        if(visit_record != null)
                            finalObj.SpecialityCodeNo = letterData.SpecialityCodeNo;

                        DateTime approvedOn = Convert.ToDateTime(letterData.ApprovedOn);
                        finalObj.ApprovedOn = approvedOn.ToString("dd/MM/yyyy");
                        finalObj.HSA1Type = letterData.HSA1Type;

                        DateTime accidentDate = Convert.ToDateTime(letterData.AccidentDate);
                        finalObj.AccidentDate = accidentDate.ToString("dd/MM/yyyy");

                        // ProvisionalDiagnosis here comes from the first active diagnosis row of
                        // the visit (its DiagnosisNote), not from the letter's own
                        // ProvisionalDiagnosis column used by GetHSA1Data. With no diagnosis row
                        // it is "".
                        EMR_Diagnosi diagnosis = db.EMR_Diagnosis
                                                   .Where(c => c.Active == true && c.VisitID == visit_record.VisitID).FirstOrDefault();

                        if (diagnosis != null)
                        {
                            finalObj.ProvisionalDiagnosis = diagnosis.DiagnosisNote;
                        }
                        else
                        {
                            finalObj.ProvisionalDiagnosis = "";
                        }

                        allHSAResponseDatas.Add(finalObj);
                    }
                }
                data = new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(allHSAResponseDatas);
                statusMsg = Controller_Common.getMessage("201", "Success");
                responseData = Controller_Common.getResponse(data, statusMsg);
                return responseData;
            }
            catch (Exception ex)
            {
                statusMsg = Controller_Common.getMessage("107", ex.Message);
                responseData = Controller_Common.getResponse(data, statusMsg);
                return responseData;
            }
        }
        /// <summary>
        /// Lists HSA2 letters in status "New" across three letter type names: the three names
        /// GetLetterListBySSINo routes to this method, to GetHSA2ADataList and to GetHSA2BDataList.
        /// Results are ordered by LetterNo rather than Title. An empty HSA2Type means any type;
        /// otherwise it must match exactly. Each row also carries its letter type name.
        /// </summary>
        public static String GetHSA2DataList(string SSINo, String HSA2Type)
        {
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();

            String jsonContent = "";
            String statusMsg = "";
            String responseData = "";
            try
            {
                // SSINo is matched against either PatientNo or PerSSINo, so one call finds letters
                // filed under either number.
                List<EMR_PatientLetterView> HSAListObj = db.EMR_PatientLetterViews.Where(
                    c => c.Active == true && c.Status == "New"
                    && (c.LetterTypeName == "ဆ-၂" || c.LetterTypeName == "ဆ-၂ (က)" || c.LetterTypeName == "ဆ-၂ (ခ)")
                    && (HSA2Type == "" || c.HSA2Type == HSA2Type)
                    && (c.PatientNo == SSINo || c.PerSSINo == SSINo)).OrderBy(c => c.LetterNo).ToList();

                List<AllHSAResponseData> allHSAResponseDatas = new List<AllHSAResponseData>();

                foreach (var letterData in HSAListObj)
                {
                    AllHSAResponseData finalObj = new AllHSAResponseData();
                    EMR_VisitView visit_record = db.EMR_VisitViews.Where(c => c.Active == true && c.VisitID == letterData.VisitiID).FirstOrDefault();

                    if (visit_record != null)
                        finalObj.SpecialityCodeNo = letterData.SpecialityCodeNo;

                    finalObj.LetterNo = letterData.LetterNo;
                    finalObj.LetterType = letterData.LetterTypeName;
                    DateTime approvedOn = Convert.ToDateTime(letterData.ApprovedOn);
                    finalObj.ApprovedOn = approvedOn.ToString("dd/MM/yyyy");
                    finalObj.HSA2Type = letterData.HSA2Type;

                    allHSAResponseDatas.Add(finalObj);
                }

                jsonContent = new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(allHSAResponseDatas);
                statusMsg = Controller_Common.getMessage("201", "Success");
                responseData = Controller_Common.getResponse(jsonContent, statusMsg);
                return responseData;
            }
            catch (Exception ex)
            {
                statusMsg = Controller_Common.getMessage("107", ex.Message);
                responseData = Controller_Common.getResponse(jsonContent, statusMsg);
                return responseData;
            }
        }
        /// <summary>
        /// Lists HSA2(A) letters in status "New" for one patient number. Each row has only the
        /// letter number, the approval date and, when the visit exists, the speciality code.
        /// </summary>
        public static String GetHSA2ADataList(string SSINo)
        {
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();

            String jsonContent = "";
            String statusMsg = "";
            String responseData = "";
            try
            {
                // The letter type name is matched exactly against the literal in the filter;
                // results are ordered by Title.
                List<EMR_PatientLetterView> HSAListObj = db.EMR_PatientLetterViews.Where(
                    c => c.Active == true && c.LetterTypeName == "ဆ-၂(က)"
                    && (c.PatientNo == SSINo || c.PerSSINo == SSINo)
                    && c.Status == "New").OrderBy(c => c.Title).ToList();

                List<AllHSAResponseData> allHSAResponseDatas = new List<AllHSAResponseData>();

                foreach (var letterData in HSAListObj)
                {
                    AllHSAResponseData finalObj = new AllHSAResponseData();
                    EMR_VisitView visit_record = db.EMR_VisitViews.Where(c => c.Active == true && c.VisitID == letterData.VisitiID).FirstOrDefault();

                    if (visit_record != null)
                        finalObj.SpecialityCodeNo = letterData.SpecialityCodeNo;

                    finalObj.LetterNo = letterData.LetterNo;
                    DateTime approvedOn = Convert.ToDateTime(letterData.ApprovedOn);
                    finalObj.ApprovedOn = approvedOn.ToString("dd/MM/yyyy");

                    allHSAResponseDatas.Add(finalObj);
                }

                jsonContent = new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(allHSAResponseDatas);
                statusMsg = Controller_Common.getMessage("201", "Success");
                responseData = Controller_Common.getResponse(jsonContent, statusMsg);
                return responseData;
            }
            catch (Exception ex)
            {
                statusMsg = Controller_Common.getMessage("107", ex.Message);
                responseData = Controller_Common.getResponse(jsonContent, statusMsg);
                return responseData;
            }
        }
        /// <summary>
        /// Lists HSA2(B) letters in status "New" for one patient number, with the same three fields
        /// per row as GetHSA2ADataList.
        /// </summary>
        public static String GetHSA2BDataList(string SSINo)
        {
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();

            String jsonContent = "";
            String statusMsg = "";
            String responseData = "";
            try
            {
                List<EMR_PatientLetterView> HSAListObj = db.EMR_PatientLetterViews.Where(
                    c => c.Active == true && c.LetterTypeName == "ဆ-၂ (ခ)"
                    && (c.PatientNo == SSINo || c.PerSSINo == SSINo)
                    && c.Status == "New").OrderBy(c => c.Title).ToList();

                List<AllHSAResponseData> allHSAResponseDatas = new List<AllHSAResponseData>();

                foreach (var letterData in HSAListObj)
                {
                    AllHSAResponseData finalObj = new AllHSAResponseData();
                    EMR_VisitView visit_record = db.EMR_VisitViews.Where(c => c.Active == true && c.VisitID == letterData.VisitiID).FirstOrDefault();

                    if (visit_record != null)
                        finalObj.SpecialityCodeNo = letterData.SpecialityCodeNo;

                    finalObj.LetterNo = letterData.LetterNo;
                    DateTime approvedOn = Convert.ToDateTime(letterData.ApprovedOn);
                    finalObj.ApprovedOn = approvedOn.ToString("dd/MM/yyyy");

                    allHSAResponseDatas.Add(finalObj);
                }

                jsonContent = new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(allHSAResponseDatas);
                statusMsg = Controller_Common.getMessage("201", "Success");
                responseData = Controller_Common.getResponse(jsonContent, statusMsg);
                return responseData;
            }
            catch (Exception ex)
            {
                statusMsg = Controller_Common.getMessage("107", ex.Message);
                responseData = Controller_Common.getResponse(jsonContent, statusMsg);
                return responseData;
            }
        }
        /// <summary>
        /// Lists HSA4 letters in status "New" for one patient number, with the same three fields
        /// per row as the HSA2(A) list.
        /// </summary>
        public static String GetHSA4DataList(string SSINo)
        {
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();

            String jsonContent = "";
            String statusMsg = "";
            String responseData = "";
            try
            {
                // Letters are selected by the fixed LetterTypeID literal rather than by type name,
                // so renaming the letter type does not change what this list returns.
                List<EMR_PatientLetterView> HSAListObj = db.EMR_PatientLetterViews.Where(
                    c => c.Active == true && c.LetterTypeID == "f757a85e-22b9-4aee-9cf6-600118a518f3"
                    && (c.PatientNo == SSINo || c.PerSSINo == SSINo)
                    && c.Status == "New").OrderBy(c => c.Title).ToList();

                List<AllHSAResponseData> allHSAResponseDatas = new List<AllHSAResponseData>();

                foreach (var letterData in HSAListObj)
                {
                    AllHSAResponseData finalObj = new AllHSAResponseData();
                    EMR_VisitView visit_record = db.EMR_VisitViews.Where(c => c.Active == true && c.VisitID == letterData.VisitiID).FirstOrDefault();

                    if (visit_record != null)
                        finalObj.SpecialityCodeNo = letterData.SpecialityCodeNo;

                    finalObj.LetterNo = letterData.LetterNo;
                    DateTime approvedOn = Convert.ToDateTime(letterData.ApprovedOn);
                    finalObj.ApprovedOn = approvedOn.ToString("dd/MM/yyyy");

                    allHSAResponseDatas.Add(finalObj);
                }

                jsonContent = new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(allHSAResponseDatas);
                statusMsg = Controller_Common.getMessage("201", "Success");
                responseData = Controller_Common.getResponse(jsonContent, statusMsg);
                return responseData;
            }
            catch (Exception ex)
            {
                statusMsg = Controller_Common.getMessage("107", ex.Message);
                responseData = Controller_Common.getResponse(jsonContent, statusMsg);
                return responseData;
            }
        }
        /// <summary>
        /// Lists KhaYa1 letters in status "New" for one patient number. Each row has the letter
        /// number, status, approval date and patient identifiers, plus the employer code and
        /// establishment when a patient detail row exists. No visit is looked up.
        /// </summary>
        public static String GetKhaYa1DataList(string SSINo)
        {
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();

            String jsonContent = "";
            String statusMsg = "";
            String responseData = "";
            try
            {
                List<EMR_PatientLetterView> HSAListObj = db.EMR_PatientLetterViews.Where(
                    c => c.Active == true && c.LetterTypeName == "ခ-ရ-၁"
                    && (c.PatientNo == SSINo || c.PerSSINo == SSINo)
                    && c.Status == "New").OrderBy(c => c.Title).ToList();

                List<KhaYa1ListResponseData> allKhaYa1ResponseDatas = new List<KhaYa1ListResponseData>();

                foreach (var letterData in HSAListObj)
                {
                    KhaYa1ListResponseData finalObj = new KhaYa1ListResponseData();
                    // The employer fields are filled only when an active patient detail row
                    // exists; otherwise they stay at the model's defaults and the letter is still
                    // listed.
                    EMR_PatientDetailView person_record = db.EMR_PatientDetailViews.Where(c => c.Active == true && c.PatientID == letterData.PatientID).FirstOrDefault();

                    if (person_record != null)
                    {
                        finalObj.EmployerSSN = person_record.EmployerCodeNo;
                        finalObj.EmployerName = person_record.Establishment;
                    }

                    finalObj.LetterNo = letterData.LetterNo;
                    finalObj.Status = letterData.Status;
                    DateTime approvedOn = Convert.ToDateTime(letterData.ApprovedOn);
                    finalObj.ApprovedOn = approvedOn.ToString("dd/MM/yyyy");
                    finalObj.PatientNo = letterData.PatientNo;
                    finalObj.PerSSINo = letterData.PerSSINo;
                    finalObj.PatientName = letterData.PatientName;

                    allKhaYa1ResponseDatas.Add(finalObj);
                }

                jsonContent = new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(allKhaYa1ResponseDatas);
                statusMsg = Controller_Common.getMessage("201", "Success");
                responseData = Controller_Common.getResponse(jsonContent, statusMsg);
                return responseData;
            }
            catch (Exception ex)
            {
                statusMsg = Controller_Common.getMessage("107", ex.Message);
                responseData = Controller_Common.getResponse(jsonContent, statusMsg);
                return responseData;
            }
        }
        /// <summary>
        /// Lists HSA6 letters in status "New" and returns a full Hsa6ResponseData for each. Per
        /// letter it repeats GetHSA6Data's station chain and companion-letter lookup, so each
        /// letter costs several queries. ClinicalFindings is not filled here, unlike in
        /// GetHSA6Data.
        /// </summary>
        public static String GetHSA6DataList(String SSINo)
        {
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();

            String jsonContent = "";
            String statusMsg = "";
            String responseData = "";
            try
            {
                List<EMR_PatientLetterView> HSAListObj = db.EMR_PatientLetterViews.Where(
                    c => c.Active == true && c.LetterTypeName == "ဆ-၆"
                    && (c.PatientNo == SSINo || c.PerSSINo == SSINo)
                    && c.Status == "New").OrderBy(c => c.Title).ToList();

                List<Hsa6ResponseData> allHSA6ResponseDatas = new List<Hsa6ResponseData>();

                foreach (var letterData in HSAListObj)
                {
                    {
                        Hsa6ResponseData hsa6ResponseObj = new Hsa6ResponseData();

                        EMR_VisitView visit_record = db.EMR_VisitViews.Where(c => c.Active == true && c.VisitID == letterData.VisitiID).FirstOrDefault();

                        //Station Name, ကျန်းမာရေးဌာနအမည်
                        if (visit_record != null)
                        {
                            EMR_StationLocationView station_location_record = db.EMR_StationLocationViews.Where(c => c.Active == true && c.LocationID == visit_record.LocationID).FirstOrDefault();
                            if (station_location_record != null)
                            {
                                EMR_StationView station_record = db.EMR_StationViews.Where(c => c.Active == true && c.StationID == station_location_record.StationID).FirstOrDefault();
                                if (station_record != null)
                                    hsa6ResponseObj.StationName = station_record.StationName;
                                else
                                    hsa6ResponseObj.StationName = "";
                            }
                        }

                        //Letter Information
                        hsa6ResponseObj.LetterID = letterData.LetterID;
                        hsa6ResponseObj.LetterNo = letterData.LetterNo;
                        hsa6ResponseObj.LetterTypeID = letterData.LetterTypeID;
                        hsa6ResponseObj.LetterTypeName = letterData.LetterTypeName;
                        DateTime approvedOn = Convert.ToDateTime(letterData.ApprovedOn);
                        hsa6ResponseObj.ReferalDate = approvedOn.ToString("dd/MM/yyyy");
                        hsa6ResponseObj.ApprovalRemark = letterData.ApprovalRemark;

                        //Clinic and Doctor Information
                        hsa6ResponseObj.SpecialityCodeNo = letterData.SpecialityCodeNo;
                        hsa6ResponseObj.SpecialityTitleMM = letterData.SpecialityTitleMM;
                        hsa6ResponseObj.DoctorName = letterData.DoctorName;

                        //Patient Information
                        hsa6ResponseObj.PatientNo = letterData.PatientNo;
                        hsa6ResponseObj.PerSSINo = letterData.PerSSINo;
                        hsa6ResponseObj.PatientName = letterData.PatientName;
                        hsa6ResponseObj.FatherName = letterData.FatherName;
                        hsa6ResponseObj.PatientNRC = visit_record.NationalID;
                        hsa6ResponseObj.PatientAddress = visit_record.AddressNo;

                        hsa6ResponseObj.ReferralStationID = letterData.ReferralStationID.ToString();
                        hsa6ResponseObj.ReferralStationName = letterData.ReferralStationName;
                        hsa6ResponseObj.ProvisionalDiagnosis = letterData.ProvisionalDiagnosis;

                        //to page information
                        EMR_PatientLetterView letterDatapage2 = db.EMR_PatientLetterViews.Where(c => c.LetterTypeID == "7d29f1fe-c066-46fc-9293-9a5971e315d4" && c.VisitiID == visit_record.VisitID && c.Active == true).FirstOrDefault();
                        if (letterDatapage2 != null)
                        {
                            hsa6ResponseObj.ToExpenseType = letterDatapage2.ToExpenseType;
                            hsa6ResponseObj.ToPatientExpense = letterDatapage2.ToPatientExpense.ToString();
                            hsa6ResponseObj.ToPatientTransport = letterDatapage2.ToPatientTransport;

                            if (letterDatapage2.EndDate.HasValue)
                            {
                                hsa6ResponseObj.EndDate = letterDatapage2.EndDate.Value.ToString("dd/MM/yyyy");
                            }
                            else
                            {
                                hsa6ResponseObj.EndDate = "";
                            }
                        }
                        else
                        {
                            hsa6ResponseObj.ToExpenseType = "";
                            hsa6ResponseObj.ToPatientExpense = "";
                            hsa6ResponseObj.ToPatientTransport = "";
                            hsa6ResponseObj.EndDate = "";
                        }
                        allHSA6ResponseDatas.Add(hsa6ResponseObj);
                    }
                }

                jsonContent = new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(allHSA6ResponseDatas);
                statusMsg = Controller_Common.getMessage("201", "Success");
                responseData = Controller_Common.getResponse(jsonContent, statusMsg);
                return responseData;
            }
            catch (Exception ex)
            {
                statusMsg = Controller_Common.getMessage("107", ex.Message);
                responseData = Controller_Common.getResponse(jsonContent, statusMsg);
                return responseData;
            }
        }
        /// <summary>
        /// Lists HSA9 letters in status "New". Each entry is a full Hsa9ResponseData built per
        /// letter with the same station, ward and companion-letter lookups as GetHSA9Data.
        /// </summary>
        public static String GetHSA9DataList(string SSINo)
        {
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();

            String jsonContent = "";
            String statusMsg = "";
            String responseData = "";
            try
            {
                List<EMR_PatientLetterView> HSAListObj = db.EMR_PatientLetterViews.Where(
                    c => c.Active == true && c.LetterTypeName == "ဆ-၉"
                    && (c.PatientNo == SSINo || c.PerSSINo == SSINo)
                    && c.Status == "New").OrderBy(c => c.Title).ToList();

                List<Hsa9ResponseData> allHSA6ResponseDatas = new List<Hsa9ResponseData>();

                foreach (var letterData in HSAListObj)
                {
                    {
                        Hsa9ResponseData hsa6ResponseObj = new Hsa9ResponseData();

                        EMR_VisitView visit_record = db.EMR_VisitViews.Where(c => c.Active == true && c.VisitID == letterData.VisitiID).FirstOrDefault();

                        //Station Name, ကျန်းမာရေးဌာနအမည်
                        if (visit_record != null)
                        {
                            EMR_StationLocationView station_location_record = db.EMR_StationLocationViews.Where(c => c.Active == true && c.LocationID == visit_record.LocationID).FirstOrDefault();
                            if (station_location_record != null)
                            {
                                EMR_StationView station_record = db.EMR_StationViews.Where(c => c.Active == true && c.StationID == station_location_record.StationID).FirstOrDefault();
                                if (station_record != null)
                                    hsa6ResponseObj.StationName = station_record.StationName;
                                else
                                    hsa6ResponseObj.StationName = "";
                            }
                        }

                        //Letter Information
                        hsa6ResponseObj.LetterID = letterData.LetterID;
                        hsa6ResponseObj.LetterNo = letterData.LetterNo;
                        hsa6ResponseObj.LetterTypeID = letterData.LetterTypeID;
                        hsa6ResponseObj.LetterTypeName = letterData.LetterTypeName;
                        DateTime approvedOn = Convert.ToDateTime(letterData.ApprovedOn);
                        hsa6ResponseObj.ReferalDate = approvedOn.ToString("dd/MM/yyyy");
                        hsa6ResponseObj.ApprovalRemark = letterData.ApprovalRemark;
                        
                        //Clinic and Doctor Information
                        hsa6ResponseObj.SpecialityCodeNo = letterData.SpecialityCodeNo;
                        hsa6ResponseObj.SpecialityTitleMM = letterData.SpecialityTitleMM;
                        hsa6ResponseObj.DoctorName = letterData.DoctorName;

                        //Patient Information
                        hsa6ResponseObj.PatientNo = letterData.PatientNo;
                        hsa6ResponseObj.PerSSINo = letterData.PerSSINo;
                        hsa6ResponseObj.PatientName = letterData.PatientName;
                        hsa6ResponseObj.FatherName = letterData.FatherName;
                        hsa6ResponseObj.PatientNRC = visit_record.NationalID;
                        hsa6ResponseObj.PatientAddress = visit_record.AddressNo;
                        
                        hsa6ResponseObj.ReferralStationID = letterData.ReferralStationID.ToString();
                        hsa6ResponseObj.ReferralStationName = letterData.ReferralStationName;
                        hsa6ResponseObj.ReferralWardID = letterData.Ward_HSA6_ID.ToString();
                        hsa6ResponseObj.ReferralWardName = letterData.LocationName;
                        hsa6ResponseObj.ClinicalFindings = letterData.ClinicalFindings;

                        //to page information
                        EMR_PatientLetterView letterDatapage2 = db.EMR_PatientLetterViews.Where(c => c.LetterTypeID == "7d29f1fe-c066-46fc-9293-9a5971e315d4" && c.VisitiID == visit_record.VisitID && c.Active == true).FirstOrDefault();
                        if (letterDatapage2 != null)
                        {
                            hsa6ResponseObj.ToExpenseType = letterDatapage2.ToExpenseType;
                            hsa6ResponseObj.ToPatientExpense = letterDatapage2.ToPatientExpense.ToString();
                            hsa6ResponseObj.ToPatientTransport = letterDatapage2.ToPatientTransport;

                            if (letterDatapage2.EndDate.HasValue)
                            {
                                hsa6ResponseObj.EndDate = letterDatapage2.EndDate.Value.ToString("dd/MM/yyyy");
                            }
                            else
                            {
                                hsa6ResponseObj.EndDate = "";
                            }
                        }
                        else
                        {
                            hsa6ResponseObj.ToExpenseType = "";
                            hsa6ResponseObj.ToPatientExpense = "";
                            hsa6ResponseObj.ToPatientTransport = "";
                            hsa6ResponseObj.EndDate = "";
                        }
                        allHSA6ResponseDatas.Add(hsa6ResponseObj);
                    }
                }

                jsonContent = new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(allHSA6ResponseDatas);
                statusMsg = Controller_Common.getMessage("201", "Success");
                responseData = Controller_Common.getResponse(jsonContent, statusMsg);
                return responseData;
            }
            catch (Exception ex)
            {
                statusMsg = Controller_Common.getMessage("107", ex.Message);
                responseData = Controller_Common.getResponse(jsonContent, statusMsg);
                return responseData;
            }
        }
        /// <summary>
        /// Lists HSA3 records in status "New" for one patient number from the HSA3 view, ordered by
        /// ApprovedOn. Unlike GetHSA3Data, it fills neither age nor dateOfclaimant, but it still
        /// reads DateofAccident with .Value, so a null accident date fails the whole list.
        /// </summary>
        public static String GetHSA3DataList(string SSINo)
        {
            String responseData = "";
            String statusMsg = "";
            String data = "";

            try
            {
                LINQ_EMRDataContext db = new LINQ_EMRDataContext();
                List<EMR_HSA3View> HSAListObj = db.EMR_HSA3Views.Where(c => c.Active == true && 
                                                    (c.PatientNo == SSINo || c.PerSSINo == SSINo) && c.Status == "New").OrderBy(c => c.ApprovedOn).ToList();

                List<HSA3ResponseData> hsa3ResponseObjList = new List<HSA3ResponseData>();

                foreach (var HSA3ResponseView in HSAListObj)
                {
                    HSA3ResponseData HSA3ResponseObj = new HSA3ResponseData();

                    HSA3ResponseObj.LetterID = HSA3ResponseView.LetterID;
                    HSA3ResponseObj.referenceNo = HSA3ResponseView.LetterNo;
                    HSA3ResponseObj.employeeName = HSA3ResponseView.PatientName;
                    HSA3ResponseObj.employeeSSN = HSA3ResponseView.PerSSINo;
                    HSA3ResponseObj.gender = HSA3ResponseView.Gender;
                    HSA3ResponseObj.dateOfBirth = HSA3ResponseView.DOB_YYYY + "-" + HSA3ResponseView.DOB_MM + "-" + HSA3ResponseView.DOB_DD;
                    HSA3ResponseObj.dateOfAccident = HSA3ResponseView.DateofAccident.Value.ToString("yyyy-MM-dd");
                    HSA3ResponseObj.claimantStatement = HSA3ResponseView.ClaimantStatement;
                    HSA3ResponseObj.natureOfInjury = HSA3ResponseView.NatureofInjury;
                    HSA3ResponseObj.BriefClinicalFinding = HSA3ResponseView.BriefClinicalFinding;

                    hsa3ResponseObjList.Add(HSA3ResponseObj);
                }
                data = new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(hsa3ResponseObjList);
                statusMsg = Controller_Common.getMessage("201", "Success");
                responseData = Controller_Common.getResponse(data, statusMsg);
                return responseData;
            }
            catch (Exception ex)
            {
                statusMsg = Controller_Common.getMessage("107", ex.Message);
                responseData = Controller_Common.getResponse(data, statusMsg);
                return responseData;
            }
        }
        /// <summary>
        /// Routes a list request to one of nine list methods by the exact letter type name.
        /// HSA1Type is used only by the first case and HSA2Type only by the second.
        /// </summary>
        public static String GetLetterListBySSINo(string SSINO, String LetterType, String HSA1Type, string HSA2Type)
        {
            switch (LetterType)
            {
                case "ဆ-၁":
                    return GetSHA1List(SSINO, HSA1Type);

                case "ဆ-၂":
                    return GetHSA2DataList(SSINO, HSA2Type);

                case "ဆ-၂ (က)":
                    return GetHSA2ADataList(SSINO);

                case "ဆ-၂ (ခ)":
                    return GetHSA2BDataList(SSINO);

                case "ဆ-၃":
                    return GetHSA3DataList(SSINO);

                case "ဆ-၄":
                    return GetHSA4DataList(SSINO);

                case "ခ-ရ-၁":
                    return GetKhaYa1DataList(SSINO);

                case "ဆ-၆":
                    return GetHSA6DataList(SSINO);

                case "ဆ-၉":
                    return GetHSA9DataList(SSINO);

                // An unknown letter type returns the bare text "Invalid Letter Type" without the
                // Controller_Common envelope, so callers receive a response in a different shape
                // from every other outcome.
                default:
                    return "Invalid Letter Type";
            }
        }
        /// <summary>
        /// Lists transfer letters in status "New" whose type name contains the given fragment and
        /// whose ApprovedOn falls in a dd/MM/yyyy window. KhaYaNo narrows the list to one letter
        /// number; an empty string means all. Results are ordered by LetterNo.
        /// </summary>
        public static String getAllKhaYaListByDateRange(string fromDate, string toDate, string KhaYaNo)
        {
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();

            String jsonContent = "";
            String statusMsg = "";
            String responseData = "";

            DateTime from_date_search = DateTime.Today;
            DateTime to_date_search = DateTime.Today;
            // These calls run outside the try block, but TryParseExact returns false instead of
            // throwing on bad text; as in Get_ClinicDetail, a failed parse leaves
            // DateTime.MinValue.
            DateTime.TryParseExact(fromDate, "dd/MM/yyyy", new CultureInfo("en-US"), DateTimeStyles.None, out from_date_search);
            DateTime.TryParseExact(toDate, "dd/MM/yyyy", new CultureInfo("en-US"), DateTimeStyles.None, out to_date_search);
            try
            {
                // The bounds compare whole DateTime values, with both parsed dates at midnight. An
                // ApprovedOn later than midnight on the to-date is therefore outside the range.
                // Get_ClinicDetail compares Date parts instead.
                List<EMR_PatientLetterView> HSAListObj = db.EMR_PatientLetterViews.Where(
                    c => c.Active == true && c.LetterTypeName.Contains("လွှဲပြောင်း")
                    && (KhaYaNo == "" || c.LetterNo == KhaYaNo)  
                    && (c.ApprovedOn >= from_date_search && c.ApprovedOn <= to_date_search)
                    && c.Status == "New").OrderBy(c => c.LetterNo).ToList();

                List<KhaYa1ListResponseData> allKhaYa1ResponseDatas = new List<KhaYa1ListResponseData>();

                foreach (var letterData in HSAListObj)
                {
                    KhaYa1ListResponseData finalObj = new KhaYa1ListResponseData();
                    EMR_PatientDetailView person_record = db.EMR_PatientDetailViews.Where(c => c.Active == true && c.PatientID == letterData.PatientID).FirstOrDefault();

                    if (person_record != null)
                    {
                        finalObj.EmployerSSN = person_record.EmployerCodeNo;
                        finalObj.EmployerName = person_record.Establishment;
                    }
               
                    finalObj.LetterNo = letterData.LetterNo;
                    finalObj.Status = letterData.Status;
                    DateTime approvedOn = Convert.ToDateTime(letterData.ApprovedOn);
                    finalObj.ApprovedOn = approvedOn.ToString("dd/MM/yyyy");
                    finalObj.PatientNo = letterData.PatientNo;
                    finalObj.PerSSINo = letterData.PerSSINo;
                    finalObj.PatientName = letterData.PatientName;

                    allKhaYa1ResponseDatas.Add(finalObj);
                }

                jsonContent = new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(allKhaYa1ResponseDatas);
                statusMsg = Controller_Common.getMessage("201", "Success");
                responseData = Controller_Common.getResponse(jsonContent, statusMsg);
                return responseData;
            }
            catch (Exception ex)
            {
                statusMsg = Controller_Common.getMessage("107", ex.Message);
                responseData = Controller_Common.getResponse(jsonContent, statusMsg);
                return responseData;
            }
        }
        /// <summary>
        /// Sets one letter's Status to "Completed". The SSINo argument is compared against
        /// LetterNo. The list methods above select only rows whose Status is "New". An unknown
        /// number throws "Not Found", which is reported as "107".
        /// </summary>
        public static String updatePatientLetter(string SSINo)
        {
            LINQ_EMRDataContext db_emr = new LINQ_EMRDataContext();

            String jsonContent = "";
            String statusMsg = "";
            String responseData = "";

            try
            {
                // This reads the EMR_PatientLetters table rather than a view, because the row must
                // be tracked for SubmitChanges. If duplicates exist, only the first active match
                // is changed.
                EMR_PatientLetter existingRecord = db_emr.EMR_PatientLetters.Where(c => c.Active == true && c.LetterNo == SSINo).FirstOrDefault();
                if (existingRecord == null)
                    throw new Exception("Not Found");
                existingRecord.Status = "Completed";
                db_emr.SubmitChanges();

                // Serialize("") produces the two-character JSON text "", a quoted empty string,
                // not empty content.
                jsonContent = new System.Web.Script.Serialization.JavaScriptSerializer().Serialize("");
                statusMsg = Controller_Common.getMessage("201", "Success");
                responseData = Controller_Common.getResponse(jsonContent, statusMsg);
                return responseData;

            }
            catch (Exception ex)
            {
                statusMsg = Controller_Common.getMessage("107", ex.Message);
                responseData = Controller_Common.getResponse(jsonContent, statusMsg);
                return responseData;
            }
        }
        /// <summary>
        /// Stores a letter's transfer expense, transport and end-date fields from a JSON request.
        /// info is parsed with Newtonsoft into RequestKhaya1. The target row is then changed and
        /// submitted in one SubmitChanges call.
        /// </summary>
        public static String Save_Khaya1(string info)
        {
            String jsonContent = "";
            String statusMsg = "";
            String responseData = "";
            try
            {
                var serializer = new System.Web.Script.Serialization.JavaScriptSerializer();

                RequestKhaya1 KhaYa1 = JsonConvert.DeserializeObject<RequestKhaya1>(info);

                LINQ_EMRDataContext db = new LINQ_EMRDataContext();

                // A row matches when either its letter number or its letter ID equals the
                // request's value. The first active match is updated, and no match throws "Not
                // Found".
                EMR_PatientLetter letter = db.EMR_PatientLetters
                                             .Where(c => c.Active == true && (c.LetterNo == KhaYa1.LetterNo || c.LetterID == KhaYa1.LetterID))
                                             .FirstOrDefault();

                if (letter == null)
                    throw new Exception("Not Found");
                letter.FromExpenseType = KhaYa1.FromExpenseType;
                decimal decFromExpense = decimal.Zero;
                // TryParse sets its out value to 0 on failure, so empty or non-numeric amount text
                // is saved as 0 instead of being rejected. The same applies to the helper and
                // destination amounts, and all are parsed under the current culture.
                decimal.TryParse(KhaYa1.FromPatientExpense, out decFromExpense);

                letter.FromPatientExpense = decFromExpense;
                letter.FromPatientTransport = KhaYa1.FromPatientTransport;

                decimal decFromHelperExpense = decimal.Zero;
                decimal.TryParse(KhaYa1.FromHelperExpense, out decFromHelperExpense);
                letter.FromHelperExpense = decFromHelperExpense;
                letter.FromHelperTransport = KhaYa1.FromHelperTransport;


                letter.ToExpenseType = KhaYa1.ToExpenseType;
                decimal decToExpense = decimal.Zero;
                decimal.TryParse(KhaYa1.ToPatientExpense, out decToExpense);

                letter.ToPatientExpense = decToExpense;
                letter.ToPatientTransport = KhaYa1.ToPatientTransport;

                // An EndDate of "" stores today's date. Any other value must be exactly dd/MM/yyyy
                // under en-US; otherwise ParseExact throws FormatException before SubmitChanges,
                // and nothing is saved. A null EndDate is not equal to "", so it reaches
                // ParseExact and throws ArgumentNullException.
                DateTime endDate = DateTime.Today;
                if (KhaYa1.EndDate != "")
                {
                    CultureInfo enUs = new CultureInfo("en-US", true);
                    endDate = DateTime.ParseExact(KhaYa1.EndDate, "dd/MM/yyyy", enUs);
                }
                // EndDate is always given a date here, so this method cannot store an empty end
                // date; GetHSA6Data shows "" only for rows where EndDate is null.
                letter.EndDate = endDate;

                // All field changes on the tracked row are written together; an exception anywhere
                // before this line leaves the stored letter unchanged.
                db.SubmitChanges();

                jsonContent = new System.Web.Script.Serialization.JavaScriptSerializer().Serialize("");
                statusMsg = Controller_Common.getMessage("0", "Success");
                responseData = Controller_Common.getResponse(jsonContent, statusMsg);
                return responseData;
            }
            catch (Exception ex)
            {
                statusMsg = Controller_Common.getMessage("107", ex.Message);
                responseData = Controller_Common.getResponse(jsonContent, statusMsg);
                return responseData;
            }
        }
        /// <summary>
        /// Lists a patient's active visits, matched by PatientNo or PerSSINo and ordered by
        /// VisitNo. The speciality columns are returned under disease names, and the station name
        /// is returned as the hospital name.
        /// </summary>
        public static string GetVisitNoList(String SSNNo)
        {
            String jsonContent = "";
            String statusMsg = "";
            String responseData = "";
            try
            {
                LINQ_EMRDataContext db = new LINQ_EMRDataContext();
                // Unlike the letter lists, there is no status filter, so every active visit is
                // returned.
                List<EMR_VisitView> visitRecords = db.EMR_VisitViews.Where(c => c.Active == true && (c.PatientNo == SSNNo || c.PerSSINo == SSNNo))
                    .OrderBy(c => c.VisitNo).ToList();
                List<VisitResponseData> visits = new List<VisitResponseData>();
                foreach (var result in visitRecords)
                {
                    VisitResponseData vr = new VisitResponseData();
                    vr.VisitNo = result.VisitNo;
                    vr.DiseaseCodeNo = result.SpecialityCodeNo;
                    vr.DiseaseNameEng = result.SpecialityTitle;
                    vr.DiseaseNameMM = result.SpecialityTitleMM;
                    vr.HospitalName = result.StationName;
                    visits.Add(vr);
                }
                jsonContent = new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(visits);
                statusMsg = Controller_Common.getMessage("201", "Success");
                responseData = Controller_Common.getResponse(jsonContent, statusMsg);
                return responseData;
            }
            catch (Exception ex)
            {
                statusMsg = Controller_Common.getMessage("107", ex.Message);
                responseData = Controller_Common.getResponse(jsonContent, statusMsg);
                return responseData;
            }
        }
        /// <summary>
        /// Lists invoices for a JSON request carrying an optional visit number and a dd/MM/yyyy
        /// date window. Each entry has the invoice number, date, total and the disease code of its
        /// visit.
        /// </summary>
        public static string GetInvoiceList(String info)
        {
            String jsonContent = "";
            String statusMsg = "";
            String responseData = "";
            try
            {
                var serializer = new System.Web.Script.Serialization.JavaScriptSerializer();

                // The request is parsed with Newtonsoft into MedicalVoucherRequest; malformed JSON
                // throws and is reported as "107".
                MedicalVoucherRequest KhaYa1 = JsonConvert.DeserializeObject<MedicalVoucherRequest>(info);

                LINQ_BillingDataContext db = new LINQ_BillingDataContext();
                LINQ_EMRDataContext db_emr = new LINQ_EMRDataContext();

                DateTime from_date_search = DateTime.Today;
                DateTime to_date_search = DateTime.Today;

                // As elsewhere, a failed parse yields DateTime.MinValue. The window below compares
                // whole DateTime values against midnight bounds, and an empty visitNo disables the
                // visit filter.
                DateTime.TryParseExact(KhaYa1.fromDate, "dd/MM/yyyy", new CultureInfo("en-US"), DateTimeStyles.None, out from_date_search);
                DateTime.TryParseExact(KhaYa1.toDate, "dd/MM/yyyy", new CultureInfo("en-US"), DateTimeStyles.None, out to_date_search);

                List<EMR_InvoiceView> invoiceRecords = db.EMR_InvoiceViews.Where(c => c.Active == true
                                                                                   && (KhaYa1.visitNo == "" || c.VisitNo == KhaYa1.visitNo)
                                                                                   && (c.InvoiceDate >= from_date_search && c.InvoiceDate <= to_date_search)).OrderBy(c => c.InvoiceDate).ToList();
                List<MedicalVoucher> medicalVouchers = new List<MedicalVoucher>();

                foreach (var invoiceRecord in invoiceRecords)

                {
                    MedicalVoucher mv = new MedicalVoucher();
                    mv.invoiceNo = invoiceRecord.InvoiceNo;
                    // Rows with a null InvoiceDate cannot satisfy the SQL date comparison, so
                    // every row reaching this line has a date.
                    mv.invoiceDate = invoiceRecord.InvoiceDate.Value.ToString("dd/MM/yyyy");
                    mv.total = invoiceRecord.TotalCost.ToString();

                    // The disease code comes from the EMR database's EMR_VisitForAllDataViews,
                    // matched by VisitID. When no active visit matches, it is set to null and
                    // serialized as null.
                    EMR_VisitForAllDataView visitRecord = db_emr.EMR_VisitForAllDataViews.Where(c => c.Active == true && c.VisitID == invoiceRecord.VisitID).FirstOrDefault();

                    if(visitRecord != null)
                    {
                        mv.diseasecode = visitRecord.SpecialityCodeNo;
                    }
                    else
                    {
                        mv.diseasecode = null;
                    }
                    
                    medicalVouchers.Add(mv);
                }

                jsonContent = new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(medicalVouchers);
                statusMsg = Controller_Common.getMessage("0", "Success");
                responseData = Controller_Common.getResponse(jsonContent, statusMsg);
                return responseData;
            }
            catch (Exception ex)
            {
                statusMsg = Controller_Common.getMessage("107", ex.Message);
                responseData = Controller_Common.getResponse(jsonContent, statusMsg);
                return responseData;
            }
        }

        /// <summary>
        /// Runs the spGetEnrolledList stored procedure with the three strings exactly as given,
        /// with no date parsing here, and maps each result row into an AllReimbursementListData.
        /// </summary>
        public static String GetEnrolledList(
            String ClinicName,
            String FromDate,
            String ToDate
            )
        {
            String jsonContent = "";
            String statusMsg = "";
            String responseData = "";
            try
            {
                var serializer = new System.Web.Script.Serialization.JavaScriptSerializer();
                LINQ_EMRDataContext db = new LINQ_EMRDataContext();
                List<spGetEnrolledListResult> db_results = db.spGetEnrolledList(ClinicName, FromDate, ToDate).ToList();

                List<AllReimbursementListData> allReimbursementListDatas = new List<AllReimbursementListData>();

                foreach (var data in db_results)
                {
                    var row = new AllReimbursementListData();
                    row.EnrollPaymentNo = data.enrolledpaymentno;
                    row.PaymentNoCode = data.paymentnoCode;
                    row.ClinicName = data.clinicName;
                    row.ReimbursementType = data.medicalReimbursementType;
                    // requestedDate is formatted as dd/MM/yyyy and the amount as its ToString
                    // text, so both reach the caller as strings.
                    row.RequestedDate = data.requestedDate.ToString("dd/MM/yyyy");
                    row.ReimbursementAmount = data.reimbursementAmount.ToString();

                    allReimbursementListDatas.Add(row);
                }

                jsonContent = new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(allReimbursementListDatas);
                statusMsg = Controller_Common.getMessage("0", "Success");
                responseData = Controller_Common.getResponse(jsonContent, statusMsg);
                return responseData;

            }
            catch (Exception ex)
            {
                statusMsg = Controller_Common.getMessage("107", ex.Message);
                responseData = Controller_Common.getResponse(jsonContent, statusMsg);
                return responseData;
            }
        }

        /// <summary>
        /// Builds one enrollment payment record from any one of its five installment codes. The
        /// record has header figures, five installment rows and the monthly enrollment counts, and
        /// is returned as a one-element list.
        /// </summary>
        public static String GetEnrollPaymentDataByNo(String EnrollPaymentCodeNo)
        {
            // totalRound is the number of equal installments. The detail list gets totalRound + 1
            // entries, indexes 0 to 4, with the last one for the final payment.
            int totalRound = 4;
            String responseData = "";
            String statusMsg = "";
            String data = "";

            try
            {
                LINQ_EMRDataContext db = new LINQ_EMRDataContext();
                var serializer = new System.Web.Script.Serialization.JavaScriptSerializer();
                // The code is compared against all five code columns, and the first active row
                // matching any of them is the header. No match throws "Not Found".
                EMR_EnrolledPaymentView HeaderData = db.EMR_EnrolledPaymentViews.Where(
                    c => c.Active == true && (c.Code_First == EnrollPaymentCodeNo || c.Code_Second == EnrollPaymentCodeNo || c.Code_Third == EnrollPaymentCodeNo || c.Code_Fourth == EnrollPaymentCodeNo || c.Code_Last == EnrollPaymentCodeNo)).FirstOrDefault();
                List<ReimbursementHeaderData> reimbursementHeaderDatas = new List<ReimbursementHeaderData>();

                if (HeaderData == null)
                    throw new Exception("Not Found");

                // The clinic's code and name come from the station view. A header whose ClinicID
                // has no active station fails on the next reads with "107".
                EMR_StationView station = db.EMR_StationViews.Where(c => c.Active == true && c.StationID == HeaderData.ClinicID).FirstOrDefault();
                ReimbursementHeaderData data2 = new ReimbursementHeaderData();
                // Enumerable.Range creates five empty detail objects up front, so the fixed index
                // assignments below find an entry at each index.
                data2.EnrollDetailData = Enumerable.Range(0, totalRound + 1).Select(i => new ReimbursementDetailData()).ToList();
                data2.EnrollPaymentNo = HeaderData.EnrolledPaymentNo;
                data2.ClinicCode = station.StationCode;
                data2.ClinicName = station.StationName;
                data2.BudgetYear = HeaderData.BudgetYear.ToString();
                data2.AIP = HeaderData.EnrolledPerson.ToString();
                data2.ReimbursementRatePerPerson = HeaderData.BudgetPerPerson.ToString();
                data2.ReimbursementPaymentByYear = HeaderData.TotalBudget.ToString();
                data2.SFPercentReimbursementPayment = HeaderData.SFPercentBudget.ToString();

                // The label tells which column matched, testing the columns in order from first to
                // fourth. A code found only in Code_Last falls through to "Last Payment".
                data2.MedicalReimbursementType = HeaderData.Code_First == EnrollPaymentCodeNo ? "1st Payment" :
                                                 HeaderData.Code_Second == EnrollPaymentCodeNo ? "2nd Payment" :
                                                 HeaderData.Code_Third == EnrollPaymentCodeNo ? "3rd Payment" :
                                                 HeaderData.Code_Fourth == EnrollPaymentCodeNo ? "4th Payment" : "Last Payment";

                // The installment details below are read from this second lookup by
                // EnrolledPaymentNo, not from HeaderData.
                EMR_EnrolledPaymentView detail_info = db.EMR_EnrolledPaymentViews.Where(
                    c => c.Active == true && c.EnrolledPaymentNo == HeaderData.EnrolledPaymentNo).FirstOrDefault();

                data2.EnrollDetailData[0].PaymentNoCode = detail_info.Code_First;
                data2.EnrollDetailData[0].ReimbursementType = "1st Payment";
                // Each of the first four installments is SFPercentBudget divided by totalRound, so
                // a budget of 1000 gives 250 per installment. The last entry uses FinalPayment
                // instead of a share.
                data2.EnrollDetailData[0].ReimbursementAmount = (detail_info.SFPercentBudget / totalRound).ToString();
                // The stored status maps as follows: the text "NULL" and "New" become "N/A";
                // "Requested" and "Used" become "PENDING"; anything else, including an actual
                // null, becomes "PAID".
                data2.EnrollDetailData[0].Status = detail_info.Status_First == "NULL" ? "N/A" : detail_info.Status_First == "New" ? "N/A" : detail_info.Status_First == "Requested" ? "PENDING" : detail_info.Status_First == "Used" ? "PENDING" : "PAID";
                // Every installment row gets the same RequestedDate: the row's ModifiedOn in the
                // default ToString format of the current culture.
                data2.EnrollDetailData[0].RequestedDate = detail_info.ModifiedOn.ToString();

                data2.EnrollDetailData[1].PaymentNoCode = detail_info.Code_Second;
                data2.EnrollDetailData[1].ReimbursementType = "2nd Payment";
                data2.EnrollDetailData[1].ReimbursementAmount = (detail_info.SFPercentBudget / totalRound).ToString();
                data2.EnrollDetailData[1].Status = detail_info.Status_Second == "NULL" ? "N/A" : detail_info.Status_Second == "New" ? "N/A" : detail_info.Status_Second == "Requested" ? "PENDING" : detail_info.Status_Second == "Used" ? "PENDING" : "PAID";
                data2.EnrollDetailData[1].RequestedDate = detail_info.ModifiedOn.ToString();

                data2.EnrollDetailData[2].PaymentNoCode = detail_info.Code_Third;
                data2.EnrollDetailData[2].ReimbursementType = "3rd Payment";
                data2.EnrollDetailData[2].ReimbursementAmount = (detail_info.SFPercentBudget / totalRound).ToString();
                data2.EnrollDetailData[2].Status = detail_info.Status_Third == "NULL" ? "N/A" : detail_info.Status_Third == "New" ? "N/A" : detail_info.Status_Third == "Requested" ? "PENDING" : detail_info.Status_Third == "Used" ? "PENDING" : "PAID";
                data2.EnrollDetailData[2].RequestedDate = detail_info.ModifiedOn.ToString();

                data2.EnrollDetailData[3].PaymentNoCode = detail_info.Code_Fourth;
                data2.EnrollDetailData[3].ReimbursementType = "4th Payment";
                data2.EnrollDetailData[3].ReimbursementAmount = (detail_info.SFPercentBudget / totalRound).ToString();
                data2.EnrollDetailData[3].Status = detail_info.Status_Fourth == "NULL" ? "N/A" : detail_info.Status_Fourth == "New" ? "N/A" : detail_info.Status_Fourth == "Requested" ? "PENDING" : detail_info.Status_Fourth == "Used" ? "PENDING" : "PAID";
                data2.EnrollDetailData[3].RequestedDate = detail_info.ModifiedOn.ToString();

                data2.EnrollDetailData[4].PaymentNoCode = detail_info.Code_Last;
                data2.EnrollDetailData[4].ReimbursementType = "Last Payment";
                data2.EnrollDetailData[4].ReimbursementAmount = detail_info.FinalPayment.ToString();
                data2.EnrollDetailData[4].Status = detail_info.Status_Fourth == "NULL" ? "N/A" : detail_info.Status_Fourth == "New" ? "N/A" : detail_info.Status_Fourth == "Requested" ? "PENDING" : detail_info.Status_Fourth == "Used" ? "PENDING" : "PAID";
                data2.EnrollDetailData[4].RequestedDate = detail_info.ModifiedOn.ToString();

                List<ReimbursementMonthlyData> reimbursementMonthlyDatas = new List<ReimbursementMonthlyData>();

                // The monthly rows are taken in whatever order the view returns, since there is no
                // OrderBy.
                List<EMR_EnrolledMonthlyPaymentView> listMonthlyInfoView = db.EMR_EnrolledMonthlyPaymentViews.Where(
                    c => c.Active == true && c.EnrolledPaymentNo == HeaderData.EnrolledPaymentNo).ToList();

                foreach (var mothlyinfo in listMonthlyInfoView)
                {
                    var row = new ReimbursementMonthlyData();
                    // Month is converted with Convert.ToDateTime and shown as yyyy-MM, so a null
                    // month appears as "0001-01".
                    DateTime monthdatetime = Convert.ToDateTime(mothlyinfo.Month);
                    row.EnrollMonthName = monthdatetime.ToString("yyyy-MM");
                    row.EnrollinContract = mothlyinfo.EnrolledPerson.ToString();
                    row.MonthlyEnroll = mothlyinfo.EnrolledCount.ToString();
                    // TotalPatientNo is always the placeholder "-" in this response.
                    row.TotalPatientNo = "-";
                    reimbursementMonthlyDatas.Add(row);
                }
                data2.EnrollMonthlyData = reimbursementMonthlyDatas;

                // The single header is wrapped in a list, so callers receive a JSON array with one
                // element.
                reimbursementHeaderDatas.Add(data2);

                data = new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(reimbursementHeaderDatas);

                statusMsg = Controller_Common.getMessage("0", "Success");
                responseData = Controller_Common.getResponse(data, statusMsg);
                return responseData;
            }
            catch (Exception ex)
            {
                statusMsg = Controller_Common.getMessage("107", ex.Message);
                responseData = Controller_Common.getResponse(data, statusMsg);
                return responseData;
            }
        }

        /// <summary>
        /// Computes whole years from Dob to now and returns them as padded text, for example " 30
        /// Year(s)  ", with one leading space and two trailing spaces.
        /// </summary>
        public static String CalculateAgeYear(DateTime Dob)
        {
            DateTime Now = DateTime.Now;
            // The elapsed ticks are turned into a DateTime counted from 1 January of year 1, and 1
            // is subtracted from its year. For example, 30 years and 2 months elapsed lands in
            // year 31, which gives 30. Because the span is laid over the calendar from year 1,
            // leap days can shift the result by one close to a birthday. A Dob later than now
            // gives negative ticks, and the DateTime constructor throws
            // ArgumentOutOfRangeException.
            int calcualatedTotalYears = new DateTime(DateTime.Now.Subtract(Dob).Ticks).Year - 1;
            return string.Format(" {0} Year(s)  ", calcualatedTotalYears);
        }

        /// <summary>
        /// Sends one fee-for-service OPD claim to a remote API. It loads the claim by number, finds
        /// the clinic contract covering the claim date, and builds a header from both. It then adds
        /// detail rows from the FeeForServiceOPDDetailList procedure, each with its lab items from
        /// feeForServiceLabList. Finally it serializes the result with System.Text.Json and POSTs
        /// it.
        /// </summary>
        public static string UploadfeeForServicetoCore(string ClaimNo)
        {
            String jsonContent = "";
            String statusMsg = "";
            String responseData = "";

            try
            {
                LINQ_EMRDataContext db = new LINQ_EMRDataContext();
                LINQ_MasterDataContext db_master = new LINQ_MasterDataContext();

                FeeForServiceOPD cr = new FeeForServiceOPD();

                // The claim is found by exact FeeForServiceNo among active rows. No match throws
                // "Claim Not Found", reported as "107".
                EMR_FeeForService_OPD claimRecord = db.EMR_FeeForService_OPDs
                                                        .Where(c => c.Active == true && c.FeeForServiceNo == ClaimNo)
                                                        .FirstOrDefault();

                if (claimRecord == null)
                    throw new Exception("Claim Not Found");

                // The contract must belong to the claim's station and cover FeeForServiceOn, with
                // both ends inclusive. With overlapping contracts, the first row returned is used.
                // A null FeeForServiceOn cannot satisfy the SQL comparison, so it ends in
                // "Contract Not Found".
                Mst_ContractView contractView = db_master.Mst_ContractViews
                                                         .Where(c => c.Clinic_ID == claimRecord.StationID 
                                                                && (claimRecord.FeeForServiceOn >= c.Contract_StartDate && claimRecord.FeeForServiceOn <= c.Contract_EndDate)
                                                                && c.Active == true)
                                                         .FirstOrDefault();
                if (contractView == null)
                    throw new Exception("Contract Not Found");

                // FeeForServiceOn is read with .Value, and FromDate and ToDate are cast to
                // DateTime. A null in any of them throws InvalidOperationException and stops the
                // upload before anything is sent.
                cr.requestDate = claimRecord.FeeForServiceOn.Value;
                cr.feeForServiceNo = claimRecord.FeeForServiceNo;
                cr.clinicId = contractView.Clinic_ID;
                // approveAmount is sent as zero; only requestAmount is filled from the claim.
                cr.approveAmount = 0.0;
                cr.clinicCode = contractView.StationCode;
                cr.hospitalclinicName = contractView.StationName;
                cr.townshipCode = contractView.TownshipCode;
                cr.townshipName = contractView.TownshipName;
                cr.officeCode = contractView.OfficeCode;
                cr.requestAmount = Convert.ToDouble(claimRecord.TotalCost);
                cr.FromDate = (DateTime)claimRecord.FromDate;
                cr.toDate = (DateTime)claimRecord.ToDate;
                cr.paymentMethod = contractView.Payment_Method;
                cr.accountHolderName = contractView.Acc_Holder_Name;
                cr.accountNumber = contractView.Acc_No;
                cr.representativeName = contractView.Representative_Name;

                // The detail rows come from the stored procedure for this claim number, one per
                // invoice; each row then triggers its own lab-item query below.
                List<FeeForServiceOPDDetailListResult> invoiceListData = db.FeeForServiceOPDDetailList(ClaimNo).ToList();

                List<FeeForServiceOPDDetailObj> feeForServiceOPDDetailObjs = new List<FeeForServiceOPDDetailObj>();

                foreach (var result1 in invoiceListData)
                {
                    FeeForServiceOPDDetailObj lcc = new FeeForServiceOPDDetailObj();
                    lcc.visitDate = (DateTime)result1.visitDate;
                    lcc.InvoiceNo = result1.InvoiceNo;
                    lcc.eessn = result1.eessn;
                    lcc.PatientName = result1.PatientName;
                    lcc.gender = result1.gender;
                    lcc.VisitType = result1.VisitType;
                    // Convert.ToInt32 and the Convert.ToDecimal calls below turn null columns into
                    // 0, so missing costs are sent as zero.
                    lcc.age = Convert.ToInt32(result1.age);
                    lcc.Establishment = result1.Establishment;
                    lcc.VisitNo = result1.VisitNo;
                    lcc.DiagnosisNote = result1.DiagnosisNote;
                    lcc.ssbCode = result1.ssbCode;
                    lcc.OPDCost = Convert.ToDecimal(result1.OPDCost);

                    lcc.ECGCost = Convert.ToDecimal(result1.ECGCost);
                    lcc.UCGCost = Convert.ToDecimal(result1.UCGCost);
                    lcc.USGCost = Convert.ToDecimal(result1.USGCost);
                    lcc.LabCost = Convert.ToDecimal(result1.LabCost);
                    lcc.XRayCost = Convert.ToDecimal(result1.XRayCost);
                    lcc.OGTTCost = Convert.ToDecimal(result1.OGTTCost);
                    lcc.RBSCost = Convert.ToDecimal(result1.RBSCost);
                    lcc.OtherCost = Convert.ToDecimal(result1.OtherCost);

                    lcc.totalCost = Convert.ToDecimal(result1.totalCost);
                    // Each service flag is true only when the column equals 1; any other value,
                    // including null, becomes false.
                    lcc.opdvisit = result1.opdvisit == 1 ? true : false;
                    lcc.EI = result1.EI == 1 ? true : false;
                    lcc.IM = result1.IM == 1 ? true : false;
                    lcc.IV = result1.IV == 1 ? true : false;
                    lcc.infusion = result1.Infusion == 1 ? true : false;
                    lcc.Antibiotic = result1.Antibiotic == 1 ? true : false;
                    lcc.drugs = result1.drugs == 1 ? true : false;
                    lcc.lab = result1.Lab == 1 ? true : false;
                    lcc.urgentCare = result1.UrgentCare == 1 ? true : false;
                    lcc.nebulizer = result1.Nebulizer == 1 ? true : false;
                    lcc.minorSurgery = result1.MinorSurgery == 1 ? true : false;
                    lcc.dressing = result1.Dressing == 1 ? true : false;
                    lcc.hsa1 = result1.hsa1 == 1 ? true : false;
                    lcc.hsa2 = result1.hsa2 == 1 ? true : false;
                    lcc.refHplGov = result1.refHplGov == 1 ? true : false;
                    lcc.refHplPvt = result1.refHplPvt == 1 ? true : false;
                    lcc.refSpGov = result1.refSpGov == 1 ? true : false;
                    lcc.refSpPvt = result1.refSpPvt == 1 ? true : false;
                    lcc.medLeave = result1.medLeave == 1 ? true : false;
                    // pharmacy is taken from the same drugs column as drugs, so the two flags
                    // always match.
                    lcc.pharmacy = result1.drugs == 1 ? true : false;

                    lcc.feeForServiceLabDetailList = new List<FeeForServiceLabDetail>();
                    // Lab items are fetched per invoice using both the claim number and the
                    // invoice number, and are nested under that invoice's detail object.
                    List<feeForServiceLabListResult> invoiceLabListData = db.feeForServiceLabList(ClaimNo, lcc.InvoiceNo).ToList();

                    foreach (var result2 in invoiceLabListData)
                    {
                        FeeForServiceLabDetail lcc2 = new FeeForServiceLabDetail();
                        lcc2.InvoiceNo = result2.InvoiceNo;
                        lcc2.ItemGroupName = result2.ItemGroupName;
                        lcc2.ItemName = result2.ItemName;
                        lcc2.TotalCost = Convert.ToDecimal(result2.TotalCost);

                        lcc.feeForServiceLabDetailList.Add(lcc2);
                    }

                    feeForServiceOPDDetailObjs.Add(lcc);
                }

                FeeForServiceOPDinput ddd = new FeeForServiceOPDinput { feeForServiceOPDHeader = cr, feeForServiceOPDDetailObjs = feeForServiceOPDDetailObjs };

                // System.Text.Json with default options keeps the C# property names as written and
                // writes DateTime values as ISO 8601 text. The JSON sent out therefore differs in
                // date form from the JavaScriptSerializer output used for this method's own
                // response.
                var json = System.Text.Json.JsonSerializer.Serialize(ddd);

                // The target URL is read from the ClaimFFSOPDAPI app setting on every call, so
                // changing the setting redirects uploads without a rebuild.
                var ae = ConfigurationManager.AppSettings["ClaimFFSOPDAPI"];

                var apiUrl = ae;

                var client = new RestClient(apiUrl);
                // An empty resource path posts to the configured URL itself, and the JSON text is
                // attached as the raw request body.
                var request = new RestRequest("", Method.Post);
                request.AddHeader("content-type", "application/json");
                request.AddParameter("application/json", json, ParameterType.RequestBody);
                // RestSharp's Execute reports HTTP errors and transport failures through the
                // response instead of throwing. The status check below is therefore what turns
                // them into a failure.
                RestResponse response = client.Execute(request);
                var result = response.Content;

                // Any non-success status, including a failed connection, throws " Fail", so the
                // caller gets "107" without the remote body.
                if (!response.IsSuccessStatusCode)
                    throw new Exception(" Fail");

                // The content returned to the caller is the whole serialized RestResponse object,
                // not just the remote body held in response.Content.
                jsonContent = new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(response);

                statusMsg = Controller_Common.getMessage("0", "Success");
                responseData = Controller_Common.getResponse(jsonContent, statusMsg);
                return responseData;
            }
            catch (Exception ex)
            {
                statusMsg = Controller_Common.getMessage("107", ex.Message);
                responseData = Controller_Common.getResponse(jsonContent, statusMsg);
                return responseData;
            }
        }

        /// <summary>
        /// Sends one lab claim to a remote API. It loads the claim and its covering contract, lists
        /// each claim item as an invoice entry with patient, employer and follow-up visit data, and
        /// collects the billing items of each invoice into one flat list. It then serializes
        /// everything with System.Text.Json and POSTs it.
        /// </summary>
        public static string UploadLabClaimToCore(string LabClaimNo)
        {
            String jsonContent = "";
            String statusMsg = "";
            String responseData = "";

            try
            {
                LINQ_EMRDataContext db = new LINQ_EMRDataContext();
                LINQ_BillingDataContext db_bill = new LINQ_BillingDataContext();
                LINQ_MasterDataContext db_master = new LINQ_MasterDataContext();

                ContractLabCostRequestInfo cr = new ContractLabCostRequestInfo();

                // The claim is matched by exact LabClaimNo among active rows; no match throws
                // "Claim Not Found".
                EMR_LabClaim claimRecord = db.EMR_LabClaims
                                                        .Where(c => c.Active == true && c.LabClaimNo == LabClaimNo)
                                                        .FirstOrDefault();

                if (claimRecord == null)
                    throw new Exception("Claim Not Found");

                // The contract rule is the same as in UploadfeeForServicetoCore: same station,
                // LabClaimOn inside the contract dates inclusive, first active match, otherwise
                // "Contract Not Found".
                Mst_ContractView contractView = db_master.Mst_ContractViews
                                                         .Where(c => c.Clinic_ID == claimRecord.StationID
                                                                && (claimRecord.LabClaimOn >= c.Contract_StartDate && claimRecord.LabClaimOn <= c.Contract_EndDate)
                                                                && c.Active == true)
                                                         .FirstOrDefault();
                if (contractView == null)
                    throw new Exception("Contract Not Found");

                cr.requestDate = claimRecord.LabClaimOn.Value;
                cr.LabClaimNo = claimRecord.LabClaimNo;
                cr.clinicId = contractView.Clinic_ID;
                cr.approveAmount = "";
                cr.clinicCode = contractView.StationCode;
                cr.hospitalClinicName = contractView.StationName;
                cr.townshipName = contractView.TownshipName;
                cr.townshipCode = contractView.TownshipCode;
                cr.officeCode = contractView.OfficeCode;
                // requestAmount and approveAmount are strings in this model, unlike the double
                // values in the fee-for-service header; approveAmount is sent empty.
                cr.requestAmount = claimRecord.TotalCost.ToString();
                cr.FromDate = (DateTime)claimRecord.FromDate;
                cr.toDate = (DateTime)claimRecord.ToDate;
                cr.remark = claimRecord.Remark;
                cr.paymentMethod = contractView.Payment_Method;
                cr.accountHolderName = contractView.Acc_Holder_Name;
                cr.accountNumber = contractView.Acc_No;
                cr.representativeName = contractView.Representative_Name;

                List<OrderInvoiceInfo> invoiceListData = new List<OrderInvoiceInfo>();
                List<LabItemInfoData> labItemListData = new List<LabItemInfoData>();

                // All active items of the claim are loaded at once; each one then triggers several
                // per-item queries in the loop.
                List<EMR_LabClaimItemView> lab_claim_items = db.EMR_LabClaimItemViews.Where(
                    c => c.Active == true && c.LabClaimNo == LabClaimNo
                    ).ToList();

                // totalPatient is the number of claim item rows, as text, so two items for the
                // same person count twice.
                cr.totalPatient = lab_claim_items.Count().ToString();

                foreach (var labClaimItem in lab_claim_items)
                {
                    // The patient is found by PerSSINo and the lab visit by VisitNo. The lab
                    // visit's FollowUpVisitNo then picks a visit view, whose station name is sent
                    // as the ward. The VisitNo reported is that follow-up number. A missing
                    // patient or visit makes the reads below throw, and the upload fails with
                    // "107".
                    EMR_PatientDetail patient = db.EMR_PatientDetails.Where(c => c.Active == true && c.PerSSINo == labClaimItem.PerSSINo).FirstOrDefault();
                    EMR_Visit lab_visitInfo = db.EMR_Visits.Where(c => c.Active == true && c.VisitNo == labClaimItem.VisitNo).FirstOrDefault();
                    EMR_VisitView VisitInfoView = db.EMR_VisitViews.Where(c => c.Active == true && c.VisitNo == lab_visitInfo.FollowUpVisitNo).FirstOrDefault();

                    OrderInvoiceInfo lab_patientInfo = new OrderInvoiceInfo();
                    lab_patientInfo.InvoiceNo = labClaimItem.InvoiceNo;
                    lab_patientInfo.visitDate = (DateTime)labClaimItem.InvoiceDate;
                    lab_patientInfo.eessn = labClaimItem.PerSSINo;
                    lab_patientInfo.PatientName = labClaimItem.PatientName;
                    lab_patientInfo.Establishment = patient.Establishment;
                    lab_patientInfo.VisitNo = lab_visitInfo.FollowUpVisitNo;
                    // DiagnosisNote is sent empty, and totalCost and requestCost both carry the
                    // item's TotalCost text.
                    lab_patientInfo.DiagnosisNote = "";
                    lab_patientInfo.ward = VisitInfoView.StationName;
                    lab_patientInfo.totalCost = labClaimItem.TotalCost.ToString();
                    lab_patientInfo.requestCost = labClaimItem.TotalCost.ToString();
                    lab_patientInfo.erssn = patient.EmployerCodeNo;

                    invoiceListData.Add(lab_patientInfo);

                    // Every active billing item of the invoice is added to one flat list for the
                    // whole claim. The receiving side can tie each item to its invoice only
                    // through invoiceNo.
                    List<EMR_InvoiceItemView> itemInfos = db_bill.EMR_InvoiceItemViews.Where(c => c.Active == true && c.InvoiceID == labClaimItem.InvoiceID).ToList();

                    foreach (var labInfo in itemInfos)
                    {
                        LabItemInfoData labInfoData = new LabItemInfoData();
                        labInfoData.invoiceNo = labInfo.InvoiceNo;
                        labInfoData.itemGroupName = labInfo.ItemGroupName;
                        labInfoData.itemName = labInfo.ItemName;
                        labInfoData.totalCost = labInfo.TotalCost.ToString();
                        labInfoData.remark = labInfo.Remarks;
                        labItemListData.Add(labInfoData);
                    }

                }

                ContractLabCostInfoData ddd = new ContractLabCostInfoData { contractLabCostRequestInfo = cr, orderInvoicedInfoList = invoiceListData, labItemInfoList = labItemListData };

                // As in the fee-for-service upload, System.Text.Json with default options produces
                // the request body; the URL comes from the ClaimLabAPI app setting.
                var json = System.Text.Json.JsonSerializer.Serialize(ddd);

                var ae = ConfigurationManager.AppSettings["ClaimLabAPI"];

                var apiUrl = ae;

                var client = new RestClient(apiUrl);
                var request = new RestRequest("", Method.Post);
                request.AddHeader("content-type", "application/json");
                request.AddParameter("application/json", json, ParameterType.RequestBody);
                RestResponse response = client.Execute(request);
                var result = response.Content;

                // A non-success status or transport failure throws " Fail", and the caller gets
                // "107"; on success the serialized RestResponse object is returned.
                if (!response.IsSuccessStatusCode)
                    throw new Exception(" Fail");

                jsonContent = new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(response);

                statusMsg = Controller_Common.getMessage("0", "Success");
                responseData = Controller_Common.getResponse(jsonContent, statusMsg);
                return responseData;
            }
            catch (Exception ex)
            {
                statusMsg = Controller_Common.getMessage("107", ex.Message);
                responseData = Controller_Common.getResponse(jsonContent, statusMsg);
                return responseData;
            }
        }
    }
}
