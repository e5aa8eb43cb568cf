/*
 * Returns the active visits on one day that match a dashboard count code, as a JSON array string,
 * after checking that the caller has read access. The search text holds the date and the code. The
 * code becomes substring filters on clinic type, station ID, service type and procedure type.
 * Those filters drive a query over the visit view, ordered by descending visit number. Each
 * matching row is then copied into a JSON object with a fixed set of fields.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Dynamic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using Newtonsoft.Json;
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMRVisit
    {

        /// <summary>
        /// The search text must be a date, a tilde, then a code such as SSBVisitCount. With no
        /// tilde, the second Split element is missing and an IndexOutOfRangeException is thrown. An
        /// unparsable date throws a FormatException.
        /// </summary>
        public static string GetAllVisitJSONBySearch(string RequestID, string search)
        {
            // Stops with an exception before any database work when the caller lacks read access
            // for this class's program code.
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) throw new Exception("No Access.");

            LINQ_EMRDataContext _linq = new LINQ_EMRDataContext();
            CultureInfo culture = new System.Globalization.CultureInfo("en-US");

            string from_date = search.Split('~')[0];
            string Type = search.Split('~')[1];
            string SubType = "";
            string ProcSubType = "";

            // DateTime.Parse uses the current thread culture. A date-only text gives midnight. A
            // text that includes a time of day would match no visit, because it is compared with
            // the date part of VisitOn.
            DateTime from_date_search = DateTime.Parse(from_date);

            dynamic json = new Newtonsoft.Json.Linq.JArray();
            // The mapped values are matched with Contains, not equality. "TotalInside" empties
            // Type, which removes the clinic filter. Any code not listed here keeps its raw text
            // as Type.
            if (Type == "SSBVisitCount")
            {
                Type = "SSB Clinic";
            }
            else if (Type == "EPVisitCount")
            {
                // Because of the leading space, only names or station IDs with a space before
                // "Enterprise" match, such as "X Enterprise", not "Enterprise X".
                Type = " Enterprise";
            }
            else if (Type == "YWVisitCount")
            {
                Type = "7d6802d4-847b-4b52-830a-5e046e1bb9e5";
            }
            else if (Type == "MWVisitCount")
            {
                Type = "9c7d2781-ab79-40a8-b939-c0e3ea55119b";
            }
            else if (Type == "TWVisitCount")
            {
                Type = "80139c69-95a6-4540-bfe6-4dabd8e09de2";
            }
            else if (Type == "MMUVisitCount")
            {
                Type = "Mobile Medical Unit";
            }
            else if (Type == "FFS_OPDVisitCount")
            {
                Type = "Fee For Service";
                SubType = "Primary Care";
            }
            else if (Type == "CP_OPDVisitCount")
            {
                Type = "Capitation";
                SubType = "Primary Care";
            }
            else if (Type == "TotalInside")
            {
                Type = "";
            }

            // This runs for every code. ProcSubType is still empty here, so the procedure clause
            // is always false and any SubType must appear in ServiceType. For the OGD and Birth
            // codes, Type is still the raw code, and the requeries below replace this list.
            var query = (from c in _linq.EMR_VisitViews.Where(c => c.Active == true && c.VisitOn.Value.Date == from_date_search &&
            (Type == "" || ((c.ClinicTypeName.Contains(Type) || c.StationID.Contains(Type)) &&
            (SubType == "" || c.ServiceType.Contains(SubType) ||
            (ProcSubType != "" && c.ProcedureType.Contains(ProcSubType)))
            ))).OrderByDescending(c => c.VisitNo)
            select c).ToList();

            // Each of these blocks overwrites Type with a clinic type name, so no later check can
            // match. At most one requery runs, whether a block follows an if or an else if.
            if (Type == "FFS_OGDVisitCount")
            {
                Type = "Fee For Service";
                SubType = "Speciality Care";
                ProcSubType = "OG Visit";
                // A row passes when the clinic type contains "Fee For Service" and either the
                // service type contains "Speciality Care" or the procedure is an "OG Visit" whose
                // service type is exactly "Birth Service". Station ID is not checked.
                query = (from c in _linq.EMR_VisitViews.Where(c => c.Active == true && c.VisitOn.Value.Date == from_date_search &&
                (Type == "" || (c.ClinicTypeName.Contains(Type) &&
                (SubType == "" || c.ServiceType.Contains(SubType) ||
                (ProcSubType != "" && c.ProcedureType.Contains(ProcSubType) && c.ServiceType == "Birth Service"))
                ))).OrderByDescending(c => c.VisitNo)
                         select c).ToList();
            }
            if (Type == "CP_OGDVisitCount")
            {
                Type = "Capitation";
                SubType = "Birth Service";
                ProcSubType = "OG Visit";
                // Here both the service type and the procedure type must contain their values.
                query = (from c in _linq.EMR_VisitViews.Where(c => c.Active == true && c.VisitOn.Value.Date == from_date_search &&
                (Type == "" || (c.ClinicTypeName.Contains(Type) &&
                ((SubType == "" || c.ServiceType.Contains(SubType)) &&
                (ProcSubType != "" && c.ProcedureType.Contains(ProcSubType))
                )))).OrderByDescending(c => c.VisitNo)
                         select c).ToList();
            }
            else if (Type == "FFS_BirthVisitCount")
            {
                Type = "Fee For Service";
                SubType = "Birth Service";
                ProcSubType = "Childbirth";
                query = (from c in _linq.EMR_VisitViews.Where(c => c.Active == true && c.VisitOn.Value.Date == from_date_search &&
                (Type == "" || (c.ClinicTypeName.Contains(Type) &&
                ((SubType == "" || c.ServiceType.Contains(SubType)) &&
                (ProcSubType != "" && c.ProcedureType.Contains(ProcSubType))
                )))).OrderByDescending(c => c.VisitNo)
                         select c).ToList();
            }
            if (Type == "CP_BirthVisitCount")
            {
                Type = "Capitation";
                SubType = "Birth Service";
                ProcSubType = "Childbirth";
                // Unlike the other requeries, this one also lets the station ID satisfy the clinic
                // filter.
                query = (from c in _linq.EMR_VisitViews.Where(c => c.Active == true && c.VisitOn.Value.Date == from_date_search &&
                (Type == "" || ((c.ClinicTypeName.Contains(Type) || c.StationID.Contains(Type)) &&
                ((SubType == "" || c.ServiceType.Contains(SubType)) &&
                (ProcSubType != "" && c.ProcedureType.Contains(ProcSubType))
                )))).OrderByDescending(c => c.VisitNo)
                         select c).ToList();
            }
            // Only a fixed subset of view columns is copied. When no row matches, the result is
            // "[]".
            foreach (EMR_VisitView qry in query)
            {
                dynamic dob = new Newtonsoft.Json.Linq.JObject();
                dob.VisitID = qry.VisitID;
                dob.VisitNo = qry.VisitNo;
                dob.PatientNo = qry.PatientNo;
                dob.PerSSINo = qry.PerSSINo;
                dob.PatientName = qry.PatientName;
                dob.Remark = qry.Remark;
                dob.Status = qry.Status;
                dob.LocationName = qry.LocationName;
                dob.DoctorName = qry.DoctorName;
                dob.FirstName = qry.FirstName;
                dob.SpecialityTitle = qry.SpecialityTitle;
                dob.SpecialityCodeNo = qry.SpecialityCodeNo;
                dob.ClinicTypeName = qry.ClinicTypeName;
                dob.VisitType = qry.VisitType;
                dob.VisitOn = qry.VisitOn;
                dob.PrintLeaveLetter = qry.PrintLeaveLetter;
                dob.VisitRecordStatus = qry.VisitRecordStatus;
                json.Add(dob);
            }
            // JToken.ToString() with no arguments produces indented JSON.
            string jsonResult = json.ToString();

            return jsonResult;
        }
    }
}
