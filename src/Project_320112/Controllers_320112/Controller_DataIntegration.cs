/*
 * Copies employee records from the data-integration database into EMR patient records, one page of
 * up to 1000 rows at a time, ordered by serialNo and starting at the offset passed as text. One
 * method creates a new patient for each employee. It fills address text from active township and
 * state lookups, and employer details from the employee's first employment-history entry. The
 * other method finds existing active patients by employee SSN and overwrites only the Myanmar
 * name. Both methods submit after every row and report "Success" or an "Error~" string instead of
 * throwing, so rows already submitted stay saved when a later row fails.
 */
using System;
using System.Linq;
using System.Web;
using BRARETRO.Modules.EMR.LINQs;


using System.Web.Configuration;
using System.Data.Linq;
using BRARETRO.Controllers;
using System.Globalization;
using System.Security.Cryptography;
using System.Net.Mail;
using RestSharp;



namespace BRARETRO.Modules.EMR.Controllers
{
    public class Controller_DataIntegration
    {
        /// <summary>
        /// Inserts one EMR_PatientDetail per employeeRegistration in the page. If from_record is
        /// not numeric, Convert.ToInt32 throws and the call returns an Error~ string. Example:
        /// "2000" processes rows 2001 to 3000 in serialNo order.
        /// </summary>
        public static string DataTrasfer_Patient(string RequestID,string from_record)
        {
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            LINQ_DataIntegrationDataContext di = new LINQ_DataIntegrationDataContext();

            try
            {
                // The last page may hold fewer than 1000 rows. An empty page inserts nothing and
                // still returns "Success".
                var data = di.employeeRegistrations.OrderBy(c=>c.serialNo).Skip(Convert.ToInt32(from_record)).Take(1000).ToList();

                foreach (var row in data)
                {
                    //Get EmployerID
                    var employerID = di.employmentHistories.Where(c => c.employeeId == row.id).Select(c => c.employerId).FirstOrDefault();

                    //Get townshipName MIMU
                    string addTownshipName = di.townships.Where(c => c.active == true && c.townshipCode == row.addTownship).Select(c => c.townshipNameMM).FirstOrDefault();
                    //Get stateName MIMU
                    string addStateName = di.stateRegions.Where(c => c.active == true && c.stateCode == row.addState).Select(c => c.stateNameMM).FirstOrDefault();


                    // If the employee has no employment history, or no employer row matches,
                    // erData is null. The employer lookups below then throw, and the catch returns
                    // Error~ for the whole call, although earlier rows of the page remain saved.
                    var erData = di.employerRegistrations.Where(c => c.id ==employerID).FirstOrDefault();

                    //Get employer townshipName MIMU
                    string erTownshipName = di.townships.Where(c => c.active == true && c.townshipCode == erData.addTownship).Select(c => c.townshipNameMM).FirstOrDefault();
                    //Get employer stateName MIMU
                    string erStateName = di.stateRegions.Where(c => c.active == true && c.stateCode == erData.addState).Select(c => c.stateNameMM).FirstOrDefault();

                    EMR_PatientDetail data1 = new EMR_PatientDetail();
                    // The entity gets a fresh GUID PatientID. Values assigned after InsertOnSubmit
                    // are still written, because the queued entity is only sent to the database at
                    // SubmitChanges.
                    data1 = new EMR_PatientDetail
                    {
                        CreatedBy = RequestID,
                        CreatedOn = DateTime.Now,
                        Active = true,

                        PatientID = System.Guid.NewGuid().ToString(),
                        LastAction = System.Guid.NewGuid().ToString()

                    };
                    db.EMR_PatientDetails.InsertOnSubmit(data1);


                    // The en-US culture is used so that the yyyy/MM/dd parse below does not depend
                    // on the server's culture.
                    System.Globalization.CultureInfo provider = new System.Globalization.CultureInfo("en-US");

                    data1.PatientNo = row.tempSSN;
                    data1.PerSSINo = row.employeeSSN;
                    data1.ModifiedBy = RequestID;
                    data1.ModifiedOn = DateTime.Now;
                    data1.LastAction = System.Guid.NewGuid().ToString();
                    data1.MRDType = "";
                    data1.FirstName = row.name;
                    data1.MiddleName = "";
                    data1.LastName = "";
                    data1.NameMyanmar = row.nameMyanmar;
                    data1.Guardian = row.motherName;
                    data1.Gender = row.gender;

                    string DOB = "";
                    // Builds a zero-padded yyyy/MM/dd string. For example, year 1990, month 3, day
                    // 15 gives "1990/03/15".
                    if (row.dobYear != null && row.dobMonth != null && row.dobDay != null)
                    {
                        DOB = row.dobYear.ToString() + "/" + (Convert.ToInt32(row.dobMonth) < 10 ? "0" : "") + Convert.ToInt32(row.dobMonth).ToString() + "/" + (Convert.ToInt32(row.dobDay) < 10 ? "0" : "") + Convert.ToInt32(row.dobDay).ToString();
                    }
                    else
                    {
                        // Missing parts default to 1920, 01 and 01. For example, year 1985, month
                        // null, day 7 gives "1985/01/07".
                        DOB = DOB + (row.dobYear == null ? "1920" : Convert.ToString(row.dobYear)) + "/" + (row.dobMonth == null ? "01" : (Convert.ToInt32(row.dobMonth) < 10 ? "0" : "") + Convert.ToInt32(row.dobMonth).ToString())
                           + "/" + (row.dobDay == null ? "01" : (Convert.ToInt32(row.dobDay) < 10 ? "0" : "") + Convert.ToInt32(row.dobDay).ToString());
                    }

                    DateTime DOBdate = DateTime.Today;
                    // If parsing fails, for example on "1990/02/31", TryParseExact sets DOBdate to
                    // DateTime.MinValue. The Today value assigned above does not survive.
                    DateTime.TryParseExact(DOB, "yyyy/MM/dd", provider, DateTimeStyles.None, out DOBdate);

                    data1.DateOfBirth = DOBdate;
                                        // These fields keep the raw parts. A null part becomes an
                                        // empty string through Convert.ToString.
                                        data1.DOB_DD = Convert.ToString(row.dobDay);
                    data1.DOB_MM = Convert.ToString(row.dobMonth);
                    data1.DOB_YYYY = Convert.ToString(row.dobYear);
                    // Only the exact value "male" gives "Mr.". Any other value, including null or
                    // "Male", gives "Ms.".
                    data1.Tilte = row.gender == "male" ? "Mr." : "Ms.";

                    data1.AddressNo = "";
                    data1.Building = row.addHouseNo;
                    data1.Lane = "";
                    data1.Road = row.addStreet;
                    data1.Area = addTownshipName;
                    data1.City = "";
                    data1.District = "";
                    data1.DistrictEdit = null;

                    data1.State = addStateName;
                    data1.Country = "Myanmar";
                    data1.ZipCode = "";
                    data1.ResidentailPhone = "";
                    data1.MobileNo = row.phone;
                    data1.Email = row.email;
                    data1.ReceivedHostpitalNews = null;
                    data1.IDType = row.typeOfIdentityCard;
                    // Combines the parts as state/township(citizenship)number. For example, parts
                    // 12, ABC, N and 123456 give "12/ABC(N)123456".
                    data1.NationalID = row.nrcStateCode + "/" + row.nrcTspCode + "(" + row.citizenship + ")" + row.nrcNumber;
                    data1.InsuranceID = null;
                    data1.RegistrationOn = row.registerDate;
                    data1.RegisterBy = null;
                    data1.LocationID = "";
                    data1.RegisterationStatus = row.status;
                    data1.FatherName = row.fatherName;
                    data1.Establishment = erData.employerName;
                    // Empty-string parts are left out along with their ", " separator. Null parts
                    // are not equal to "", so they still add a bare ", ".
                    data1.EstablishmentAddress = (erData.addHouseNo == "" ? "" : erData.addHouseNo + ", ") + (erData.addStreet == "" ? "" : erData.addStreet + ", ") + (erTownshipName == "" ? "" : erTownshipName + ", ") + (erStateName == "" ? "" : erStateName);
                    data1.EmployerPhoneNo = erData.phone;
                    data1.EmployerCodeNo = erData.employerSSN;
                    data1.PatientName = row.name;

                    // Reads the first pending update of an EMR_PatientDetail, if any, and logs its
                    // modified members against this PatientID. The logging result is ignored.
                    EMR_PatientDetail list3 = db.GetChangeSet()
                .Updates.OfType<EMR_PatientDetail>().ToList()
                .FirstOrDefault();
                    if (list3 != null)
                    {
                        if (Controller_SystemLog.WirteUpdateLog(
                             db.EMR_PatientDetails.GetModifiedMembers(list3).ToList()
                               , data1.PatientID, RequestID))
                        { }
                    }

                    // Submitting once per row commits each patient on its own. An exception on a
                    // later row does not roll back the earlier ones.
                    db.SubmitChanges();
                }
                
                return ("Success");

            }

            catch (Exception ex)
            {
                // Callers receive the exception message after the "Error~" prefix.
                return ("Error~" + ex.Message.ToString());
            }
      }

