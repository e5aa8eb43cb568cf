/*
 * Builds the data for one visit's medical certificate and returns it as JSON text, or an empty
 * string when the visit ID matches nothing. GetMedicalCertificate reads the visit row from the EMR
 * context. It then adds patient details, vital signs, clinical notes, the passport ID and family,
 * social and past history from that context. The invoice and order items come from the billing
 * context. Everything is first gathered into a MedicalCertificateReportObject, then copied field
 * by field into a JObject whose text is returned. Most note lists are turned into HTML list
 * fragments with each entry HTML-encoded, so the JSON carries ready-made markup.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Management;
using BRARETRO.Modules.EMR.LINQs;
using System.Text.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Dynamic;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMRVisit
    {
        /// <summary>
        /// Returns the JSON text for the visit, or "" when no row in EMR_VisitForAllDataViews has
        /// this VisitID.
        /// </summary>
        public static string GetMedicalCertificate(string visitID)
        {
            // Two data contexts are used: db serves invoices and orders, while EMRDB serves visit,
            // patient and clinical tables.
            var db = new BRARETRO.Modules.EMR.LINQs.LINQ_BillingDataContext();
            var EMRDB = new LINQ_EMRDataContext();
            // FirstOrDefault yields null when no row matches, and that case falls through to the
            // empty-string branch.
            var the_visit = EMRDB.EMR_VisitForAllDataViews.Where(c => c.VisitID == visitID).FirstOrDefault();
            string html = "";
            if (the_visit != null)
            {
                var Data = new MedicalCertificateReportObject();
                Data.VisitID = the_visit.VisitID;
                Data.VisitNo = the_visit.VisitNo;
                Data.InvoiceNo = the_visit.InvoiceNo;
                Data.PatientName = the_visit.PatientName;
                Data.Age = Controller_EMRVisit.CalculateAge(Convert.ToDateTime(the_visit.DateOfBirth));
                // The pattern uses a 12-hour clock with a designator, so 14:05 is written as 02:05
                // PM, with the designator text taken from the current culture.
                Data.VisitOn = the_visit.VisitOn.Value.ToString("dd/MM/yyyy hh:mm tt");


                // Without an invoice date, the time of generating the certificate stands in as
                // InvoiceOn.
                if (the_visit.InvoiceDate == null)
                {
                    Data.InvoiceOn = DateTime.Now.ToString("dd/MM/yyyy hh:mm tt");
                }
                else
                    Data.InvoiceOn = the_visit.InvoiceDate.Value.ToString("dd/MM/yyyy hh:mm tt");

                Data.Status = the_visit.InvoiceStatus;

                Data.PaitentNo = the_visit.PatientNo;
                Data.PerSSINo = the_visit.PerSSINo;
                Data.DoctorNo = the_visit.DoctorNo;
                Data.DoctorContact = the_visit.EmergencyContact;
                // Patient details are matched by the visit's PatientID, taking the first row
                // found.
                var patientdetails = EMRDB.EMR_PatientDetails.Where(c => c.PatientID == the_visit.PatientID).FirstOrDefault();
                Data.Sex = patientdetails.Gender;
                Data.Contact = patientdetails.MobileNo;
                Data.dob = patientdetails.DateOfBirth.Value.ToString("dd/MM/yyyy");
                Data.BloodGroup = patientdetails.BloodGroup;
                // Only an Active invoice for this visit is considered; when none exists,
                // FinalInvoiceDate is not assigned here.
                var invoice = db.EMR_Invoices.Where(c => c.VisitID == the_visit.VisitID && c.Active == true).FirstOrDefault();
                if (invoice != null)
                {
                    // LastAction is split on '~', and the second piece becomes FinalInvoiceDate:
                    // "A~B" gives "B", "A~B~C" also gives "B", and text with no '~' gives one
                    // piece and therefore "".
                    var str = Convert.ToString(invoice.LastAction).Split('~');
                    if (str.Length == 1)
                    {
                        Data.FinalInvoiceDate = "";

                    }
                    else
                    {
                        Data.FinalInvoiceDate = str[1];
                    }

                }
                // Vital signs take the first row for the visit, with no Active filter and no
                // ordering.
                var vital_signs = EMRDB.EMR_VitalSigns.Where(c => c.VisitID == visitID ).FirstOrDefault();
                Data.height = vital_signs.Height;
                Data.Weight = vital_signs.Weight;
                // Blood pressure joins the two readings with " / ", so 120 and 80 become "120 /
                // 80".
                Data.Bp = vital_signs.Systolic + " / " + vital_signs.Diastolic;
                Data.Pulse = vital_signs.Pulse;                
                Data.Temperature = vital_signs.Temperature;
                Data.Respiratory = vital_signs.Respiratory;
                Data.Oxygen = vital_signs.Oxygen;
                Data.Pain = vital_signs.Pain;
                Data.VitalsingID = vital_signs.VitalSignID;
                var Complaints = "";
                // Active complaints are listed oldest first by CreatedOn, with each description
                // encoded into an li item; with no rows, the result is "<ul></ul>".
                var complaints = EMRDB.EMR_Complaints.Where(c => c.VisitID == visitID && c.Active == true).OrderBy(c => c.CreatedOn).ToList();
                foreach (var complaint in complaints)
                {
                    Complaints = Complaints + "<li>" + HttpUtility.HtmlEncode(complaint.ComplaintDescription) + "</li>";
                }
                Data.Complaints = "<ul>" + Complaints + "</ul>";
                var Diagnosis = "";
                // Diagnosis notes, doctor comments, physical exams, progress notes and the three
                // history lists below all follow the same pattern as the complaints: Active rows
                // for this visit, ordered by CreatedOn, each encoded into an li item inside a ul.
                var diagnosis = EMRDB.EMR_Diagnosis.Where(c => c.VisitID == visitID && c.Active == true).OrderBy(c => c.CreatedOn).ToList();
                foreach (var complaint in diagnosis)
                {
                    Diagnosis = Diagnosis + "<li>" + HttpUtility.HtmlEncode(complaint.DiagnosisNote) + "</li>";
                }
                Data.Diagnosis = "<ul>" + Diagnosis + "</ul>";
                var doc_comment = "";
                var doc_comments = EMRDB.EMR_DocComments.Where(c => c.VisitID == visitID && c.Active == true).OrderBy(c => c.CreatedOn).ToList();
                foreach (var comment in doc_comments)
                {
                    doc_comment = doc_comment + "<li>" + HttpUtility.HtmlEncode(comment.Commnet) + "</li>";
                }
                Data.DocComment = "<ul>" + doc_comment + "</ul>";


                var exam = "";
                var exams = EMRDB.EMR_PhysicalExams.Where(c => c.VisitID == visitID && c.Active == true).OrderBy(c => c.CreatedOn).ToList();
                foreach (var comment in exams)
                {
                    exam = exam + "<li>" + HttpUtility.HtmlEncode(comment.ExamDescription) + "</li>";
                }
                Data.PysicalExam = "<ul>" + exam + "</ul>";

                var progress = "";
                var progresses = EMRDB.EMR_ProgressNotes.Where(c => c.VisitID == visitID && c.Active == true).OrderBy(c => c.CreatedOn).ToList();
                foreach (var comment in progresses)
                {
                    progress = progress + "<li>" + HttpUtility.HtmlEncode(comment.Progress) + "</li>";
                }
                Data.ProgressNote = "<ul>" + progress + "</ul>";




                // for family history 

                var Historys = "";
                var Familyhistorys = EMRDB.EMR_FamilyHistories.Where(c => c.VisitID == visitID && c.Active == true).OrderBy(c => c.CreatedOn).ToList();
                foreach (var Familyhistory in Familyhistorys)
                {
                    Historys = Historys + "<li>" + HttpUtility.HtmlEncode(Familyhistory.FamilyHistory) + "</li>";
                }
                Data.FamilyHistory = "<ul>" + Historys + "</ul>";

                var Historys2 = "";
                var SocialHistorys = EMRDB.EMR_SocialHistories.Where(c => c.VisitID == visitID && c.Active == true).OrderBy(c => c.CreatedOn).ToList();
                foreach (var SocialHistory in SocialHistorys)
                {
                    Historys2 = Historys2 + "<li>" + HttpUtility.HtmlEncode(SocialHistory.SocialHistory) + "</li>";
                }
                Data.SocialHistory = "<ul>" + Historys2 + "</ul>";

                var Alleryges = "";
                // Allergies are kept as plain text rather than HTML: the type names are joined
                // with a trailing comma and are not encoded, so "Dust" and "Pollen" give
                // "Dust,Pollen,", and no rows give "".
                var Alleryges1 = EMRDB.EMR_AllergyViews.Where(c => c.VisitID == visitID && c.Active == true).OrderBy(c => c.CreatedOn).ToList();
                foreach (var Allergy in Alleryges1)
                {
                    Alleryges = Alleryges + Allergy.AllergyTypeName + ",";
                }
                Data.Allergies = Alleryges;


                var hist = "";
                // Past medical history is read twice: this query builds the HTML list for
                // MedicalHistory.
                var hist1 = EMRDB.EMR_PastMedicalHistories.Where(c => c.VisitID == visitID && c.Active == true).OrderBy(c => c.CreatedOn).ToList();
                foreach (var hist3 in hist1)
                {
                    hist = hist + "<li>" + HttpUtility.HtmlEncode(hist3.MedicalHistory) + "</li>";
                }
                Data.MedicalHistory = "<ul>" + hist + "</ul>";
                
                var hist22 = "";
                // This query builds the plain-text MedicalHistory1, where each entry is wrapped in
                // commas, so entries "A" and "B" give ",A,,B,".
                var hist33 = EMRDB.EMR_PastMedicalHistories.Where(c => c.VisitID == visitID && c.Active == true).OrderBy(c => c.CreatedOn).ToList();
                foreach (var med in hist33)
                {
                    hist22 = hist22 + "," + med.MedicalHistory + ",";
                }
                Data.MedicalHistory1 = hist22 ?? "";


                var med1 = "";

                // The order is looked up in the billing context by ReferenceID equal to the visit
                // ID, using the first Active match; with no order, both Medication and Treatment
                // stay as "<ul></ul>".
                var Order = db.EMR_OrderViews.Where(c => c.Active == true && c.ReferenceID == visitID).FirstOrDefault();
                if (Order != null)
                {
                    var orders1 = db.EMR_OrderItemViews.Where(c => c.OrderID == Order.OrderID && c.Active == true).OrderBy(c => c.CreatedOn).ToList();
                    foreach (var med in orders1)
                    {
                        // Each medication row holds the encoded item name, the quantity and the
                        // encoded unit label in separate column divs, wrapped in an li element.
                        med1 = med1 + "<div class='col-md-12 row'><li ><div class='col-md-3 ItemFrame'>" + HttpUtility.HtmlEncode(med.ItemName) + "</div><div class='col-md-1 padding'>" + med.Qty.ToString() + "</div><div class='col-md-2 uom'>" + HttpUtility.HtmlEncode(med.UomLabel) + "</div></li></div>";
                    }
                }



                Data.Medication = "<ul>" + med1 + "</ul>";


                Data.DoctorName = the_visit.DoctorName;


                var treatment = "";
                if (Order != null)
                {
                    // Treatment reads the same order's Active items again but keeps only each
                    // item's encoded name.
                    var orders2 = db.EMR_OrderItemViews.Where(c => c.OrderID == Order.OrderID && c.Active == true).OrderBy(c => c.CreatedOn).ToList();
                    foreach (var treat in orders2)
                    {
                        treatment = treatment + "<div class='col-md-12 row'><li ><div '>" + HttpUtility.HtmlEncode(treat.ItemName) + "</li></div>";

                    }

                }
                Data.Treatment = "<ul>" + treatment + "</ul>";

                // The passport number comes from the patient's Active ID rows whose IDtype is
                // exactly "Passport No"; otherwise it is "".
                var MOPID = EMRDB.EMR_Patient_IDs.Where(c => c.PatientID == the_visit.PatientID && c.Active==true && c.IDtype == "Passport No").FirstOrDefault();
                if (MOPID == null)
                {
                    Data.PassportNo = "";
                }
                else
                {
                    Data.PassportNo = MOPID.IDNo;
                }

                



                // Assigning a member on a dynamic JObject adds a JSON property of that name, so
                // each left-hand name below becomes an output key exactly as spelled. Renaming one
                // changes the JSON that callers read.
                dynamic jsonObject = new JObject();

                jsonObject.VisitID = Data.VisitID;
                jsonObject.VisitNo = Data.VisitNo;
                jsonObject.PatientName = Data.PatientName;
                jsonObject.Complaints = Data.Complaints;
                jsonObject.Age = Data.Age;
                jsonObject.BloodGroup = Data.BloodGroup;
                jsonObject.VisitOn = Data.VisitOn;
                jsonObject.InvoiceNo = Data.InvoiceNo;
                jsonObject.InvoiceOn = Data.InvoiceOn;
                jsonObject.Status = Data.Status;
                jsonObject.Diagnosis = Data.Diagnosis;
                jsonObject.DocComment = Data.DocComment;
                jsonObject.Medication = Data.Medication;
                jsonObject.PysicalExam = Data.PysicalExam;
                jsonObject.ProgressNote = Data.ProgressNote;
                jsonObject.FamilyHistory = Data.FamilyHistory;
                jsonObject.SocialHistory = Data.SocialHistory;
                jsonObject.Allergies = Data.Allergies;
                jsonObject.MedicalHistory = Data.MedicalHistory;
                jsonObject.PaitentNo = Data.PaitentNo;
                jsonObject.DoctorName = Data.DoctorName;
                jsonObject.dob = Data.dob;
                jsonObject.Sex = Data.Sex;
                jsonObject.height = Data.height;
                jsonObject.Weight = Data.Weight;
                jsonObject.Bp = Data.Bp;
                jsonObject.Pulse = Data.Pulse;
                jsonObject.Temperature = Data.Temperature;
                jsonObject.Oxygen = Data.Oxygen;
                jsonObject.Pain = Data.Pain;
                jsonObject.Respiratory = Data.Respiratory;
                jsonObject.Treatment = Data.Treatment;
                jsonObject.VitalsingID = Data.VitalsingID;
                jsonObject.Contact = Data.Contact;
                jsonObject.DoctorNo= Data.DoctorNo;
                jsonObject.DoctorContact = Data.DoctorContact;
                jsonObject.MedicalHistory1 = Data.MedicalHistory1;
                jsonObject.PassportNo = Data.PassportNo;
                jsonObject.FinalInvoiceDate = Data.FinalInvoiceDate;
                jsonObject.PerSSINo = Data.PerSSINo;

                // JObject.ToString produces indented JSON text, and that text is the method's
                // result.
                html = jsonObject.ToString();

            }
            else
            {
                html = "";
            }

            return html;

        }
    }
}
