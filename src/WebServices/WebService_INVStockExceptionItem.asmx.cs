/*
 * Exposes stock exception items to SOAP callers, and through the ScriptService attribute to
 * ASP.NET AJAX script, by passing every call straight to static methods of
 * Controller_INVStockExceptionItem. The class holds no fields, so nothing is shared between calls
 * and they may arrive in any order. Each web method hands its string arguments on unchanged and
 * returns the controller's result as is.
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
    /// Summary description for WebService_INVStockExceptionItem
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    // To allow this Web Service to be called from script, using ASP.NET AJAX, uncomment the following line. 
    [System.Web.Script.Services.ScriptService]
    public class WebService_INVStockExceptionItem : System.Web.Services.WebService
    {
        /// <summary>
        /// Returns the controller's string for the items under exception_id; this method neither
        /// builds nor checks the JSON its name refers to.
        /// </summary>
        [WebMethod]
        public String GetAllStockExceptionItemJson(String exception_id, String RequestID)
        {
            return Controller_INVStockExceptionItem.GetAllStockExceptionItemJson(exception_id, RequestID);
        }
        /// <summary>
        /// qty, price and cost arrive as strings and go on unparsed, in the same order as declared
        /// here.
        /// </summary>
        [WebMethod]
        public String SaveStockExceptionItem(String exception_item_id, String exception_id, String generic_id, String item_id, String unit, String qty, String price, String cost, String remark, String RequestID)
        {
            return Controller_INVStockExceptionItem.SaveStockExceptionItem(exception_item_id, exception_id, generic_id, item_id, unit, qty, price, cost, remark, RequestID);
        }
        /// <summary>
        /// The lookup key passed on is exception_id, not an item id; the framework serializes the
        /// returned view object for the caller.
        /// </summary>
        [WebMethod]
        public INV_StockExceptionItemView GetStockExceptionItem(String exception_id, String RequestID)
        {
            return Controller_INVStockExceptionItem.GetStockExceptionItem(exception_id, RequestID);
        }
        /// <summary>
        /// Deletion is also keyed on exception_id, together with RequestID.
        /// </summary>
        [WebMethod]
        public String DeleteStockExceptionItem(String exception_id, String RequestID)
        {
            return Controller_INVStockExceptionItem.DeleteStockExceptionItem(exception_id, RequestID);
        }
    }
}
