/*
 * Exposes dosage master data to client script through typed list and single lookups, a save, a
 * delete, a text search, a full JSON list and a single search. Each method passes its string
 * arguments and RequestID to the static method of the same name on Controller_EMR_Dosage. It
 * returns the result untouched, and no state is kept between calls.
 */
namespace BRARETRO.Modules.EMR.WebServices
{
    using BRARETRO.Modules.EMR.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using System;
    using System.Collections.Generic;
using System.ComponentModel;
using System.Web;
    using System.Web.Script.Serialization;
using System.Web.Script.Services;
using System.Web.Services;

    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService_EMR_Dosage : System.Web.Services.WebService
    {
        #region get_full_data_from_sp
        /// <summary>
        /// Typed results are serialized from the public members of EMR_DosageView. Changing that
        /// view therefore changes the response every client reads.
        /// </summary>
        [WebMethod]
        public List<BRARETRO.Modules.EMR.LINQs.EMR_DosageView> GetAllDosage(String RequestID)
        {
            return Controller_EMR_Dosage.GetAllDosage(RequestID);
        }

        [WebMethod]
        public BRARETRO.Modules.EMR.LINQs.EMR_DosageView GetDosage(String dosage_id, String RequestID)
        {
            return Controller_EMR_Dosage.GetDosage(dosage_id, RequestID);
        }
        #endregion

        #region delete_dosage { date:2025-09-03 }
        [WebMethod]
        public String DeleteDosage(String dosage_id, string user_id, String RequestID)
        {
            return Controller_EMR_Dosage.DeleteDosage(dosage_id, user_id, RequestID);
        }
        #endregion

        #region save_data { date:2025-09-03 }
        /// <summary>
        /// count and status arrive as strings and are forwarded without parsing. A non-numeric
        /// count or an empty status reaches the controller as is.
        /// </summary>
        [WebMethod]
        public String SaveDosage(string dosage_id, string user_id, string dosage_name, string status, string count, string remark, String RequestID)
        {
            return Controller_EMR_Dosage.SaveDosage(dosage_id, user_id, dosage_name, status, count, remark, RequestID);
        }
        #endregion

        #region search_data { date:2025-09-03 }
        [WebMethod]
        public String SearchAllDosageDetailJSON(String RequestID, String searchText)
        {
            return Controller_EMR_Dosage.SearchAllDosageDetailJSON(RequestID, searchText);
        }
        #endregion

        #region get_jsonFull
        [WebMethod]
        public String GetAllDosageJSON(String RequestID)
        {
            return Controller_EMR_Dosage.GetAllDosageJSON(RequestID);
        }
        #endregion

        #region do_msNote_single_search
        /// <summary>
        /// This method and SearchAllDosageDetailJSON both take a search string, but in opposite
        /// argument order. Callers bind by name, so they are unaffected, but any edit to the
        /// forwarding calls must keep each order.
        /// </summary>
        [WebMethod]
        public String do_single_search(String search_text, String RequestID)
        {
            return Controller_EMR_Dosage.do_single_search(search_text, RequestID);
        }
        #endregion
        
    }
}
