/*
 * Exposes the EMR module's invoice operations as ASP.NET web methods that script can call. Each
 * method passes its string arguments unchanged to the static method of the same name on
 * Controller_EMRInvoice and returns the result. No state is kept between calls, and nothing is
 * parsed or checked here, so any conversion of ids, amounts or dates happens in the controller.
 * Single-record lookups return view objects that the framework serializes. Listing, search, report
 * and write calls return strings built by the controller. Most methods also forward a RequestID;
 * those without one forward only their listed ids.
 */
using BRARETRO.Modules.EMR.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Web;
using System.Web.UI;
using System.Web.Services;
using System.Web.UI.WebControls;
using Newtonsoft.Json;
using System.Data.SqlClient;
using Newtonsoft.Json.Linq;

namespace BRARETRO.Modules.EMR.WebServices
{
    /// <summary>
    /// Summary description for WebService_EMRInvoice
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService_EMRInvoice : System.Web.Services.WebService
    {
        /// <summary>
        /// The empty list created first is replaced at once by the controller's result. The caller
        /// therefore gets exactly what the controller returns, including null if that is what comes
        /// back.
        /// </summary>
        [WebMethod]
        public List<EMR_InvoiceView> GetAllInvoice(string RequestID)
        {
            List<EMR_InvoiceView> returnList = new List<EMR_InvoiceView>();
            returnList = Controller_EMRInvoice.GetAllInvoice(RequestID);
            return returnList;
        }

        /// <summary>
        /// Finds an invoice by visit_id rather than by invoice id. The placeholder view is
        /// overwritten, so a visit with no invoice yields whatever the controller returns, not an
        /// empty view.
        /// </summary>
        [WebMethod]
        public EMR_InvoiceView GetInvoiceByVisit(string visit_id, string RequestID)
        {
            BRARETRO.Modules.EMR.LINQs.EMR_InvoiceView returnRec = new BRARETRO.Modules.EMR.LINQs.EMR_InvoiceView();
            returnRec = Controller_EMRInvoice.GetInvoiceByVisit(visit_id, RequestID);
            return returnRec;
        }


        /// <summary>
        /// Works like GetInvoiceByVisit but is keyed on invoice_id. The view built here is
        /// discarded before it is returned.
        /// </summary>
        [WebMethod]
        public EMR_InvoiceView GetInvoice(string invoice_id, string RequestID)
        {
            BRARETRO.Modules.EMR.LINQs.EMR_InvoiceView returnRec = new BRARETRO.Modules.EMR.LINQs.EMR_InvoiceView();
            returnRec = Controller_EMRInvoice.GetInvoice(invoice_id, RequestID);
            return returnRec;
        }

        /// <summary>
        /// Deletion is delegated along with the acting user_id. The controller's status string is
        /// passed back untouched.
        /// </summary>
        [WebMethod]
        public string DeleteInvoice(string invoice_id, string user_id, string RequestID)
        {
            return Controller_EMRInvoice.DeleteInvoice(invoice_id, user_id, RequestID);
        }

        /// <summary>
        /// All 21 values arrive as strings, including amounts such as payment, total_cost,
        /// disc_per, disc and balance, and they are forwarded by position. Because every argument
        /// has the same type, swapping two of them here would still compile, so any edit must keep
        /// this list in the controller's order.
        /// </summary>
        [WebMethod]
        public string SaveInvoice(string invoice_id, string user_id, string invoice_no, string invoice_type, string visit_id, string patient_id, string invoice_on, string status, string payment, string total_cost, string disc_per, string disc, string balance, string other1, string other1_amount, string other2, string other2_amount, string remark, string currency, string location_id, string RequestID)
        {
            return Controller_EMRInvoice.SaveInvoice(invoice_id, user_id, invoice_no, invoice_type, visit_id, patient_id, invoice_on, status, payment, total_cost, disc_per, disc, balance, other1, other1_amount, other2, other2_amount, remark, currency, location_id, RequestID);
        }




        /// <summary>
        /// Takes visit_id, user_id, invoice_id and RequestID and returns the controller's string.
        /// </summary>
        [WebMethod]
        public string GetOrderItem(string visit_id, string user_id, string invoice_id,string RequestID)
        {
            return Controller_EMRInvoice.GetOrderItem(visit_id, user_id, invoice_id, RequestID);
        }


        /// <summary>
        /// Has the same four arguments as GetOrderItem and differs only in which controller method
        /// it calls.
        /// </summary>
        [WebMethod]
        public string GetServiceOrderItem(string visit_id, string user_id, string invoice_id, string RequestID)
        {
            return Controller_EMRInvoice.GetServiceOrderItem(visit_id, user_id, invoice_id, RequestID);
        }

        /// <summary>
        /// Takes only visit_id; no RequestID reaches the controller.
        /// </summary>
        [WebMethod]
        public string GetAllInvoiceDataJSON(string visit_id)
        {
            return Controller_EMRInvoice.GetAllInvoiceDataJSON(visit_id);
        }

        /// <summary>
        /// Report data is keyed on invoice_id alone, with no RequestID forwarded.
        /// </summary>
        [WebMethod]
        public string GetInvoiceReport(string invoice_id)
        {
            return Controller_EMRInvoice.GetInvoiceReport(invoice_id);
        }

        /// <summary>
        /// Has the same single invoice_id input as GetInvoiceReport but calls the controller's
        /// service variant.
        /// </summary>
        [WebMethod]
        public string GetServiceReport(string invoice_id)
        {
            return Controller_EMRInvoice.GetServiceReport(invoice_id);
        }




        /// <summary>
        /// The six do_get_*_byClinicJSON methods share one signature: station_id, from_date,
        /// to_date and RequestID. Dates stay strings, so the accepted format is whatever the
        /// controller parses.
        /// </summary>
        [WebMethod]
        public string do_get_invoice_byClinicJSON(string station_id, string from_date, string to_date, string RequestID)
        {
            return Controller_EMRInvoice.do_get_invoice_byClinicJSON(station_id, from_date, to_date, RequestID);
        }

        /// <summary>
        /// Has the same inputs as do_get_invoice_byClinicJSON and calls the controller method with
        /// the matching name.
        /// </summary>
        [WebMethod]
        public string do_get_ffs_invoice_byClinicJSON(string station_id, string from_date, string to_date, string RequestID)
        {
            return Controller_EMRInvoice.do_get_ffs_invoice_byClinicJSON(station_id, from_date, to_date, RequestID);
        }


        [WebMethod]
        public string do_get_lab_invoice_byClinicJSON(string station_id, string from_date, string to_date, string RequestID)
        {
            return Controller_EMRInvoice.do_get_lab_invoice_byClinicJSON(station_id, from_date, to_date, RequestID);
        }

        [WebMethod]
        public string do_get_FFS_OPD_invoice_byClinicJSON(string station_id, string from_date, string to_date, string RequestID)
        {
            return Controller_EMRInvoice.do_get_FFS_OPD_invoice_byClinicJSON(station_id, from_date, to_date, RequestID);
        }

        [WebMethod]
        public string do_get_FFS_OG_OPD_invoice_byClinicJSON(string station_id, string from_date, string to_date, string RequestID)
        {
            return Controller_EMRInvoice.do_get_FFS_OG_OPD_invoice_byClinicJSON(station_id, from_date, to_date, RequestID);
        }

        [WebMethod]
        public string do_get_Capitation_OG_OPD_invoice_byClinicJSON(string station_id, string from_date, string to_date, string RequestID)
        {
            return Controller_EMRInvoice.do_get_Capitation_OG_OPD_invoice_byClinicJSON(station_id, from_date, to_date, RequestID);
        }

        [WebMethod]
        public string do_get_MMU_invoice_byClinicJSON(string station_id, string from_date, string to_date, string RequestID)
        {
            return Controller_EMRInvoice.do_get_MMU_invoice_byClinicJSON(station_id, from_date, to_date, RequestID);
        }


        /// <summary>
        /// Takes RequestID before searchText, the reverse of do_single_search below. Script callers
        /// send named parameters, so the order matters only in this forwarding call.
        /// </summary>
        [WebMethod]
        public string SearchAllInvoiceJSON(string RequestID, string searchText)
        {
            return Controller_EMRInvoice.SearchAllInvoiceJSON(RequestID, searchText);
        }

        [WebMethod]
        public string do_single_search(string search_text, string RequestID)
        {
            return Controller_EMRInvoice.do_single_search(search_text, RequestID);
        }


        /// <summary>
        /// Adds search_period and station_id to the date range and places RequestID first.
        /// </summary>
        [WebMethod]
        public string GetAllInvoiceItemJSON(string RequestID, string from_date, string to_date, string search_period, string station_id)
        {
            return Controller_EMRInvoice.GetAllInvoiceItemJSON(RequestID, from_date, to_date, search_period, station_id);
        }



        /// <summary>
        /// GetAllInvoiceJSON, GetAllDrugInvoiceJSON and GetAllServiceInvoiceJSON share one
        /// six-string signature and differ only in which controller method they call.
        /// </summary>
        [WebMethod]
        public string GetAllInvoiceJSON(string RequestID, string searchText, string from_date, string to_date, string search_date, string search_period)
        {
            return Controller_EMRInvoice.GetAllInvoiceJSON(RequestID, searchText, from_date, to_date, search_date, search_period);
        }



        [WebMethod]
        public string GetAllDrugInvoiceJSON(string RequestID, string searchText, string from_date, string to_date, string search_date, string search_period)
        {
            return Controller_EMRInvoice.GetAllDrugInvoiceJSON(RequestID, searchText, from_date, to_date, search_date, search_period);
        }


        [WebMethod]
        public string GetAllServiceInvoiceJSON(string RequestID, string searchText, string from_date, string to_date, string search_date, string search_period)
        {
            return Controller_EMRInvoice.GetAllServiceInvoiceJSON(RequestID, searchText, from_date, to_date, search_date, search_period);
        }



    }
}
