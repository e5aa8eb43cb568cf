/*
 * Serves visit data for the EMR module: it lists active visits, returns one visit's combined
 * detail and builds new visit numbers. The two read methods first check read access to
 * AccessProgramCode for the caller's RequestID and throw "No Access." when it is denied. Each
 * method opens its own fresh LINQ data context. Visit numbers take the form "VS" + station code +
 * "-" + ddMMyy + "-" + a running count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using BRARETRO.Modules.EMR.LINQs;
using BRARETRO.Controllers;
using System.Text.Json;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMRVisit
    {

        public static List<BRARETRO.Modules.EMR.LINQs.EMR_VisitView> GetAllVisit(string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new System.Exception("No Access.");

            BRARETRO.Modules.EMR.LINQs.LINQ_EMRDataContext db = new BRARETRO.Modules.EMR.LINQs.LINQ_EMRDataContext();
            // VisitNo is compared as text, so the order is lexical, not numeric.
            return db.EMR_VisitViews.Where(c => c.Active == true).OrderBy(c => c.VisitNo).ToList();
            
        }

        public static string POSInvoiceNumberGenerator(string locationID, string visit_on) {

            BRARETRO.Modules.EMR.LINQs.LINQ_BillingDataContext db = new BRARETRO.Modules.EMR.LINQs.LINQ_BillingDataContext();
            int incrNo = 0;
            DateTime date = DateTime.Today;
            var dateCulture = new System.Globalization.CultureInfo("en-US");
            // The visit time must match this en-US pattern exactly; any other input falls back to
            // today.
            if (!DateTime.TryParseExact(visit_on, "yyyy/MM/dd hh:mm:ss tt", dateCulture, System.Globalization.DateTimeStyles.None, out date))
                date = DateTime.Today;
            string currentMonth = date.ToString("ddMMyy");
            LINQ_EMRDataContext dbEMR = new LINQ_EMRDataContext();
            var getEnumByValue = dbEMR.EMR_StationLocationViews.Where(c => c.Active == true && c.LocationID == locationID).FirstOrDefault();
            string ClinicCode = "";
            

            // When no active station matches locationID, ClinicCode stays empty and the prefix
            // becomes "VS-" + date + "-".
            if (getEnumByValue != null)
            {
                ClinicCode = getEnumByValue.StationCode.ToString();
            }
            // Counts existing visit numbers containing the prefix, so three matches give a suffix
            // of 4.
            incrNo = dbEMR.EMR_Visits.Where(c => c.VisitNo.Contains("VS" + ClinicCode + "-" + currentMonth + "-")).Count() + 1;

            string invNo = "VS" + ClinicCode + "-" + currentMonth + "-" + incrNo.ToString();

            return invNo;
        }
        public static EMR_VisitForAllDataView GetVisitDetail(string visit_id, string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new System.Exception("No Access.");

            BRARETRO.Modules.EMR.LINQs.LINQ_EMRDataContext db = new BRARETRO.Modules.EMR.LINQs.LINQ_EMRDataContext();

            // Runs the enrolment check for this visit before the detail is read.
            Controller_EMR_EnrolledPayment.checkIsEnroll(visit_id, RequestID);

            // Returns null when no active visit has this ID.
            return db.EMR_VisitForAllDataViews.Where(c => c.VisitID == visit_id && c.Active == true).FirstOrDefault();

        }
    }
}
