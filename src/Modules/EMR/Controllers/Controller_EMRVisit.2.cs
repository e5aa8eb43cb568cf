using RestSharp;
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using System;
using System.Web.UI.WebControls;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.Linq;
using System.Text.Json;
using System.Web;
using System.Xml.Schema;
using Newtonsoft.Json;
using Color = System.Drawing.Color;
using DataTable = System.Data.DataTable;
using Newtonsoft.Json.Linq;


namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMRVisit
    {

        #region DECLARATIONS

        /// <summary>
        /// Program code passed to the access check, shared by the methods of this partial class.
        /// </summary>
        private static string AccessProgramCode = "EMR";

        public class visit_list_count
        {
            public int day { get; set; }
            public string count { get; set; }
        }
        #endregion


        public static string GetMonthlyBirthServicesVisitList(string from_date, string to_date, string RequestID)
        {
            if (Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read") == false)
            {
                return "Error : You don't have permission to view this record.";
            }
            else
            {

                LINQ_EMRDataContext db = new LINQ_EMRDataContext();
                CultureInfo enUS = new CultureInfo("en-US");
                DateTime _fromDate = DateTime.Today;
                DateTime _toDate = DateTime.Today;

                // Builds a JSON array of per-clinic birth-service visit counts for a date range.
                // Read access for the program code is checked first; the yyyy/MM/dd range is then
                // parsed, a stored procedure is run through the LINQ data context, and each result
                // row is copied into a JObject. A denied request returns a plain error string
                // instead of JSON, so callers must tell the two apart.
                if (!DateTime.TryParseExact(from_date, "yyyy/MM/dd", enUS, DateTimeStyles.None, out _fromDate)) _fromDate = DateTime.Today;
                if (!DateTime.TryParseExact(to_date, "yyyy/MM/dd", enUS, DateTimeStyles.None, out _toDate)) _toDate = DateTime.Today;

                // .Date drops any time part before the procedure call, and ToList runs the query
                // in full here.
                List<SP_GetMonthlyBirthServiceVisitResult> result = db.SP_GetMonthlyBirthServiceVisit(_fromDate.Date, _toDate.Date).ToList();
                dynamic objReturn = new Newtonsoft.Json.Linq.JArray();

                foreach (var r in result)
                {
                    dynamic data = new Newtonsoft.Json.Linq.JObject();
                    // The JSON property names come from these assignments, so renaming one changes
                    // the output that callers read.
                    data.No = r.RowNumber;
                    data.ClinicName = r.ClinicName;
                    data.NSVDCount = r.NSVDCount;
                    data.LCSCount = r.LCSCount;
                    data.AbortionCount = r.AbortionCount;
                    data.VaccumCount = r.VaccumCount;
                    data.EctopicCount = r.EctopicCount;
                    data.TotalChildBirthCount = r.TotalChildBirthCount;
                    data.SpecialistOGOPDCount = r.SpecialistOGOPDCount;
                    data.TransferCount = r.TransferCount;
                    data.TotalCount = r.TotalCount;

                    objReturn.Add(data);

                }

                // No result rows give an empty array, "[]".
                return objReturn.ToString();


            }
        }

    }




}
