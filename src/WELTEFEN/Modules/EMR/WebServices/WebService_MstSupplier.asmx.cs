/*
 * Serves supplier master data as ASMX web methods that SOAP clients and, through ScriptService,
 * browser script can call, using Mst_ManufacturerView as the record type. Each method forwards its
 * string arguments unchanged to the same-named static method on Controller_MstSupplier and returns
 * that result; the class keeps no state and checks no input.
 */
using BRARETRO.Modules.EMR.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.Script.Services;

namespace BRARETRO.Modules.EMR.WebServices
{
    /// <summary>
    /// Summary description for WebService_MstSupplier
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [ToolboxItem(false)]
    // To allow this Web Service to be called from script, using ASP.NET AJAX, uncomment the following line. 
    [System.Web.Script.Services.ScriptService]
    public class WebService_MstSupplier : System.Web.Services.WebService
    {

        /// <summary>
        /// The supplier list is returned as Mst_ManufacturerView objects, so changes to that view
        /// type also change this service's serialized output.
        /// </summary>
        [WebMethod]
        public List<Mst_ManufacturerView> GetAllSupplier(string RequestID)
        {
            List<Mst_ManufacturerView> All_SupplierView = Controller_MstSupplier.GetAllSupplier( RequestID);
            return All_SupplierView;
        }
        [WebMethod]
        public Mst_ManufacturerView GetSupplier(string Supplier_id, string RequestID)
        {

            Mst_ManufacturerView Get_SupplierView = Controller_MstSupplier.GetSupplier(Supplier_id,RequestID);
            return Get_SupplierView;
        }
        /// <summary>
        /// Passes user_id with Supplier_id so the controller receives the acting user for the
        /// deletion.
        /// </summary>
        [WebMethod]
        public string DeleteSupplier(string Supplier_id, string user_id, string RequestID)
        {
            return Controller_MstSupplier.DeleteSupplier(Supplier_id,user_id, RequestID);
        }
        /// <summary>
        /// start_date stays an unparsed string, and all eleven arguments are forwarded in declared
        /// order, so this line must be kept in step with the controller's signature.
        /// </summary>
        [WebMethod]
        public string SaveSupplier(string Supplier_id,string user_id, string  Supplier_code , string Supplier_name,string email, string contact_info, string contact_person,string source,string start_date,string description, string RequestID)
        {
            string save_result = Controller_MstSupplier.SaveSupplier( Supplier_id,user_id, Supplier_code, Supplier_name, email, contact_info, contact_person,source,start_date,description, RequestID);
            return save_result;
        }

        /// <summary>
        /// This method and GetAllSupplierDataJSON below both take only RequestID but call different
        /// controller methods, so they can return differently shaped JSON.
        /// </summary>
        [WebMethod]
        public string GetAllSupplierJSON(string RequestID)
        {
            var return_str = Controller_MstSupplier.GetAllSupplierJSON(RequestID);
            return return_str;
        }

        [WebMethod]
        public string GetAllSupplierDataJSON(string RequestID)
        {
            var return_str = Controller_MstSupplier.GetAllSupplierDataJSON(RequestID);
            return return_str;
        }

        [WebMethod]
        public string do_single_search(string search_text, string RequestID)
        {
            var return_str = Controller_MstSupplier.do_single_search(search_text, RequestID);
            return return_str;
        }
    }
}
