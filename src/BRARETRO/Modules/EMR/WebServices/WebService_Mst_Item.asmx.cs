/*
 * An ASP.NET web service for item master data. Every web method passes its arguments unchanged to
 * the static method of the same name on Controller_MstItem and returns that result, and the class
 * keeps no state between calls. The ScriptService attribute lets browser script call the methods
 * with JSON as well as SOAP. Every parameter is a string, including prices, quantities and flags,
 * so all parsing and checking happen in the controller. Every method takes a RequestID, which is
 * passed on untouched.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BRARETRO.Modules.EMR.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using System.Web.Services;
using System.Web.Script.Serialization;

namespace BRARETRO.Modules.EMR.WebServices
{
    /// <summary>
    /// Under WS-I Basic Profile 1.1 each operation name must be unique, so a second method with an
    /// existing name, such as another overload of GetItem, needs its own MessageName. JSON callers
    /// send parameters by name, so renaming a parameter breaks those callers.
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService_Mst_Item : System.Web.Services.WebService
    {
        #region Start Item

        [WebMethod]
        public string GetAllItemDataJSON(string RequestID, string search_text, string item_group_type)
        {
            return Controller_MstItem.GetAllItemDataJSON(RequestID, search_text, item_group_type);
        }

        /// <summary>
        /// The method name is the public operation name, so it must stay as spelled for existing
        /// clients to keep working.
        /// </summary>
        [WebMethod]
        public string GetAllItemDataJSONWihoutExpire(string RequestID, string search_text, string item_group_type)
        {
            return Controller_MstItem.GetAllItemDataJSONWihoutExpire(RequestID, search_text, item_group_type);
        }

        /// <summary>
        /// Unlike the other item lookups, this one takes a location and an item id instead of
        /// search text and a group type.
        /// </summary>
        [WebMethod]
        public string GetAllItemDataJSONandBalance(string RequestID, string locationID, string item_id)
        {
            return Controller_MstItem.GetAllItemDataJSONandBalance(RequestID, locationID, item_id);
        }

        [WebMethod]
        public string GetAllItemDataJSONUpdate(string RequestID)
        {
            return Controller_MstItem.GetAllItemDataJSONUpdate(RequestID);
        }

        #region EMR

        [WebMethod]
        public string GetDiagnosisItemDataJSON(string category_id, string RequestID, string search_text)
        {
            return Controller_MstItem.GetDiagnosisItemDataJSON(category_id, RequestID, search_text);
        }
        #endregion

        #region Birth
        [WebMethod]
        public string GetBirthServiceItemDataJSON(string RequestID, string search_text)
        {
            return Controller_MstItem.GetBirthServiceItemDataJSON(RequestID, search_text);
        }

        #endregion

        #region Capitation

        /// <summary>
        /// This region and the later Capitation region both forward to the capitation methods on
        /// the controller. One takes search text and the other takes only the RequestID.
        /// </summary>
        [WebMethod]
        public string GetCapItemDataJSON(string RequestID, string search_text)
        {
            return Controller_MstItem.GetCapItemDataJSON(RequestID, search_text);
        }

        #endregion

        [WebMethod]
        public string GetAllItemJSON(string RequestID)
        {
            return Controller_MstItem.GetAllItemJSON(RequestID);
        }

        #region Servicelist

        [WebMethod]
        public string GetServiceItemJSON(string RequestID)
        {
            return Controller_MstItem.GetServiceItemJSON(RequestID);
        }

        [WebMethod]
        public string GetServiceCategoryJSON(string RequestID)
        {
            return Controller_MstItem.GetServiceCategoryJSON(RequestID);
        }

        #endregion

        #region Capitation

        [WebMethod]
        public string GetAllCapItemJSON(string RequestID)
        {
            return Controller_MstItem.GetAllCapItemJSON(RequestID);
        }

        #endregion


        #region Birth Services

        [WebMethod]
        public string GetBirthServiceItemJSON(string RequestID)
        {
            return Controller_MstItem.GetBirthServiceItemJSON(RequestID);
        }

        #endregion


        /// <summary>
        /// This returns objects rather than a prebuilt string, so ASMX serializes the public
        /// members of EMR_ItemVIew. Any change to those members changes the response shape.
        /// </summary>
        [WebMethod]
        public List<EMR_ItemVIew> GetAllItem(string RequestID)
        {
            return Controller_MstItem.GetAllItem(RequestID);
        }

        [WebMethod]
        public List<EMR_ItemVIew> GetAllItemServiceOnly(string RequestID)
        {
            return Controller_MstItem.GetAllItemServiceOnly(RequestID);
        }

        [WebMethod]
        public string GetAllItemServiceDataJSONUpdate(string RequestID)
        {
            return Controller_MstItem.GetAllItemServiceDataJSONUpdate(RequestID);
        }
        /// <summary>
        /// Returns a single EMR_ItemVIew object rather than JSON text. Unlike the other item
        /// lookups here, it takes item_id first.
        /// </summary>
        [WebMethod]
        public EMR_ItemVIew GetItem(string item_id, string RequestID)
        {
            return Controller_MstItem.GetItem(item_id, RequestID);
        }

        [WebMethod]
        public string GetAllItemJSON_forAutoComplete(string RequestID)
        {
            return Controller_MstItem.GetAllItemJSON_forAutoComplete(RequestID);
        }

        [WebMethod]
        public string GetAllItemJSONIn_forAutoComplete(string RequestID)
        {
            return Controller_MstItem.GetAllItemJSONIn_forAutoComplete(RequestID);
        }

        [WebMethod]
        public string GetAllItemDataJSONAutoComplete(string RequestID, string search_text, string item_group_type)
        {
            return Controller_MstItem.GetAllItemDataJSONAutoComplete(RequestID, search_text, item_group_type);
        }

        /// <summary>
        /// The user_id travels with the item id, so the controller knows who asked for the delete.
        /// </summary>
        [WebMethod]
        public string DeleteItem(string item_id, string user_id, string RequestID)
        {
            return Controller_MstItem.DeleteItem(item_id, user_id, RequestID);
        }
        /// <summary>
        /// All 23 arguments are strings passed by position. If two are swapped, the code still
        /// compiles and the values reach the wrong fields, so this list must match the controller's
        /// parameter order exactly.
        /// </summary>
        [WebMethod]
        public string SaveItem(string item_id, string user_id, string item_name, string item_code, string item_group_id, string generic_id, string status, string clinic_id, string uon_id, string price, string note, string remark, string shortcode, string seq, string warning_qty, string country_id, string RequestID, string isStockCheck, string isNeedExpire, string item_type, string isnotUsedDosage, string clinic_type, string clinic_typename)
        {
            return Controller_MstItem.SaveItem(item_id, user_id, item_name, item_code, item_group_id, generic_id, status, clinic_id, uon_id, price, note, remark, shortcode, seq, warning_qty, country_id, RequestID, isStockCheck, isNeedExpire, item_type, isnotUsedDosage, clinic_type, clinic_typename);
        }
        [WebMethod]
        public string do_single_search(string search_text, string RequestID)
        {
            return Controller_MstItem.do_single_search(search_text, RequestID);
        }

        /// <summary>
        /// Passes the item id and the shortcode to the controller's UpdateFDANo along with the
        /// RequestID.
        /// </summary>
        [WebMethod]
        public string UpdateFDANo(string item_id, string shortcode, string RequestID)
        {
            return Controller_MstItem.UpdateFDANo(item_id, shortcode, RequestID);
        }
        #endregion End Item
    }
}
