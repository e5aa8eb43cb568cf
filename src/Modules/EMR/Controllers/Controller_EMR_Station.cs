/*
 * Builds a JSON array for a dashboard, with one object per active country holding clinic counts by
 * type. For each country from the EMR country view, it calls the master data context's
 * DashBoardClinicCount with that country ID. It starts every type count at zero, copies in the
 * counts whose type name matches, then adds a total. The array is returned as JSON text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRARETRO.Modules.EMR.LINQs;
using System.Data;
using System.Data.Common;
using System.Data.SqlTypes;
using System.Data.SqlClient;
using System.Data.Linq;
using System.Web;
using System.Linq.Expressions;
using Newtonsoft.Json;
using static BRARETRO.Modules.EMR.Controllers.Controller_EMR_Station;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMR_Station
    {
        public static string DashBoardClinicCount(string RequestID)
        {
            LINQ_MasterDataContext MasterDC = new LINQ_MasterDataContext();
            LINQ_EMRDataContext EMR = new LINQ_EMRDataContext();
            // Only countries whose Active flag is true appear; if there are none, the result is an
            // empty array "[]".
            var getAllCountries =EMR.EMR_CountryViews.Where(c=>c.Active==true).ToList();
            dynamic DashboardDetails = new Newtonsoft.Json.Linq.JArray();
            foreach (var c in getAllCountries)
            {
                // This makes one database call per country, and each result row pairs a clinic
                // type name with its count in Column1.
                List<DashBoardClinicCountResult> getDashboardCount = MasterDC.DashBoardClinicCount(c.CountryID).ToList();
                dynamic Detail = new Newtonsoft.Json.Linq.JObject();
                Detail.CountryName = c.CountryName;
                Detail.CountryID = c.CountryID;
                // Zero defaults keep every key present even when a type has no row, so the total
                // below always adds numbers.
                Detail.Laboratory = 0;
                Detail.Enterprise = 0;
                Detail.Hospital = 0;
                Detail.SSBClinic = 0;
                Detail.FFS = 0;
                Detail.Capitation = 0;
                Detail.MMU = 0;
                foreach (var det in getDashboardCount)
                {
                    if (det.ClinicTypeName !=null)
                    {
                        // Exact-match types are overwritten, so if a name repeats, the last
                        // matching row's count wins.
                        if (det.ClinicTypeName == "Laboratory")
                        {
                            Detail.Laboratory = det.Column1;
                        }
                        if (det.ClinicTypeName == " Enterprise")
                        {
                            Detail.Enterprise = det.Column1;
                        }
                        // Hospital accumulates instead of overwriting, so rows "General Hospital"
                        // with 3 and "District Hospital" with 2 give 5.
                        if (det.ClinicTypeName.ToString().Contains("Hospital"))
                        {
                            Detail.Hospital = Detail.Hospital + det.Column1;
                        }
                        if (det.ClinicTypeName == "SSB Clinic")
                        {
                            Detail.SSBClinic = det.Column1;
                        }
                        if (det.ClinicTypeName == "Fee For Service")
                        {
                            Detail.FFS = det.Column1;
                        }
                        if (det.ClinicTypeName == "Capitation")
                        {
                            Detail.Capitation = det.Column1;
                        }
                        if (det.ClinicTypeName =="Mobile Medical Unit")
                        {
                            Detail.MMU = det.Column1;
                        }
                        
                    }
                }
                // The total sums Capitation, Hospital, SSBClinic, Enterprise and FFS; for example
                // 4, 5, 1, 0 and 2 give 12.
                Detail.total = Detail.Capitation + Detail.Hospital + Detail.SSBClinic
                   + Detail.Enterprise + Detail.FFS;
                DashboardDetails.Add(Detail);
            }
            string result = DashboardDetails.ToString();
            return result;
        }
    }
}
