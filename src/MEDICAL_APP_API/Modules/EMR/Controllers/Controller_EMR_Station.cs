/*
 * Creates or updates EMR station records and lists a user's capitation stations as JSON.
 * SaveStation checks create or update access, loads or builds the row in a LINQ to SQL data
 * context, and makes the title unique by adding a numbered suffix. It then copies the form values
 * onto the row, logs the modified members of an updated row and submits the changes. It reports
 * the outcome as "Success~id" or "Error~message". Access denials instead return plain "Error :
 * ..." text.
 */
using Microsoft.CSharp.RuntimeBinder;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp;
using System;
using System.Data.Linq;
using System.Linq;
using System.Text.Json;
using BRARETRO.Modules.EMR.LINQs;
using DataType = System.Data;
using static BRARETRO.Controllers.Controller_SystemLog;
using System.Web.Script.Serialization;
using System.Web;
using BRARETRO.Controllers;
using static BRARETRO.Controllers.Controller_User_Access;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMR_Station
    {
        public static string SaveStation(string station_id, string user_id, string station_code,
            string station_title, string remark, string address, string country_id, string township_id,
            string can_print_leave_letter, string clinic_type, string status, string payment_method,
            string enroll_count, string RequestID)
        {
            string result = "";

            try
            {
                LINQ_EMRDataContext db = new LINQ_EMRDataContext();
                EMR_Station ins = new EMR_Station();
                EMR_Station encr = new EMR_Station();

                // An empty or null station_id means a new station is created; any other value is
                // treated as the ID of an existing station to update.
                if (station_id == "" || station_id == null)
                {
                    //Check Access Program
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create"))
                    {
                        return "Error : You don't have permission to create this record.";
                    }

                    // Only the identity, audit and generated code are set here; the descriptive
                    // fields are assigned further down, shared with the update path.
                    ins = new EMR_Station
                    {
                        CreatedBy = user_id,
                        CreatedOn = DateTime.Now,
                        Active = true,
                        StationID = Guid.NewGuid().ToString(),
                        StationCode = ClinicCodeGenerator(township_id, clinic_type, country_id),

                        LastAction = Guid.NewGuid().ToString(),

                    };

                    db.EMR_Stations.InsertOnSubmit(ins);

                    // station_id is reassigned so the later update-log call receives the new
                    // station's ID.
                    station_id = ins.StationID;

                    encr = db.EMR_Stations.Where(c => c.StationName == station_title && c.Active == true).FirstOrDefault();
                }
                else
                {
                    //Check Access Program
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update"))
                    {
                        return "Error : You don't have permission to update this record.";
                    }

                    ins = db.EMR_Stations.Where(c => c.StationID == station_id).FirstOrDefault();

                    if (ins == null) throw new Exception("System cannot find the record");

                    // The station's own row is excluded, so saving an unchanged title on update is
                    // not treated as a duplicate.
                    encr = db.EMR_Stations.Where(c => c.StationName == station_title && c.StationID != station_id && c.Active == true).FirstOrDefault();

                }

                if (encr != null)
                {
                    //duplicate station title auto add with number of duplicated 
                    //duplicate record
                    int val = 1;
                    string resultCustName = station_title;
                    string custname = station_title;

                    bool b = true;
                    // The loop probes the plain title, then title(1), title(2) and so on, until no
                    // active station uses it. For example, if "North" and "North(1)" both exist,
                    // the title becomes "North(2)".
                    while (b)
                    {
                        encr = db.EMR_Stations.Where(c => c.StationName == resultCustName && c.Active == true).FirstOrDefault();
                        if (encr != null)
                        {
                            string s = string.Format("{0}({1})", custname, val++);
                            resultCustName = s;

                            b = true;
                        }
                        else
                        {
                            b = false;
                        }
                    }
                    station_title = resultCustName;
                }

                ins.ModifiedBy = user_id;
                ins.ModifiedOn = DateTime.Now;
                
                ins.LastAction = Guid.NewGuid().ToString();

                // The literal text "undefined" is stored as an empty string for these five fields;
                // status, clinic type, payment method and enrolled count are stored exactly as
                // received.
                ins.Remark = remark == "undefined" ? "" : remark;
                ins.StationName = station_title == "undefined" ? "" : station_title;
                ins.Address = address == "undefined" ? "" : address;
                ins.CountryID = country_id == "undefined" ? "" : country_id;
                ins.TownshipID = township_id == "undefined" ? "" : township_id;
                // Only the exact lowercase string "true" sets the flag; any other value, including
                // "True", clears it.
                if (can_print_leave_letter == "true") ins.CanPrintLeaveLetter = true; else ins.CanPrintLeaveLetter = false;

                ins.Status = status;
                ins.ClinicType = clinic_type;
                ins.PaymentMethod = payment_method;
                ins.EnrolledCount = enroll_count;

               

                // Only the first pending EMR_Station update is logged. On the create path the row
                // is a pending insert rather than an update, so no log entry is written.
                var staO = db.GetChangeSet().Updates.OfType<EMR_Station>().FirstOrDefault();
                if (staO != null)
                {
                    Controller_SystemLog.WirteUpdateLog(db.EMR_Stations.GetModifiedMembers(staO).ToList(), station_id, user_id);
                }
                db.SubmitChanges();

                result = "Success~" + ins.StationID;
            }
            catch (Exception ex)
            {
                // Every failure, including the missing-record exception thrown above, is returned
                // as "Error~" plus the exception message instead of being rethrown.
                result = "Error~" + ex.Message;
            }

            return result;
        }

        public static string SearchAllStationDetailJSON_Capitation(string RequestID, string searchText)
        {
            //Check Access Program
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                return "Error : You don't have permission to view this page.";

            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            BRARETRO.Modules.SYSTEM.LINQS.LINQ_SYSTEMDataContext dbSYS = new BRARETRO.Modules.SYSTEM.LINQS.LINQ_SYSTEMDataContext();

            // RequestID is matched against the view's UserID, so only stations linked to the
            // requesting user are returned, and only those whose clinic type name is exactly
            // "Capitation".
            var data = db.EMR_StationUserViews.Where(c => c.Active == true && c.UserID == RequestID && c.ClinicTypeName == "Capitation").ToList();

            // Declared dynamic so assigning to jitm properties adds JSON keys of those names; when
            // no rows match, the result is "[]".
            dynamic jarr = new JArray();

            foreach (EMR_StationUserView encr in data)
            {
                dynamic jitm = new JObject();
                jitm.StationID = encr.StationID;
                jitm.StationName = encr.StationName;
                jitm.StationCode = encr.StationCode;
                jitm.ClinicType = encr.ClinicTypeName;
                jitm.CountryName = encr.CountryName;
                jitm.Address = encr.Address;
                jitm.CreatedByCode = encr.CreatedByCode;

                jarr.Add(jitm);
            }

            return jarr.ToString();
        }
        
    }
}
