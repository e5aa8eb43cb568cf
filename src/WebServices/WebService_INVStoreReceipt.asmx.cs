/*
 * Serves store receipt records: date-filtered listing, detail, save, delete and free-text search.
 * Each web method hands off in one line to a static method of Controller_INVStoreReceipt and
 * returns its result unchanged. No state is kept between calls, and no argument is validated here.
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
    /// Summary description for WebService_INVStoreReceipt
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    // To allow this Web Service to be called from script, using ASP.NET AJAX, uncomment the following line. 
    [System.Web.Script.Services.ScriptService]
    public class WebService_INVStoreReceipt : System.Web.Services.WebService
    {
        /// <summary>
        /// RequestID comes first, then the date range, search date and search period, all forwarded
        /// as strings.
        /// </summary>
        [WebMethod]
        public String GetAllReceiptJSON(String RequestID, String from_date, String to_date, String search_date, String search_period)
        {

            return Controller_INVStoreReceipt.GetAllReceiptJSON(RequestID, from_date, to_date, search_date, search_period);

        }

        /// <summary>
        /// The returned INV_StoreReceiptView is serialized for the caller by the web service
        /// framework.
        /// </summary>
        [WebMethod]
        public INV_StoreReceiptView GetReceiptDetail(String receipt_id, String RequestID)
        {

            return Controller_INVStoreReceipt.GetReceiptDetail(receipt_id, RequestID);

        }

        /// <summary>
        /// user_id travels with the receipt id for the delete.
        /// </summary>
        [WebMethod]
        public String DeleteReceipt(string receipt_id, string user_id, String RequestID)
        {
            return Controller_INVStoreReceipt.DeleteReceipt(receipt_id, user_id, RequestID);

        }

        /// <summary>
        /// Fourteen strings go on in declared order. ref_type, ref_id and ref_no describe the
        /// receipt's reference and are not interpreted here.
        /// </summary>
        [WebMethod]
        public string SaveReceipt(string receipt_id, string user_id, string receipt_no, string receipt_on, string status, string ref_type, string ref_id
            , string ref_no, string reason, string supplier_id, string receipt_by, string location_id, string remark, String RequestID)
        {
            return Controller_INVStoreReceipt.SaveReceipt(receipt_id, user_id, receipt_no, receipt_on, status, ref_type, ref_id
            , ref_no, reason, supplier_id, receipt_by, location_id, remark, RequestID);

        }

        /// <summary>
        /// search_text is forwarded as typed.
        /// </summary>
        [WebMethod]
        public string do_single_search(string search_text, String RequestID)
        {
            return Controller_INVStoreReceipt.do_single_search(search_text, RequestID);

        }
    }
}
