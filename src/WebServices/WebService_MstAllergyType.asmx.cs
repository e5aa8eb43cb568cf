/*
 * Serves allergy types: a typed list, a single record, save, delete, and three string-returning
 * queries. Every method forwards to a static method of Controller_MstAllergyType and returns its
 * result as is. No state is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Services;
using BRARETRO.Modules.EMR.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using System.Data.Linq;
using System.Web.Script.Serialization;


namespace BRARETRO.Modules.EMR.WebServices
{
    /// <summary>
    /// Summary description for WebService_MstAllergeyType
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    // To allow this Web Service to be called from script, using ASP.NET AJAX, uncomment the following line. 
    [System.Web.Script.Services.ScriptService]
    public class WebService_MstAllergyType : System.Web.Services.WebService
    {
        /// <summary>
        /// Returns a List that the framework serializes; GetAllAllergyTypeJSON below returns the
        /// controller's own string instead.
        /// </summary>
        [WebMethod]
        public List<EMR_AllergyTypeView> GetAllAllergyType(String RequestID)
        {
            return Controller_MstAllergyType.GetAllAllergyType(RequestID);

        }

        /// <summary>
        /// Looks up a single EMR_AllergyTypeView by allergy_id.
        /// </summary>
        [WebMethod]
        public EMR_AllergyTypeView GetAllergyType(String allergy_id, String RequestID)
        {

            return Controller_MstAllergyType.GetAllergyType(allergy_id, RequestID);

        }

        /// <summary>
        /// user_id is forwarded with allergy_id for the delete.
        /// </summary>
        [WebMethod]
        public String DeleteAllergyType(String allergy_id, string user_id, String RequestID)
        {

            return Controller_MstAllergyType.DeleteAllergyType(allergy_id, user_id, RequestID);

        }

        /// <summary>
        /// allergy_group_id links the type to a group and is forwarded unparsed, together with the
        /// title and desc.
        /// </summary>
        [WebMethod]
        public String SaveAllergyType(String allergy_id, string user_id, String allergy_title, String allergy_group_id, String desc, String RequestID)
        {

            return Controller_MstAllergyType.SaveAllergyType(allergy_id, user_id, allergy_title, allergy_group_id, desc, RequestID);

        }

        /// <summary>
        /// RequestID comes before searchText here, while do_single_search takes the search text
        /// first, so the two calls differ in argument order.
        /// </summary>
        [WebMethod]
        public String SearchAllAllergyTypeDetailJSON(String RequestID, String searchText)
        {

            return Controller_MstAllergyType.SearchAllAllergyTypeDetailJSON(RequestID, searchText);

        }

        /// <summary>
        /// Returns a string rather than a typed list, so the caller receives whatever format the
        /// controller produces.
        /// </summary>
        [WebMethod]
        public String GetAllAllergyTypeJSON(String RequestID)
        {

            return Controller_MstAllergyType.GetAllAllergyTypeJSON(RequestID);

        }

        /// <summary>
        /// search_text is forwarded as typed.
        /// </summary>
        [WebMethod]
        public String do_single_search(string search_text, String RequestID)
        {
            return Controller_MstAllergyType.do_single_search(search_text, RequestID);
        }
    }
}
