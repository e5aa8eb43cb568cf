/*
 * Receives spreadsheet data from a client as one string, ExcelRowData, together with companyid and
 * RequestID, and hands each import type to a specific controller method. The fourteen methods
 * route to four controllers: Controller_MstItem for item, capitation drug, FDA item and service
 * imports, Controller_INVStockInItem for stock-in and visit records,
 * Controller_EMR_EnrolledPayment for monthly enrolment, and Controller_EMR_PatientLetter for the
 * HSA and KHAYA1 formats. Nothing is parsed or checked here; the controller's result string goes
 * back unchanged. The class has no ScriptService attribute, so ASP.NET AJAX script proxies cannot
 * call it as JSON; it is reachable through the standard ASMX bindings.
 */
using BRARETRO.Modules.EMR.Controllers;
using System.ComponentModel;
using System.Web.Services;

namespace BRARETRO.Modules.EMR.WebServices
{
    /// <summary>
    /// Summary description for WebService_MstExcelImport
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [ToolboxItem(false)]
    public class WebService_MstExcelImport : System.Web.Services.WebService
    {

        /// <summary>
        /// The whole batch of rows arrives in the single ExcelRowData string, so an entire upload
        /// has to fit into one request. Every method in this class takes the same three arguments
        /// in the same order.
        /// </summary>
        [WebMethod]
        public string Do_Attendance_Excel_Import(string ExcelRowData, string companyid, string RequestID)
        {
            var return_str = Controller_MstItem.ExcelImportAllData(ExcelRowData, companyid, RequestID);
            return return_str;
        }

        /// <summary>
        /// Uses the same controller as the general item import but its separate capitation drug
        /// entry point, so both kinds of sheet can be handled differently.
        /// </summary>
        [WebMethod]
        public string Do_Attendance_Capitation_Drug_Excel_Import(string ExcelRowData, string companyid, string RequestID)
        {
            var return_str = Controller_MstItem.ExcelImportCapDrugAllData(ExcelRowData, companyid, RequestID);
            return return_str;
        }

        /// <summary>
        /// Calls a method named ExcelImportAllData, just like the first import, but on
        /// Controller_INVStockInItem; when editing these lines, keep the controller qualifier,
        /// because the method name alone does not tell the two imports apart.
        /// </summary>
        [WebMethod]
        public string Do_Attendance_StockIn_Excel_Import(string ExcelRowData, string companyid, string RequestID)
        {
            var return_str = Controller_INVStockInItem.ExcelImportAllData(ExcelRowData, companyid, RequestID);
            return return_str;
        }

        /// <summary>
        /// Does not follow the Do_..._Excel_Import naming, yet takes the same arguments and goes to
        /// the same stock-in controller as the method above.
        /// </summary>
        [WebMethod]
        public string ExcelVisitRecords(string ExcelRowData, string companyid, string RequestID)
        {
            var return_str = Controller_INVStockInItem.ExcelVisitRecords(ExcelRowData, companyid, RequestID);
            return return_str;
        }

        [WebMethod]
        public string Do_FDA_Item_Excel_Import(string ExcelRowData, string companyid, string RequestID)
        {
            var return_str = Controller_MstItem.ExcelImportFDAItemData(ExcelRowData, companyid, RequestID);
            return return_str;
        }

        /// <summary>
        /// The only import routed to Controller_EMR_EnrolledPayment.
        /// </summary>
        [WebMethod]
        public string Do_Monthly_Enroll_Import(string ExcelRowData, string companyid, string RequestID)
        {
            var return_str = Controller_EMR_EnrolledPayment.ExcelImportMonthlyEnrollData(ExcelRowData, companyid, RequestID);
            return return_str;
        }

        /// <summary>
        /// This method and the five that follow map one-to-one onto same-suffixed ExcelImport
        /// methods on Controller_EMR_PatientLetter; a new format there needs a matching web method
        /// here.
        /// </summary>
        [WebMethod]
        public string Do_HSA2_Excel_Import(string ExcelRowData, string companyid, string RequestID)
        {
            var return_str = Controller_EMR_PatientLetter.ExcelImportHSA2Data(ExcelRowData, companyid, RequestID);
            return return_str;
        }

        [WebMethod]
        public string Do_HSA2A_Excel_Import(string ExcelRowData, string companyid, string RequestID)
        {
            var return_str = Controller_EMR_PatientLetter.ExcelImportHSA2AData(ExcelRowData, companyid, RequestID);
            return return_str;
        }

        [WebMethod]
        public string Do_HSA2B_Excel_Import(string ExcelRowData, string companyid, string RequestID)
        {
            var return_str = Controller_EMR_PatientLetter.ExcelImportHSA2BData(ExcelRowData, companyid, RequestID);
            return return_str;
        }

        [WebMethod]
        public string Do_HSA4_Excel_Import(string ExcelRowData, string companyid, string RequestID)
        {
            var return_str = Controller_EMR_PatientLetter.ExcelImportHSA4Data(ExcelRowData, companyid, RequestID);
            return return_str;
        }

        [WebMethod]
        public string Do_HSA6_Excel_Import(string ExcelRowData, string companyid, string RequestID)
        {
            var return_str = Controller_EMR_PatientLetter.ExcelImportHSA6Data(ExcelRowData, companyid, RequestID);
            return return_str;
        }

        [WebMethod]
        public string Do_HSA9_Excel_Import(string ExcelRowData, string companyid, string RequestID)
        {
            var return_str = Controller_EMR_PatientLetter.ExcelImportHSA9Data(ExcelRowData, companyid, RequestID);
            return return_str;
        }

        [WebMethod]
        public string Do_KHAYA1_Excel_Import(string ExcelRowData, string companyid, string RequestID)
        {
            var return_str = Controller_EMR_PatientLetter.ExcelImportKHAYA1Data(ExcelRowData, companyid, RequestID);
            return return_str;
        }

        /// <summary>
        /// The service import goes back to Controller_MstItem, so that controller serves four of
        /// the fourteen imports.
        /// </summary>
        [WebMethod]
        public string Do_Service_Excel_Import(string ExcelRowData, string companyid, string RequestID)
        {
            var return_str = Controller_MstItem.ExcelImportAllServiceData(ExcelRowData, companyid, RequestID);
            return return_str;
        }
    }
}
