/*
 * A script-callable web service for supplier master data. Each method forwards to the method of
 * the same name on Controller_Mst_StockIn_Supplier and returns its result. GetAllSupplier and
 * GetSupplier return Mst_SupplierView objects that ASMX serializes, and the other methods return
 * strings. All parameters are strings and none is checked here.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BRARETRO.Modules.EMR.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using System.Web.Services;

namespace BRARETRO.Modules.EMR.WebServices
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class Webservice_Mst_StockIn_Supplier : System.Web.Services.WebService
    {
        #region Start Supplier
        [WebMethod]
        public List<Mst_SupplierView> GetAllSupplier(string RequestID)
        {
            return Controller_Mst_StockIn_Supplier.GetAllSupplier(RequestID);
        }

        [WebMethod]
        public Mst_SupplierView GetSupplier(string Supplier_id, string RequestID)
        {
            return Controller_Mst_StockIn_Supplier.GetSupplier(Supplier_id, RequestID);
        }

        [WebMethod]
        public string DeleteSupplier(string Supplier_id, string user_id, string RequestID)
        {
            return Controller_Mst_StockIn_Supplier.DeleteSupplier(Supplier_id, user_id, RequestID);
        }

        /// <summary>
        /// start_date comes in as raw text, and turning it into a date is left to the controller.
        /// All eleven string arguments are passed by position, so a reordered list still compiles
        /// but saves the wrong fields.
        /// </summary>
        [WebMethod]
        public string SaveSupplier(string Supplier_id, string user_id, string Supplier_code, string Supplier_name, string email, string contact_info, string contact_person, string source, string start_date, string description, string RequestID)
        {
            return Controller_Mst_StockIn_Supplier.SaveSupplier(Supplier_id, user_id, Supplier_code, Supplier_name, email, contact_info, contact_person, source, start_date, description, RequestID);
        }

        [WebMethod]
        public string GetAllSupplierJSON(string RequestID)
        {
            return Controller_Mst_StockIn_Supplier.GetAllSupplierJSON(RequestID);
        }

        /// <summary>
        /// GetAllSupplierJSON and GetAllSupplierDataJSON both take only a RequestID. Each calls its
        /// own controller method.
        /// </summary>
        [WebMethod]
        public string GetAllSupplierDataJSON(string RequestID)
        {
            return Controller_Mst_StockIn_Supplier.GetAllSupplierDataJSON(RequestID);
        }
        [WebMethod]
        public string do_single_search(string search_text, string RequestID)
        {
            return Controller_Mst_StockIn_Supplier.do_single_search(search_text, RequestID);
        }
        #endregion End Supplier
    }
}