        /// <summary>
        /// Uses the same paging as DataTrasfer_Patient. For each employee it updates NameMyanmar on
        /// the first active patient whose PerSSINo equals the employeeSSN.
        /// </summary>
        public static string InsertMyanmarName(string RequestID, string from_record)
        {
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            LINQ_DataIntegrationDataContext di = new LINQ_DataIntegrationDataContext();

            try
            {
                var data = di.employeeRegistrations.OrderBy(c => c.serialNo).Skip(Convert.ToInt32(from_record)).Take(1000).ToList();

                foreach (var row in data)
                {
                    var data1 = new EMR_PatientDetail();
                    data1 = db.EMR_PatientDetails.Where(c => c.Active == true && c.PerSSINo == row.employeeSSN).FirstOrDefault();

                    // The first employee without a matching patient stops the page and returns
                    // "Error~We can't find~" with that serialNo and SSN. Rows before it are
                    // already committed, and rows after it are not processed.
                    if (data1 == null)
                    {
                        return ("Error~We can't find~" + row.serialNo + " : " + row.employeeSSN);
                    }

                    data1.NameMyanmar = row.nameMyanmar;
                    data1.ModifiedOn = DateTime.Now;
                    data1.ModifiedBy = RequestID;
                    data1.LastAction = System.Guid.NewGuid().ToString();
                    // ContinueOnConflict tries every pending update before reporting. Any conflict
                    // throws ChangeConflictException, which the catch returns as an Error~ string.
                    db.SubmitChanges(ConflictMode.ContinueOnConflict);
                }
                
                return ("Success");

            }

            catch (Exception ex)
            {
                return ("Error~" + ex.Message.ToString());
            }
        }



    }


}
