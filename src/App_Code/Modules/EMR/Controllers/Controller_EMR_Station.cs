/*
 * Serves station records from the EMR data context to callers as JSON or as short status strings.
 * Each method first checks "read" access for the requesting user against the class's
 * AccessProgramCode. If that check fails, the method returns a plain "Error : ..." message instead
 * of data, so callers must tell errors from results by their content. Queries read only active
 * rows of EMR_StationViews. Results are serialized with JavaScriptSerializer, or with a Newtonsoft
 * JArray for the laboratory lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using BRARETRO.Modules.EMR.LINQs;

namespace BRARETRO.Modules.EMR.Controllers
{

    public partial class Controller_EMR_Station
    {
        /// <summary>
        /// Returns every active station, sorted by name. SeqNoWithName joins the sequence number
        /// and the clinic type name; for example, SeqNo 3 and "Laboratory" give "3.Laboratory".
        /// </summary>
        public static string GetAllStationJSON(string RequestID)
        {
            // The access check runs before any database work, so a denied caller never opens a
            // data context.
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                return "Error : You don't have permission to view this record.";

            LINQ_EMRDataContext dbc = new LINQ_EMRDataContext();
            var stations = from c in dbc.EMR_StationViews
                           where c.Active == true
                           orderby c.StationName
                           select new
                           {
                               StationID = c.StationID,
                               StationName = c.StationName,
                               Remark = c.Remark,
                               StationCode = c.StationCode,
                               Address = c.Address,
                               CountryName = c.CountryName,
                               TownshipName = c.TownshipName,
                               CreatedByCode = c.CreatedByCode,
                               ClinicType = c.ClinicTypeName,
                               Status = c.Status,
                               SeqNo = c.SeqNo,
                               SeqNoWithName =  c.SeqNo + "." + c.ClinicTypeName,
                           };
            // ToList runs the query before serialization, so the serializer works on materialized
            // anonymous objects.
            string strJSON = new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(stations.ToList());

            return strJSON;
        }
        
        /// <summary>
        /// Search is expected in the form "Region~Type", for example "R1~FFS". Region is matched
        /// exactly against CountryID. Type is matched as a substring of the clinic type name,
        /// unless it is "total".
        /// </summary>
        public static string GetAllStationJSONBySearch(string RequestID, string Search)
        {
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                return "Error : You don't have permission to view this record.";

            LINQ_EMRDataContext dbc = new LINQ_EMRDataContext();
            // Search must contain a '~'; without one, indexing element [1] of the split result
            // throws.
            string Region = Search.ToString().Split('~')[0];
            string Type = Search.ToString().Split('~')[1];
            // Maps the short type codes to the full clinic type names used in the substring match.
            // Any other value, including "total", is passed through unchanged.
            if (Type == "FFS")
            {
                Type = "Fee For Service";
            }
            else if (Type == "SSBClinic")
            {
                Type = "SSB Clinic";
            }
            else if (Type == "MMU")
            {
                Type = "Mobile Medical Unit";
            }
            // The "total" test is evaluated as part of the query, so "total" returns every active
            // station in the region. The projection fills EMR_StationView objects but leaves SeqNo
            // unset.
            var stations = (from c in dbc.EMR_StationViews
                           where c.Active == true
                              && (Type == "total" || c.ClinicTypeName.Contains(Type))  // Always true if "total", otherwise filter
                              && c.CountryID == Region
                            orderby c.StationName
                           select new EMR_StationView
                           {
                               StationID = c.StationID,
                               StationName = c.StationName,
                               Remark = c.Remark,
                               StationCode = c.StationCode,
                               Address = c.Address,
                               CountryName = c.CountryName,
                               TownshipName = c.TownshipName,
                               CreatedByCode = c.CreatedByCode,
                               ClinicType = c.ClinicTypeName,
                               Status = c.Status,
                           }).ToList();
            string strJSON = new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(stations);

            return strJSON;
        }

        /// <summary>
        /// Searches active stations for the text in name, address, code or remark. An exact single
        /// hit lets the caller jump straight to that station.
        /// </summary>
        public static String do_single_search(string search_text, String RequestID)
        {
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                return "Error : You don't have permission to view this record.";
            LINQ_EMRDataContext dbc = new LINQ_EMRDataContext();
            List<string> ids = (from c in dbc.EMR_StationViews
                                where (c.StationName.Contains(search_text)
                                || c.Address.Contains(search_text)
                                || c.StationCode.Contains(search_text)
                                || c.Remark.Contains(search_text)) && c.Active == true
                                select c.StationID).ToList();
            // Exactly one match returns "1~" plus the station ID. Any other count, including zero,
            // returns "0~Found N record(s).", with N formatted with group separators (1234 gives
            // "1,234" under a culture that uses commas).
            if (ids.Count == 1)
            {
                return "1~" + ids[0];
            }
            else
            {
                return "0~Found " + ids.Count.ToString("N0") + " record(s).";
            }
        }

        /// <summary>
        /// Finds the requesting user's active station assignment. Returns that station only if its
        /// clinic type is exactly "Laboratory"; otherwise the result is an empty JSON array "[]".
        /// </summary>
        public static string SearchAllStationDetailJSON_Lab(String RequestID, string searchText)
        {
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                return "Error : You don't have permission to view this page.";
            LINQ_EMRDataContext dbc = new LINQ_EMRDataContext();
            SYSTEM.LINQS.LINQ_SYSTEMDataContext dbc_sys = new SYSTEM.LINQS.LINQ_SYSTEMDataContext();

            // FirstOrDefault yields null when the user has no active assignment, and the next
            // query reads its StationID.
            EMR_StationUserView stationUser = dbc.EMR_StationUserViews.Where(c => c.UserID == RequestID).Where(c => c.Active == true).FirstOrDefault();

            List<LINQs.EMR_StationView> stationdetail = new List<LINQs.EMR_StationView>();
            stationdetail = dbc.EMR_StationViews.Where(c => c.Active == true && (c.StationID == stationUser.StationID) && (c.ClinicTypeName =="Laboratory")).ToList();
            // Each station becomes a JObject with the same field names used elsewhere in this
            // class. ClinicType is taken from ClinicTypeName.
            dynamic results = new Newtonsoft.Json.Linq.JArray();
            foreach (var instance in stationdetail)
            {
                dynamic jsonResult = new Newtonsoft.Json.Linq.JObject();
                jsonResult.StationID = instance.StationID;
                jsonResult.StationName = instance.StationName;
                jsonResult.Remark = instance.Remark;
                jsonResult.StationCode = instance.StationCode;
                jsonResult.ClinicType = instance.ClinicTypeName;
                jsonResult.Status = instance.Status;
                jsonResult.TownshipName = instance.TownshipName;
                jsonResult.CountryName = instance.CountryName;
                jsonResult.Address = instance.Address;
                jsonResult.CreatedByCode = instance.CreatedByCode;
                results.Add(jsonResult);
            }
            return results.ToString();
        }
    }
}
