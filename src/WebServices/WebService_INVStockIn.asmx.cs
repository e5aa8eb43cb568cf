/*
 * Serves stock-in records: listing by date, detail, save, delete, free-text search and two related
 * lookups. Each method is a one-line hand-off to a static method of Controller_INVStockIn, and no
 * state is kept between calls. Nothing is parsed or checked here, so dates, ids and status reach
 * the controller exactly as the client sent them. String results go back unchanged, and
 * INV_StockInView results are serialized by the web service framework.
 */
using System;
using System.Data.Linq;
using System.Linq;
using System.Web.Services;
using System.Web.Script.Serialization;
using BRARETRO.Modules.EMR.Controllers;
using BRARETRO.Modules.EMR.LINQs;

namespace BRARETRO.Modules.EMR.WebServices
{
    /// <summary>
    /// Summary description for WebService_INVStockIn
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    // To allow this Web Service to be called from script, using ASP.NET AJAX, uncomment the following line. 
    [System.Web.Script.Services.ScriptService]
    public class WebService_INVStockIn : System.Web.Services.WebService
    {
        /// <summary>
        /// RequestID comes first in this signature, unlike most methods in the class; the four date
        /// filters follow in the same order on both sides.
        /// </summary>
        [WebMethod]
        public String GetAllStockInJSON(String RequestID, String from_date, String to_date, String search_date, String search_period)
        {

            return Controller_INVStockIn.GetAllStockInJSON(RequestID, from_date, to_date, search_date, search_period);

        }

        [WebMethod]
        public INV_StockInView GetStockInDetail(String stockIn_id, String RequestID)
        {

            return Controller_INVStockIn.GetStockInDetail(stockIn_id, RequestID);

        }

        /// <summary>
        /// user_id is forwarded along with the id of the record being deleted.
        /// </summary>
        [WebMethod]
        public String DeleteStockIn(string stockIn_id, string user_id, String RequestID)
        {
            return Controller_INVStockIn.DeleteStockIn(stockIn_id, user_id, RequestID);

        }

        /// <summary>
        /// All thirteen parameters are strings and go on in declared order. A swapped pair would
        /// still compile, so keep this call matched to the controller's parameter order when either
        /// side changes.
        /// </summary>
        [WebMethod]
        public string SaveStockIn(string stockIn_id, string user_id, string stockIn_no, string invoice_no, string ref_no, string stockIn_on, string status
            , string location_id, string supplier_id, string stock_in_supplier_id, string country_id, string remark, String RequestID)
        {
            return Controller_INVStockIn.SaveStockIn(stockIn_id, user_id, stockIn_no, invoice_no, ref_no, stockIn_on, status
            , location_id, supplier_id, stock_in_supplier_id, country_id, remark, RequestID);

        }

        /// <summary>
        /// search_text is passed on as typed, with no trimming or empty check.
        /// </summary>
        [WebMethod]
        public string do_single_search(string search_text, String RequestID)
        {
            return Controller_INVStockIn.do_single_search(search_text, RequestID);

        }

        /// <summary>
        /// Both the issue number and the stock-in id are forwarded, and the controller's string is
        /// returned.
        /// </summary>
        [WebMethod]
        public string Get_Store_Issue_Data(String issue_no,String stock_in_id, string RequestID)
        {
            return Controller_INVStockIn.Get_Store_Issue_Data(issue_no, stock_in_id, RequestID);
        }

        /// <summary>
        /// Indents for one station between two dates, returned as the controller's string.
        /// </summary>
        [WebMethod]
        public string do_get_indent_byClinicJSON(string station_id, string from_date, string to_date, string RequestID)
        {
            return Controller_INVStockIn.do_get_indent_byClinicJSON(station_id, from_date, to_date,  RequestID);
        }
    }

}
