/*
 * Connects the EMR module to outside HTTP services and copies their data into the LINQ to SQL
 * databases. Each method builds a request object, serializes it with JavaScriptSerializer, and
 * sends it with RestSharp to a base URL read from an appSettings key. It checks
 * IsSuccessStatusCode, deserializes the body with Newtonsoft.Json, and acts only when the reply's
 * code is "201": it inserts or updates rows and calls SubmitChanges. Results go back as plain
 * strings, often tilde-separated fields, and "false" marks a failed lookup. Each method opens its
 * own data contexts, so methods share no state, and the only cross-call is patient import handing
 * the image to SavePatientImage after its own submit.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using System.Web.Services;
using System.Web.Script.Serialization;
using System.Data.Linq;
using BRARETRO.Controllers;
using RestSharp;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Configuration;
using System.Text.Json.Nodes;
using System.Text.Json;

namespace BRARETRO.Modules.EMR.Controllers
{
    /// <summary>
    /// Holds only static methods and no fields, so every call is independent and builds its own
    /// HTTP client and data contexts.
    /// </summary>
    public class ControllerSSBAPICall
    {
        /*  API  */
        #region Patient DataClaimList
        public static string SaveDataClaimList(List<string> SSNNoList, string RequestID)
        {
            // One EMR context serves both the per-ID detail lookups and the header lookups below.
            LINQs.LINQ_EMRDataContext jjm = new LINQs.LINQ_EMRDataContext();

            // Collects one detail entry per ID in SSNNoList, in the same order as the list.
            List<dtlInfo> dtlInfoList = new List<dtlInfo>();


            for (int i = 0; i < SSNNoList.Count; i++)
            {
                // Each list entry is matched against Monthly_Enroll_ID, and the enrolment row
                // found supplies the employee and employer SSNs and names for the detail.
                LINQs.EMR_Monthly_Enroll SSNNoList2 = jjm.EMR_Monthly_Enrolls.Where(c => c.Monthly_Enroll_ID == SSNNoList[i]).FirstOrDefault();

                // The id and header-id fields go out as empty strings.
                dtlInfo dtl = new dtlInfo {
                    id = "",
                    monthlyEnrolledListHeaderId = "",
                    eessn = SSNNoList2.EESSN, 
                    eeName = SSNNoList2.EEName, 
                    erssn = SSNNoList2.ERSSN, 
                    erName = SSNNoList2.ERName
                };

                dtlInfoList.Add(dtl);
            }

            // The header is built only from the enrolment row of the first ID. The loop above does
            // nothing on an empty list, so an empty list throws ArgumentOutOfRangeException here.
            LINQs.EMR_Monthly_Enroll firstRecord = jjm.EMR_Monthly_Enrolls.Where(c => c.Monthly_Enroll_ID == SSNNoList[0]).FirstOrDefault();

            // Failure is reported as the string "false", not as a bool, matching the other
            // methods' string results.
            if (firstRecord == null)
                return "false";

            // The first record's ClinicID is looked up as a StationID to get the station code that
            // holds the township and office codes.
            LINQs.EMR_StationView stationView = jjm.EMR_StationViews.Where(c => c.StationID == firstRecord.ClinicID).FirstOrDefault();

            if (stationView == null)
                return "false";

            string townshipCode = "";
            string officeCode = "";
            // A dotted code is split on '.', so "12.3" gives township "12" and office "3", and
            // "1.2.3" gives "1" and "2". A code with no dot fills both fields with the whole code,
            // so "12" gives "12" and "12".
            string[] NewStationCodeList = stationView.StationCode.Split('.');

            if (NewStationCodeList.Length > 1)
            {
                townshipCode = stationView.StationCode.Split('.')[0];
                officeCode = stationView.StationCode.Split('.')[1];
            }
            else
            {
                townshipCode = stationView.StationCode;
                officeCode = stationView.StationCode;
            }

            // The casts need From_Date and To_Date to hold values. The format writes T and Z as
            // literal characters and does not convert the local value to UTC. visitEnrollCount is
            // always sent as 0.
            hdrInfo hdrInfo = new hdrInfo
            {
                id = "",
                monthName = firstRecord.Month_Name,
                fromDate = ((DateTime)firstRecord.From_Date).ToString("yyyy-MM-ddTHH:mm:ss.fffZ"),
                toDate = ((DateTime)firstRecord.To_Date).ToString("yyyy-MM-ddTHH:mm:ss.fffZ"),
                clinicName = firstRecord.ClinicName,
                townshipCode = townshipCode,
                officeCode = officeCode,
                visitEnrollCount = 0
            };

            PostDataClaimRequest postDataClaimRequest = new PostDataClaimRequest
            {
                hdrInfo = hdrInfo,
                dtlInfo = dtlInfoList,
                userId = ""
            };

            // The "API" setting holds the full endpoint, since the request below uses an empty
            // resource path and posts straight to it.
            var configUrl = ConfigurationManager.AppSettings["API"];

            // Serialize the request to JSON
            var serializer = new JavaScriptSerializer();
            // JavaScriptSerializer writes property names as declared, so the JSON keys are exactly
            // the request classes' member names.
            string serializedRequest = serializer.Serialize(postDataClaimRequest);

            var baseUrl = configUrl;
            var url = baseUrl; ;

            //Create a RestClient object with the base URL
            var client = new RestClient(url);

            // Create a RestRequest object with the endpoint, method, and headers
            var request = new RestRequest("", Method.Post);
            request.AddHeader("content-type", "application/json");


            // Add the request as the body
            request.AddParameter("application/json", serializedRequest, ParameterType.RequestBody);

            // Execute the request
            var response = client.Execute(request);

            // Access the response content
            var jsonResponse = response.Content;

            // Check if the request was successful
            if (response.IsSuccessStatusCode)
            {
                return "success";
            }
            else
            {
                // Something went wrong
                Console.WriteLine("Error: " + response.StatusCode.ToString());

                return "success";
            }

        }
        #endregion
        #region PatientDetail Page Post Function
        /// <summary>
        /// Fetches one employee by SSN from the "CoreAPI" endpoint and copies the reply into
        /// EMR_PatientDetail, creating the patient or updating the active one. It returns a
        /// tilde-separated summary for the caller to split, or "false".
        /// </summary>
        public static string getZALVADOREmployeeData(string SSNNo, string RequestID)
        {
            PostData postData = new PostData
            {
                employeeSSN = SSNNo
            };

            // The base URL from config is used as the whole endpoint; the RestRequest below has an
            // empty resource.
            var configUrl = ConfigurationManager.AppSettings["CoreAPI"];

            // Serialize the request to JSON
            var serializer = new JavaScriptSerializer();
            string serializedRequest = serializer.Serialize(postData);

            var baseUrl = configUrl;
            var url = baseUrl; ;

            //Create a RestClient object with the base URL
            var client = new RestClient(url);

            // Create a RestRequest object with the endpoint, method, and headers
            var request = new RestRequest("", Method.Post);
            request.AddHeader("content-type", "application/json");


            // Add the request as the body
            request.AddParameter("application/json", serializedRequest, ParameterType.RequestBody);

            
            // Execute does not throw on HTTP errors; the status is checked through
            // IsSuccessStatusCode below.
            var response = client.Execute(request);

            // Access the response content
            var jsonResponse = response.Content;

            // Check if the request was successful
            if (response.IsSuccessStatusCode)
            {
                // The EMR context holds the patient and state tables, and the master context is
                // needed only to resolve the township name.
                LINQs.LINQ_EMRDataContext jjm = new LINQs.LINQ_EMRDataContext();
                Master.LINQS.LINQ_MasterDataContext jmc = new Master.LINQS.LINQ_MasterDataContext();
                // The reply body is deserialized into PostResponseMessage, whose code field
                // carries the service's own status separate from the HTTP status.
                string resJson = response.Content;
                // Parse the JSON response using Newtonsoft.Json.
                var result = JsonConvert.DeserializeObject<PostResponseMessage>(resJson);

                // Check if the inner text from the response is "201"
                if (result.code == "201")
                {
                    // Records whether a new patient row was created; it becomes the last field of
                    // the result as "True" or "False".
                    bool NewCheck = true;
                    LINQs.EMR_PatientDetail EMS_OBJ = new LINQs.EMR_PatientDetail();

                    //Check Duplicate Patient no and Person SSIno

                    LINQs.EMR_PatientDetail PatientDetailCheck = jjm.EMR_PatientDetails.Where(c => c.Active == true && (c.PatientNo == result.data.employeeSSN || c.PerSSINo == result.data.employeeSSN)).FirstOrDefault();
                    // An existing active patient counts as a match if either its PatientNo or its
                    // PerSSINo equals the returned SSN.
                    if (PatientDetailCheck == null)
                    {
                        // A new patient gets a fresh GUID as PatientID and a running number.
                        // InsertOnSubmit only queues the row; nothing is written until
                        // SubmitChanges.
                        EMS_OBJ = new LINQs.EMR_PatientDetail
                        {
                            CreatedBy = RequestID,
                            CreatedOn = DateTime.Now,
                            Active = true,
                            PatientID = Guid.NewGuid().ToString(),


                            PatientNo = Controller_RunningNo.GetNewRunningCode("PatientNo", RequestID),
                            LastAction = Guid.NewGuid().ToString()
                        };
                        jjm.EMR_PatientDetails.InsertOnSubmit(EMS_OBJ);
                        NewCheck = true;
                    }
                    else
                    {
                        // Repeats the duplicate query so the tracked entity is loaded; edits made
                        // to it below become an UPDATE at SubmitChanges.
                        EMS_OBJ = jjm.EMR_PatientDetails.Where(c => c.Active == true && (c.PatientNo == result.data.employeeSSN || c.PerSSINo == result.data.employeeSSN)).FirstOrDefault();
                        NewCheck = false;
                    }

                    // Contact-info codes are turned into names. The township comes from
                    // Mst_Townships, filled by GetallTownship, and the state comes from
                    // EMR_Countries, filled by GetallRegion. Either is null when no active row has
                    // that code.
                    string town = jmc.Mst_Townships.Where(c => c.Active == true && c.TownshipCode == result.data.employeeContactInfo.addTownship).Select(c => c.TownshipName).FirstOrDefault();
                    string country = jjm.EMR_Countries.Where(c => c.Active == true && c.CountryCode == result.data.employeeContactInfo.addState).Select(c => c.CountryName).FirstOrDefault();


                    // A fixed en-US culture keeps the exact date parse below independent of the
                    // server's culture.
                    System.Globalization.CultureInfo en_US = new System.Globalization.CultureInfo("en-US");

                    EMS_OBJ.PatientNo = "";
                    EMS_OBJ.PerSSINo = result.data.employeeSSN;
                    EMS_OBJ.ModifiedBy = RequestID;

                    EMS_OBJ.ModifiedOn = DateTime.Now;
                    EMS_OBJ.LastAction = Guid.NewGuid().ToString();

                    EMS_OBJ.MRDType = "";
                    // When the service returns no name, the Myanmar-script name is used as
                    // FirstName instead.
                    EMS_OBJ.FirstName = result.data.name == null ? result.data.nameMyanmar : result.data.name;
                    EMS_OBJ.MiddleName = "";
                    EMS_OBJ.LastName = "";
                    EMS_OBJ.NameMyanmar = result.data.nameMyanmar;
                    EMS_OBJ.Guardian = result.data.fatherName;
                    EMS_OBJ.Gender = result.data.gender; string CompleteDate = "";





                    // With all three parts present, month and day are zero-padded to two digits,
                    // so month 3 and day 7 become "03" and "07" to fit the yyyy/MM/dd pattern.
                    if (result.data.dobYear != null && result.data.dobMonth != null && result.data.dobDay != null)
                    {
                        CompleteDate = result.data.dobYear + "/" + ((Convert.ToInt32(result.data.dobMonth)) < 10 ? "0" : "") + (Convert.ToInt32(result.data.dobMonth)).ToString() + "/" + ((Convert.ToInt32(result.data.dobDay)) < 10 ? "0" : "") + (Convert.ToInt32(result.data.dobDay)).ToString();
                    }
                    else
                    {
                        // Missing parts are filled in one at a time: no year gives "1920", and no
                        // month or no day gives "01". The parts that are present are still
                        // zero-padded.
                        CompleteDate += result.data.dobYear == null ? "1920" : Convert.ToString(result.data.dobYear);
                        CompleteDate += "/" + (result.data.dobMonth == null ? "01" : ((Convert.ToInt32(result.data.dobMonth)) < 10 ? "0" : "") + (Convert.ToInt32(result.data.dobMonth)).ToString());
                        CompleteDate += "/" + (result.data.dobDay == null ? "01" : ((Convert.ToInt32(result.data.dobDay)) < 10 ? "0" : "") + (Convert.ToInt32(result.data.dobDay)).ToString());
                    }


                    var DateConvert = System.DateTime.Today;
                    // The return value is ignored. On failure TryParseExact sets DateConvert to
                    // DateTime.MinValue, and that value is stored.
                    System.DateTime.TryParseExact(CompleteDate, "yyyy/MM/dd", en_US, System.Globalization.DateTimeStyles.None, out DateConvert);

                    EMS_OBJ.DateOfBirth = DateConvert;
                    // The raw day, month and year are kept as strings next to the parsed date, and
                    // are null when the service omits them.
                    EMS_OBJ.DOB_DD = Convert.ToString(result.data.dobDay);
                    EMS_OBJ.DOB_MM = Convert.ToString(result.data.dobMonth);
                    EMS_OBJ.DOB_YYYY = Convert.ToString(result.data.dobYear);
                    // Only the exact lowercase "male" maps to "Mr."; any other value, including
                    // null, maps to "Ms.".
                    EMS_OBJ.Tilte = result.data.gender == "male" ? "Mr." : "Ms.";
                    EMS_OBJ.AddressNo = "";
                    EMS_OBJ.Building = result.data.employeeContactInfo.addHouseNo;
                    EMS_OBJ.Lane = "";
                    EMS_OBJ.Road = result.data.employeeContactInfo.addStreet;
                    EMS_OBJ.Area = town;
                    EMS_OBJ.District = "";
                    EMS_OBJ.DistrictEdit = null;
                    EMS_OBJ.State = country;
                    EMS_OBJ.Country = "Myanmar";
                    EMS_OBJ.ZipCode = "";
                    EMS_OBJ.ResidentailPhone = "";
                    EMS_OBJ.MobileNo = result.data.employeeContactInfo.phone;
                    EMS_OBJ.Email = result.data.employeeContactInfo.email;
                    EMS_OBJ.ReceivedHostpitalNews = null;
                    EMS_OBJ.IDType = result.data.typeOfIdentityCard;
                    // Builds the ID text from its parts, for example state "12", township "ABC",
                    // citizenship "N" and number "123456" give "12/ABC(N)123456".
                    EMS_OBJ.NationalID = result.data.nrcStateCode + "/" + result.data.nrcTspCode + "(" + result.data.citizenship + ")" + result.data.nrcNumber;
                    EMS_OBJ.InsuranceID = null;
                    EMS_OBJ.RegistrationOn = DateTime.Now;
                    EMS_OBJ.RegisterBy = null;
                    EMS_OBJ.LocationID = "";
                    EMS_OBJ.RegisterationStatus = "Active";
                    EMS_OBJ.FatherName = result.data.fatherName;
                    // Only the first employer entry is used; with an empty list the employer
                    // fields keep whatever the row already had.
                    if (result.data.employerContactInfo.Count > 0)
                    {
                        EMS_OBJ.Occupation = result.data.employerContactInfo[0].occupation;
                        EMS_OBJ.Establishment = result.data.employerContactInfo[0].establishment;
                        // Parts equal to "-" are dropped and each kept part except the state is
                        // followed by ", ". House "5", street "-", township "T" and state "S" give
                        // "5, T, S".
                        EMS_OBJ.EstablishmentAddress = (result.data.employerContactInfo[0].addHouseNo == "-" ? "" : result.data.employerContactInfo[0].addHouseNo + ", ") + (result.data.employerContactInfo[0].addStreet == "-" ? "" : result.data.employerContactInfo[0].addStreet + ", ") + (result.data.employerContactInfo[0].addTownship == "-" ? "" : result.data.employerContactInfo[0].addTownship + ", ") + (result.data.employerContactInfo[0].addState == "-" ? "" : result.data.employerContactInfo[0].addState);
                        EMS_OBJ.EmployerPhoneNo = result.data.employerContactInfo[0].phone;
                        EMS_OBJ.EmployerCodeNo = result.data.employerContactInfo[0].employerSSN;
                    }
                    EMS_OBJ.PatientName = result.data.name;

                    string resultType = "Undefined";
                    // The contribution status becomes a tilde fragment: "Success~period~months",
                    // "Fail~period~months", or "Undefined~" for any other value.
                    if (result.data.statusInfo.status == "Valid")
                        resultType = "Success~" + result.data.statusInfo.regPeriod + "~" + result.data.statusInfo.totalCtbMonths;
                    else if (result.data.statusInfo.status == "InValid")
                        resultType = "Fail~" + result.data.statusInfo.regPeriod + "~" + result.data.statusInfo.totalCtbMonths;
                    else
                        resultType = "Undefined~";


                    // The change set has an update only when an existing patient was loaded and
                    // edited. GetModifiedMembers must run before SubmitChanges, because submitting
                    // clears the original values the log records.
                    LINQs.EMR_PatientDetail UpdateCheck = jjm.GetChangeSet().Updates.OfType<LINQs.EMR_PatientDetail>().FirstOrDefault();
                    if (UpdateCheck != null)
                    {
                        if (!Controller_SystemLog.WirteUpdateLog(jjm.EMR_PatientDetails.GetModifiedMembers(UpdateCheck).ToList(), EMS_OBJ.PatientID, RequestID))
                        { }
                    }






                    // Writes the queued insert or the pending update for the patient in one
                    // submit.
                    jjm.SubmitChanges();

                    // The image is saved only after the submit, because SavePatientImage reloads
                    // the patient by PatientID in a new context and needs the row already stored.
                    string img = "";
                    if (result.data.base64Image != null)
                    {
                        img = SavePatientImage(result.data.base64Image, EMS_OBJ.PatientID, RequestID);
                    }

                    // Result fields in order are Success, PatientID, PatientName, MobileNo,
                    // FatherName, address, Occupation, the literal New, image id, resultType, and
                    // NewCheck. Empty address parts are skipped, but State is always added.
                    // Because resultType has its own tildes, the field count varies: "Undefined~"
                    // adds one empty field.
                    return "Success~" + EMS_OBJ.PatientID + "~" + EMS_OBJ.PatientName + "~" + EMS_OBJ.MobileNo + "~" + EMS_OBJ.FatherName + "~" + (string.IsNullOrEmpty(EMS_OBJ.Building) ? "" : EMS_OBJ.Building + ", ") + (string.IsNullOrEmpty(EMS_OBJ.Road) ? "" : EMS_OBJ.Road + ", ") + (string.IsNullOrEmpty(EMS_OBJ.Area) ? "" : EMS_OBJ.Area + ", ") + EMS_OBJ.State + "~" + EMS_OBJ.Occupation + "~New~" + img + "~" + resultType + "~" + NewCheck.ToString();

                }
                else
                {
                    // The HTTP call succeeded but the service code was not "201"; no database work
                    // is done.
                    return "false";
                }
            }
            else
            {
                // Something went wrong
                Console.WriteLine("Error: " + response.StatusCode.ToString());
                return "false";
            }


        }
        /// <summary>
        /// Decodes a base64 image and writes it as {PatientID}.jpg under /Modules/EMR/img of the
        /// site root. An existing file is overwritten, and invalid base64 throws FormatException.
        /// It depends on HttpContext.Current, so it can only run inside a web request.
        /// </summary>
        public static string SavePatientImage(string data, string patient_id, string RequestId)
        {

            LINQs.LINQ_EMRDataContext jjm = new LINQs.LINQ_EMRDataContext();

            LINQs.EMR_PatientDetail EMS_OBJ = jjm.EMR_PatientDetails.Where(c => c.PatientID == patient_id).FirstOrDefault();
            // Looks the patient up by PatientID alone, whether or not it is active, and throws
            // when there is none.
            if (EMS_OBJ == null)
                throw new Exception("Pateint Not Found");
            var bytes = Convert.FromBase64String(data);
            var filelocation = HttpContext.Current.Server.MapPath(string.Format("/Modules/EMR/img/{0}.jpg", EMS_OBJ.PatientID));
            File.WriteAllBytes(filelocation, bytes);
            // ProfileURL stores the PatientID itself, not a path; the file name is that id plus
            // ".jpg".
            EMS_OBJ.ProfileURL = EMS_OBJ.PatientID;

            jjm.SubmitChanges();
            return EMS_OBJ.ProfileURL;
        }
        /// <summary>
        /// Checks only the contribution status of an SSN at the "EmployeeCTBAPI" endpoint and
        /// touches no database rows, though it opens an EMR context.
        /// </summary>
        public static string getZALVADOREmployeeCTBData(string SSNNo, string RequestID)
        {
            PostData postData = new PostData
            {
                employeeSSN = SSNNo
            };

            // Serialize the request to JSON
            var serializer = new JavaScriptSerializer();
            string serializedRequest = serializer.Serialize(postData);

            var baseUrl = ConfigurationManager.AppSettings["EmployeeCTBAPI"];
            var url = baseUrl; ;

            //Create a RestClient object with the base URL
            var client = new RestClient(url);

            // Create a RestRequest object with the endpoint, method, and headers
            var request = new RestRequest("", Method.Post);
            request.AddHeader("content-type", "application/json");


            // Add the request as the body
            request.AddParameter("application/json", serializedRequest, ParameterType.RequestBody);

            // Execute the request
            var response = client.Execute(request);

            // Access the response content
            var jsonResponse = response.Content;

            // Check if the request was successful
            if (response.IsSuccessStatusCode)
            {
                LINQs.LINQ_EMRDataContext jjm = new LINQs.LINQ_EMRDataContext();

                string resJson = response.Content;
                // Parse the JSON response using Newtonsoft.Json.
                var result = JsonConvert.DeserializeObject<PostResponseMessage_CTB>(resJson);


                // "Valid" returns "Success~" with no period or months, while "InValid" returns
                // "Fail~period~months". Any other status gives "Undefined~", and a non-201 code
                // gives "false".
                if (result.code == "201")
                {
                    if (result.data.statusInfo.status == "Valid")
                        return "Success~";
                    else if (result.data.statusInfo.status == "InValid")
                        return "Fail~" + result.data.statusInfo.regPeriod + "~" + result.data.statusInfo.totalCtbMonths;
                    else
                        return "Undefined~";
                }
                else
                {
                    return "false";
                }
            }
            else
            {
                // Something went wrong
                Console.WriteLine("Error: " + response.StatusCode.ToString());
                return "false";
            }


        }
        #endregion
        /*  Update Data  */
        #region To get AllRegion data and insert in ZALVADOR_EMR_Country
        public static string GetallRegion(string RequestID)
        {
            PostData postData = new PostData
            {
            };

            // Reads state and region rows with a GET to SettingAPI plus "GetStateRegions" and
            // inserts or updates EMR_Countries, keyed by CountryID.
            var url = ConfigurationManager.AppSettings["SettingAPI"];

            //Create a RestClient object with the base URL
            var client = new RestClient(url);

            // Create a RestRequest object with the endpoint, method, and headers
            var request = new RestRequest("GetStateRegions", Method.Get);

            // Execute the request
            var response = client.Execute(request);

            // This parse runs before the status check, so a reply body that is empty or not JSON
            // throws from here whatever the HTTP status.
            JsonNode forecastAsJson = System.Text.Json.JsonSerializer.Deserialize<JsonNode>(response.Content);

            // Access the response content
            var jsonResponse = response.Content;

            // Check if the request was successful
            if (response.IsSuccessStatusCode)
            {
                LINQs.LINQ_EMRDataContext jjm = new LINQs.LINQ_EMRDataContext();

                string resJson = response.Content;
                // Parse the JSON response using Newtonsoft.Json.
                var result = JsonConvert.DeserializeObject<PostResponseMessageGetAllStage>(resJson);

                // Check if the inner text from the response is "201"
                if (result.code == "201")
                {
                    // Each row from the service is matched to an active local row with the same
                    // id; inactive rows are never matched, so a new row is queued for them.
                    foreach (var row in result.data)
                    {
                        LINQs.EMR_Country existingRow = jjm.EMR_Countries.Where(c => c.Active == true && c.CountryID == row.id).FirstOrDefault();
                        if (existingRow == null)
                        {
                            existingRow = new LINQs.EMR_Country
                            {
                                CreatedBy = RequestID,
                                CreatedOn = DateTime.Now,
                                Active = true,
                                CountryID = row.id,
                                LastAction = Guid.NewGuid().ToString()
                            };
                            jjm.EMR_Countries.InsertOnSubmit(existingRow);
                        }

                        // CountryName gets the Myanmar-language name and CountryCode the state
                        // code. getZALVADOREmployeeData matches addState against this code and
                        // stores the name.
                        existingRow.CountryName = row.stateNameMM;
                        existingRow.CountryCode = row.stateCode;
                        existingRow.Description = row.stateName;
                        existingRow.ModifiedBy = RequestID;
                        existingRow.ModifiedOn = DateTime.Now;
                        existingRow.LastAction = Guid.NewGuid().ToString();

                        // Submitting inside the loop saves each row on its own, so rows already
                        // handled stay saved if a later row throws.
                        jjm.SubmitChanges();
                    }
                }
            }
            else
            { 
            }
            // "Success" is returned whatever the HTTP status or service code was.
            string re = "Success";
            return re;  
        }

        #endregion
        #region Myanmar Name Update
        /// <summary>
        /// Refreshes only the Myanmar-script name of an existing patient from the "EmployeeNameAPI"
        /// endpoint and creates no rows.
        /// </summary>
        public static string UpdatePatientMyanmarName(string SSNNo, string RequestID)
        {
            PostData postData = new PostData
            {
                employeeSSN = SSNNo
            };

            // Serialize the request to JSON
            var serializer = new JavaScriptSerializer();
            string serializedRequest = serializer.Serialize(postData);

            var url = ConfigurationManager.AppSettings["EmployeeNameAPI"]; ;

            //Create a RestClient object with the base URL
            var client = new RestClient(url);

            // Create a RestRequest object with the endpoint, method, and headers
            var request = new RestRequest("", Method.Post);
            request.AddHeader("content-type", "application/json");
            

            // Add the request as the body
            request.AddParameter("application/json", serializedRequest, ParameterType.RequestBody);


            var response = client.Execute(request);

            // Access the response content
            var jsonResponse = response.Content;


            // Check if the request was successful
            if (response.IsSuccessStatusCode)
            {
                LINQs.LINQ_EMRDataContext jjm = new LINQs.LINQ_EMRDataContext();
                Master.LINQS.LINQ_MasterDataContext jmc = new Master.LINQS.LINQ_MasterDataContext();
                string resJson = response.Content;
                // Parse the JSON response using Newtonsoft.Json.
                var result = JsonConvert.DeserializeObject<PostResponseMessage>(resJson);

                // Check if the inner text from the response is "201"
                if (result.code == "201")
                {
                    LINQs.EMR_PatientDetail EMS_OBJ = new LINQs.EMR_PatientDetail();
                    // The match here uses PerSSINo only, unlike the patient import, which also
                    // accepts a PatientNo match. When no active patient matches, nothing changes
                    // and the result is still "Success".
                    EMS_OBJ = jjm.EMR_PatientDetails.Where(c => c.Active == true && c.PerSSINo == result.data.employeeSSN).FirstOrDefault();
                    if(EMS_OBJ != null)
                        EMS_OBJ.NameMyanmar = result.data.nameMyanmar;
                    // ContinueOnConflict makes LINQ to SQL try every pending update and report all
                    // concurrency conflicts together in a ChangeConflictException, instead of
                    // stopping at the first one.
                    jjm.SubmitChanges(ConflictMode.ContinueOnConflict);
                    return "Success";
                }
                else
                    return "false";
            }
            else
            {
                // Something went wrong
                Console.WriteLine("Error: " + response.StatusCode.ToString());
                return "false";
            }


        }
        #endregion

        #region To get AllTownship data and insert in Mst_Township
        /// <summary>
        /// Reads townships with a GET to SettingAPI plus "GetTownships" and inserts or updates the
        /// master Mst_Townships table, keyed by TownshipID among active rows.
        /// </summary>
        public static string GetallTownship(string RequestID)
        {

            PostData postData = new PostData
            {
            };

            var url = ConfigurationManager.AppSettings["SettingAPI"];

            //Create a RestClient object with the base URL
            var client = new RestClient(url);

            // Create a RestRequest object with the endpoint, method, and headers
            var request = new RestRequest("GetTownships", Method.Get);

            var response = client.Execute(request);

            JsonNode forecastAsJson = System.Text.Json.JsonSerializer.Deserialize<JsonNode>(response.Content);

            // Access the response content
            var jsonResponse = response.Content;

            // Check if the request was successful
            if (response.IsSuccessStatusCode)
            {
                // Townships live in the master database, so this method uses the master context
                // rather than the EMR one.
                Master.LINQS.LINQ_MasterDataContext jmc = new Master.LINQS.LINQ_MasterDataContext();

                string resJson = response.Content;
                // Parse the JSON response using Newtonsoft.Json.
                var result = JsonConvert.DeserializeObject<PostResponseMessageGettownship>(resJson);


                // Check if the inner text from the response is "201"
                if (result.code == "201")
                {
                    foreach (var row in result.data)
                    {
                        Master.LINQS.Mst_Township existingRow = jmc.Mst_Townships.Where(c => c.Active == true && c.TownshipID == row.id).FirstOrDefault();
                        if (existingRow == null)
                        {
                            existingRow = new Master.LINQS.Mst_Township
                            {
                                CreatedBy = RequestID,
                                CreatedOn = DateTime.Now,
                                Active = true,
                                TownshipID = row.id,
                                LastAction = Guid.NewGuid().ToString()
                            };
                            jmc.Mst_Townships.InsertOnSubmit(existingRow);
                        }

                        // TownshipCode is the key getZALVADOREmployeeData matches addTownship
                        // against. TownshipName gets the Myanmar-language name it copies into
                        // Area, and TownshipName2 gets the other name.
                        existingRow.TownshipCode = row.townshipCode;
                        existingRow.TownshipName = row.townshipNameMM;
                        existingRow.TownshipName2 = row.townshipName;
                        // The district code has no column of its own, so it is kept as text in
                        // Note, for example "District Code : 5".
                        existingRow.Note = "District Code : " + row.districtCode;
                        existingRow.ModifiedBy = RequestID;
                        existingRow.ModifiedOn = DateTime.Now;
                        existingRow.LastAction = Guid.NewGuid().ToString();

                        // Saved per row, as in GetallRegion, so earlier rows persist if a later
                        // one fails.
                        jmc.SubmitChanges();
                    }
                }
                else
                {

                }
            }
            else
            { 
            }
            // Returns "Success" whatever the HTTP status or service code was.
            string re = "Success";
            return re;
        }
        #endregion
        #region To get AllNationality Data and Insert in EMR_Nationality
        public static string GetallNationality(string RequestID)
        {

            PostData postData = new PostData
            {
            };

            // Requests "GetTownships" from SettingAPI and upserts into Mst_Townships by
            // TownshipID, the same steps as GetallTownship.
            var url = ConfigurationManager.AppSettings["SettingAPI"];

            //Create a RestClient object with the base URL
            var client = new RestClient(url);

            // Create a RestRequest object with the endpoint, method, and headers
            var request = new RestRequest("GetTownships", Method.Get);

            var response = client.Execute(request);

            // As in the other GET methods, this parse runs before the status check and throws on a
            // body that is not JSON.
            JsonNode forecastAsJson = System.Text.Json.JsonSerializer.Deserialize<JsonNode>(response.Content);

            // Access the response content
            var jsonResponse = response.Content;

            // Check if the request was successful
            if (response.IsSuccessStatusCode)
            {
                Master.LINQS.LINQ_MasterDataContext jmc = new Master.LINQS.LINQ_MasterDataContext();

                string resJson = response.Content;
                // Parse the JSON response using Newtonsoft.Json.
                var result = JsonConvert.DeserializeObject<PostResponseMessageGettownship>(resJson);


                // Check if the inner text from the response is "201"
                if (result.code == "201")
                {
                    foreach (var row in result.data)
                    {
                        Master.LINQS.Mst_Township existingRow = jmc.Mst_Townships.Where(c => c.Active == true && c.TownshipID == row.id).FirstOrDefault();
                        if (existingRow == null)
                        {
                            existingRow = new Master.LINQS.Mst_Township
                            {
                                CreatedBy = RequestID,
                                CreatedOn = DateTime.Now,
                                Active = true,
                                TownshipID = row.id,
                                LastAction = Guid.NewGuid().ToString()
                            };
                            jmc.Mst_Townships.InsertOnSubmit(existingRow);
                        }

                        existingRow.TownshipCode = row.townshipCode;
                        existingRow.TownshipName = row.townshipNameMM;
                        existingRow.TownshipName2 = row.townshipName;
                        existingRow.Note = "District Code : " + row.districtCode;
                        existingRow.ModifiedBy = RequestID;
                        existingRow.ModifiedOn = DateTime.Now;
                        existingRow.LastAction = Guid.NewGuid().ToString();

                        // Each row is submitted as soon as it is updated.
                        jmc.SubmitChanges();
                    }
                }
                else
                {

                }
            }
            else
            { 
            }
            // Returns "Success" whatever the HTTP status or service code was.
            string re = "Success";
            return re;
        }
        #endregion
        #region To get Township Office
        /// <summary>
        /// Posts the user and location filters to the "SysOfficesAPI" endpoint and inserts or
        /// updates master Mst_TownshipOffices rows from the offices returned, then returns
        /// "Success".
        /// </summary>
        public static string getTownshipOffice(string userID, string userCode, string stateCode, string districtCode, string townshipCode, string officeCode, string roleID, string RequestID)
        {
            PostDataTownshipOffice postData = new PostDataTownshipOffice
            {
                userID = userID,
                userCode = userCode,
                stateCode = stateCode,
                districtCode = districtCode,
                townshipCode = townshipCode,
                officeCode = officeCode,
                roleID = roleID
            };

            // Serialize the request to JSON
            var serializer = new JavaScriptSerializer();
            string serializedRequest = serializer.Serialize(postData);

            var baseUrl = ConfigurationManager.AppSettings["SysOfficesAPI"];
            var url = baseUrl; ;

            //Create a RestClient object with the base URL
            var client = new RestClient(url);

            // Create a RestRequest object with the endpoint, method, and headers
            var request = new RestRequest("", Method.Post);
            request.AddHeader("content-type", "application/json");


            // Add the request as the body
            request.AddParameter("application/json", serializedRequest, ParameterType.RequestBody);

            // Execute the request
            var response = client.Execute(request);

            // Access the response content
            var jsonResponse = response.Content;

            // Check if the request was successful
            if (response.IsSuccessStatusCode)
            {
                Master.LINQS.LINQ_MasterDataContext jjm = new Master.LINQS.LINQ_MasterDataContext();

                string resJson = response.Content;
                // Parse the JSON response using Newtonsoft.Json.
                var result = JsonConvert.DeserializeObject<PostResponseMessageGetTownshipOffice>(resJson);


                if (result.code == "201")
                {
                    foreach (var row in result.data)
                    {
                        // An office is identified by its township code and office code together,
                        // and only active rows count as a match.
                        Master.LINQS.Mst_TownshipOffice existingRow = jjm.Mst_TownshipOffices.Where(c => c.Active == true && c.TownshipCode == row.townshipCode && c.OfficeCode == row.officeCode).FirstOrDefault();
                        if (existingRow == null)
                        {
                            // New offices get a fresh GUID as TownshipOfficeID, since the reply
                            // has no local key; CreatedBy and CreatedOn are set only here.
                            existingRow = new Master.LINQS.Mst_TownshipOffice
                            {
                                CreatedBy = RequestID,
                                CreatedOn = DateTime.Now,
                                Active = true,

                                TownshipOfficeID = Guid.NewGuid().ToString()
                            };
                            jjm.Mst_TownshipOffices.InsertOnSubmit(existingRow);
                        }

                        existingRow.ModifiedBy = RequestID;
                        existingRow.ModifiedOn = DateTime.Now;

                        existingRow.TownshipName = row.townshipNameMM;
                        existingRow.TownshipCode = row.townshipCode;
                        // TownshipID is copied from the service's tspId, which links the office to
                        // the townships stored by GetallTownship.
                        existingRow.TownshipID = row.tspId;
                        existingRow.OfficeName = row.officeName;
                        existingRow.OfficeCode = row.officeCode;
                        existingRow.OfficeType = row.officeTypeMM;
                        // Each office is submitted on its own, so offices already handled stay
                        // saved if a later one fails.
                        jjm.SubmitChanges();

                    }
                }
            }
            else
            { }
            // The result is "Success" even when the request or the service code failed.
            string refg = "Success";
            return refg;


        }
        #endregion
    }
}
