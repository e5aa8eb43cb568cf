/*
 * Exposes item barcode records through script-callable web methods. Each forwards its string
 * arguments to a static method of Controller_EMRItemBarcode and returns what it gives back. No
 * state or validation lives here. The two lookup methods return view objects that the framework
 * serializes; the others return controller-built strings.
 */
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Web;
using System.Web.UI;
using System.Web.Services;
using System.Web.UI.WebControls;
using Newtonsoft.Json;
using System.Data.SqlClient;
using BRARETRO.Modules.EMR.Controllers;
using BRARETRO.Modules.EMR.LINQs;

namespace BRARETRO.Modules.EMR.WebServices
{
    /// <summary>
    /// Summary description for Webservice_EMRItemBarcode
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class Webservice_EMRItemBarcode : System.Web.Services.WebService
    {
        [WebMethod]
        public List<EMR_ItemBarcodeView> GetAllBarcode(string RequestID)
        {
            // The list built here is overwritten by the controller's result, so that result, null
            // included, is what gets serialized.
            List<EMR_ItemBarcodeView> returnList = new List<EMR_ItemBarcodeView>();
            returnList = Controller_EMRItemBarcode.GetAllBarcode(RequestID);
            return returnList;
        }
        /// <summary>
        /// Clients call this method by the name GetlBarcode, spelled exactly as it stands. It
        /// forwards to the controller method with the same spelling, so renaming either side would
        /// break callers or the build.
        /// </summary>
        [WebMethod]
        public BRARETRO.Modules.EMR.LINQs.EMR_ItemBarcodeView GetlBarcode(string barcode_id, string RequestID)
        {
            BRARETRO.Modules.EMR.LINQs.EMR_ItemBarcodeView returnRec = new BRARETRO.Modules.EMR.LINQs.EMR_ItemBarcodeView();
            returnRec = Controller_EMRItemBarcode.GetlBarcode(barcode_id, RequestID);
            return returnRec;
        }

        [WebMethod]
        public string DeleteBarcode(string barcode_id, string user_id, string RequestID)
        {
            return Controller_EMRItemBarcode.DeleteBarcode(barcode_id, user_id, RequestID);
        }

        /// <summary>
        /// Forwards barcode_id, user_id, item_id, barcode_no, uom_id, remark, status and RequestID
        /// by position. remark and status are adjacent strings, so swapping them would compile
        /// unnoticed.
        /// </summary>
        [WebMethod]
        public string SaveBarcode(string barcode_id, string user_id, string item_id, string barcode_no, string uom_id, string remark,string status,string RequestID)
        {
            return Controller_EMRItemBarcode.SaveBarcode(barcode_id, user_id, item_id, barcode_no, uom_id, remark,status, RequestID);
        }

        [WebMethod]
        public string GetAllBarcodeDataJSON(string RequestID)
        {
            return Controller_EMRItemBarcode.GetAllBarcodeDataJSON(RequestID);
        }

        [WebMethod]
        public string do_single_search(string search_text, string RequestID)
        {
            return Controller_EMRItemBarcode.do_single_search(search_text, RequestID);
        }

        /// <summary>
        /// Filters by a unit of measure and an item, forwarded with uom_id first and item_id
        /// second.
        /// </summary>
        [WebMethod]
        public string GetAllbarcodeDataJSONbyUOMID(string uom_id, string item_id, string RequestID)
        {
            return Controller_EMRItemBarcode.GetAllbarcodeDataJSONbyUOMID(uom_id, item_id, RequestID);
        }

    }
}
