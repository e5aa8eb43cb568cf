/*
 * Returns station data for the EMR module in two ways: a permission-checked station search that
 * returns a JSON array, and a generator that builds a new station code. The search depends on the
 * caller's active user record: users whose department is "StationUser" see only their own station,
 * and everyone else can filter by name. Both search branches return only stations of three named
 * clinic types. The code generator joins a township office code, the clinic type number and a
 * count of active stations in the same country.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Newtonsoft.Json.Linq;
using BRARETRO.Controllers;

using System.Web.UI;
using BRARETRO.Modules.EMR.LINQs;
using BRARETRO.Modules.SYSTEM.LINQS;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMR_Station
    {

        /// <summary>
        /// Program code passed to the access check, so the search needs "read" rights on "MASTER".
        /// </summary>
        private static string AccessProgramCode = "MASTER";

        #region Station
        public static string SearchAllStationDetailJSON_Indent(string RequestID, string searchText)
        {

            // When the check fails, a plain error string is returned instead of JSON, so callers
            // must tell the two apart.
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) return "Error : You don't have permission to view this page.";

            EMR.LINQs.LINQ_EMRDataContext bcc = new EMR.LINQs.LINQ_EMRDataContext();



            SYSTEM.LINQS.LINQ_SYSTEMDataContext ic = new SYSTEM.LINQS.LINQ_SYSTEMDataContext();
            var the_user = ic.SysUserViews.Where(c => c.UserID == RequestID).Where(c => c.Active == true).FirstOrDefault();

            List<EMR_StationView> value = new List<EMR_StationView>();
            if (the_user.DepartmentName != "StationUser")
            {
                // An empty searchText matches every active station; any other text must appear
                // inside StationName.
                value = bcc.EMR_StationViews.Where(c => c.Active == true && (searchText == "" || ((searchText != "") && c.StationName.Contains(searchText))) && (c.ClinicTypeName == "SSB Clinic" || c.ClinicTypeName == "Enterprise" || c.ClinicTypeName == "Workers' Hospital")).ToList();
            }
            else
            {
                // searchText is not used here; the user's own StationID replaces the name filter.
                value = bcc.EMR_StationViews.Where(c => c.Active == true && c.StationID == the_user.StationID && (c.ClinicTypeName == "SSB Clinic" || c.ClinicTypeName == "Enterprise" || c.ClinicTypeName == "Workers' Hospital")).ToList();
            }

            dynamic dynJson1 = new JArray();
            foreach (var item in value)
            {
                dynamic dynJson = new JObject();

                dynJson.StationID = item.StationID;
                dynJson.StationName = item.StationName;
                dynJson.Remark = item.Remark;
                dynJson.StationCode = item.StationCode;
                dynJson.ClinicType = item.ClinicTypeName;
                dynJson.Status = item.Status;
                dynJson.TownshipName = item.TownshipName;
                dynJson.CountryName = item.CountryName;
                dynJson.Address = item.Address;
                dynJson.CreatedByCode = item.CreatedByCode;

                dynJson1.Add(dynJson);
            }


            // With no matching stations this returns the empty array "[]".
            return dynJson1.ToString();
        }
        #endregion



        #region Generate Newly ClinicCode
        public static string ClinicCodeGenerator(string townshipid, string clinictype, string countryid)
        {
            int count = 0;

            Master.LINQS.LINQ_MasterDataContext mdc = new Master.LINQS.LINQ_MasterDataContext();

            var township_code = new Master.LINQS.Mst_TownshipView();

            township_code = mdc.Mst_TownshipViews.Where(c => c.TownshipID == townshipid && c.Active == true).FirstOrDefault();

            string townshipcode = "";

            // The office is matched where its TownshipID contains the township's TownshipCode, and
            // the first match is taken.
            townshipcode = mdc.Mst_TownshipOffices.Where(c => c.TownshipID.Contains(township_code.TownshipCode)).Select(c => c.TownshipCode).FirstOrDefault();

            count = 0;

            EMR.LINQs.LINQ_MasterDataContext mdcc = new EMR.LINQs.LINQ_MasterDataContext();

            var the_Clinictype = mdcc.Mst_ClinicTypes.Where(c => c.Active == true && c.ClinicTypeID == clinictype).FirstOrDefault();





            LINQ_EMRDataContext bcc = new LINQ_EMRDataContext();

            // Capitation and Fee For Service share one counter, so both types take numbers from a
            // single sequence per country.
            if (the_Clinictype.ClinicTypeName == "Capitation" || the_Clinictype.ClinicTypeName == "Fee For Service")
            {
                count = bcc.EMR_StationViews.Where(c => c.CountryID == countryid && (c.ClinicTypeName == "Capitation" || c.ClinicTypeName == "Fee For Service") && c.Active == true).Count() + 1;
            }
            else
            {
                // Other clinic types are counted only against stations of that same type; adding 1
                // gives the next number.
                count = bcc.EMR_StationViews.Where(c => c.CountryID == countryid && c.ClinicTypeID == clinictype && c.Active == true).Count() + 1;
            }



            // Example: township code "ABC", ClinicTypeNo 2 and count 15 give "ABC.215", with no
            // padding between type number and count.
            string Stationcode = townshipcode + "." + the_Clinictype.ClinicTypeNo.ToString() + count.ToString();

            return Stationcode;

        }
        #endregion
    }
}
