/*
 * Exposes supplier master data as ASMX operations for SOAP clients and, through ScriptService, for
 * browser script using JSON. Each method forwards its arguments unchanged to the same-named static
 * method of Controller_MstSupplier and returns what it gives back. The class performs no parsing
 * or storage, and its method and parameter names are the contract seen by callers.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Services;
using System.Text.Json;

using Newtonsoft.Json;

using RestSharp;

using System.ComponentModel;
using System.Web.Script.Serialization;
using System.Web.Script.Services;

using BRARETRO.Modules.Master.LINQS;
using BRARETRO.Modules.Master.Controllers;

namespace BRARETRO.Modules.Master.WebServices
{
    /// <summary>
    /// Summary description for WebService_MstSupplier
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]

    public class WebService_MstSupplier : System.Web.Services.WebService
    {
        [WebMethod]
        public List<Mst_SupplierView> GetAllSupplier(string RequestID)
        {
            return Controller_MstSupplier.GetAllSupplier(RequestID);
        }

        [WebMethod]
        public Mst_SupplierView GetSupplier(string Supplier_id, string RequestID)
        {
            return Controller_MstSupplier.GetSupplier(Supplier_id,RequestID);
        }

        [WebMethod]
        public string DeleteSupplier(string Supplier_id, string user_id, string RequestID)
        {
            return Controller_MstSupplier.DeleteSupplier(Supplier_id, user_id, RequestID);
        }

        /// <summary>
        /// start_date arrives as free text. Any date format the controller expects must be sent by
        /// the client, because nothing here converts it. email, contact_info, contact_person and
        /// source are likewise passed as raw strings. All eleven arguments share one type, so keep
        /// the forwarding order aligned with the controller.
        /// </summary>
        [WebMethod]
        public string SaveSupplier(string Supplier_id, string user_id , 
                                    string Supplier_code, string Supplier_name, 
                                    string email,string contact_info, string contact_person,
                                    string source,
                                    string start_date,
                                    string description,
                                    string RequestID)
        {
            return Controller_MstSupplier.SaveSupplier(Supplier_id, user_id, 
                                                Supplier_code, Supplier_name, 
                                                email, contact_info, contact_person,
                                                source,
                                                start_date,
                                                description,RequestID);
        }


        /// <summary>
        /// Returns the controller's serialized text, which a script caller receives as a string and
        /// must parse again.
        /// </summary>
        [WebMethod]
        public string GetAllSupplierJSON(string RequestID)
        {
            return Controller_MstSupplier.GetAllSupplierJSON(RequestID);
        }

        /// <summary>
        /// Forwards the search text unchanged to the controller's search.
        /// </summary>
        [WebMethod]
        public string do_single_search(string search_text, string RequestID)
        {
            return Controller_MstSupplier.do_single_search(search_text, RequestID);
        }
    }
}
