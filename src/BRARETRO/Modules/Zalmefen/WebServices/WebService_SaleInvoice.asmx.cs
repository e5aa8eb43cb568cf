/*
 * Exposes sale invoice handling as ASMX web methods that script can call: saving and deleting
 * invoices, listing them by date, township and customer, reading their items, choosing customers
 * by township and looking up an item's unit and price. Every method forwards its arguments in
 * order to the same-named static method of Controller_SaleInvoice and returns the result
 * unchanged. Nothing is kept on the instance, so a client that fills an invoice form makes
 * separate calls for customers, prices and the final save.
 */
using BRARETRO.Modules.Zalmefen.Controllers;
using BRARETRO.Modules.Zalmefen.LINQs;
using System.Collections.Generic;
using System.ComponentModel;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.Services;
using System.Web.UI;

namespace BRARETRO.Modules.Zalmefen.WebServices
{
    /// <summary>
    /// Summary description for WebService_SaleInvoice
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService_SaleInvoice : System.Web.Services.WebService
    {
        /// <summary>
        /// All eighteen inputs are strings passed by position, including discount, both other
        /// amounts, invoice_amount and total_cost. Nothing here checks that the amounts agree with
        /// each other or parse as numbers. itemNotes is passed through as one string in whatever
        /// form the controller reads.
        /// </summary>
        [WebMethod]
        public string SaveSaleInvoice(string invoice_ID, string way_ID, string customer_id, string invoice_Date, string print_date, string invoice_no, string invoice_type, string remark, string discount, string other_amount1, string other_note1, string other_amount2, string other_note2, string invoice_amount, string total_cost, string user_id, string itemNotes, string RequestID)
        {
            return Controller_SaleInvoice.SaveSaleInvoice(invoice_ID, way_ID, customer_id, invoice_Date, print_date, invoice_no, invoice_type, remark, discount, other_amount1, other_note1, other_amount2, other_note2, invoice_amount, total_cost, user_id, itemNotes, RequestID);
        }

        [WebMethod]
        public string DeleteInvoice(string InvoiceID, string user_id, string RequestID)
        {
            return Controller_SaleInvoice.DeleteInvoice(InvoiceID, user_id, RequestID);
        }

        /// <summary>
        /// township_id follows RequestID, the reverse of the id-first order most methods here use.
        /// </summary>
        [WebMethod]
        public string GetAllCustomerJSONselected(string RequestID, string township_id)
        {
            return Controller_SaleInvoice.GetAllCustomerJSONselected(RequestID, township_id);
        }

        [WebMethod]
        public ORD_SaleInvoiceView GetSaleInvoice(string InvoiceID, string RequestID)
        {
            return Controller_SaleInvoice.GetSaleInvoice(InvoiceID, RequestID);
        }


        /// <summary>
        /// The three date filters use the same order as WebService_Order (from, to, search_date,
        /// search_period), followed by Township_ID and Customer_ID.
        /// </summary>
        [WebMethod]
        public string GetAllInvoiceJSON(string RequestID, string from_date, string to_date, string search_date, string search_period, string Township_ID, string Customer_ID)
        {
            return Controller_SaleInvoice.GetAllInvoiceJSON(RequestID, from_date, to_date, search_date, search_period, Township_ID, Customer_ID);
        }

        [WebMethod]
        public List<ORD_SaleInvoiceItemView> GetInvoiceItemJSON(string InvoiceID, string RequestID)
        {
            return Controller_SaleInvoice.GetInvoiceItemJSON(InvoiceID, RequestID);
        }

        /// <summary>
        /// Returns the same Mst_ItemView type as WebService_Order.GetPriceByItemID, so both clients
        /// read unit and price from the same shape.
        /// </summary>
        [WebMethod]
        public Mst_ItemView GetUnitAndPriceByItemID(string ItemID, string RequestID)
        {
            return Controller_SaleInvoice.GetUnitAndPriceByItemID(ItemID, RequestID);
        }



        [WebMethod]
        public string do_single_search(string search_text, string RequestID)
        {
            return Controller_SaleInvoice.do_single_search(search_text, RequestID);
        }
    }
}
