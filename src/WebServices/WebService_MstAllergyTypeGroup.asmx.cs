/*
 * Serves allergy type groups: a typed list, a single record, save, delete, and three
 * string-returning queries. Each web method forwards in one line to a static method of
 * Controller_MstAllergyTypeGroup. The class holds no fields, so calls share no state and may
 * arrive in any order.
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
    /// Summary description for WebService_MstAllergeyTypeGroup
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    // To allow this Web Service to be called from script, using ASP.NET AJAX, uncomment the following line. 
    [System.Web.Script.Services.ScriptService]
    public class WebService_MstAllergyTypeGroup : System.Web.Services.WebService
    {
        /// <summary>
        /// Returns a List that the framework serializes for the caller, as opposed to the string
        /// returned by GetAllAllergyTypeGroupJSON.
        /// </summary>
        [WebMethod]
        public List<EMR_AllergyTypeGroupView> GetAllAllergyTypeGroup(String RequestID)
        {
            return Controller_MstAllergyTypeGroup.GetAllAllergyTypeGroup(RequestID);

        }

        /// <summary>
        /// Looks up one EMR_AllergyTypeGroupView by allergy_group_id.
        /// </summary>
        [WebMethod]
        public EMR_AllergyTypeGroupView GetAllergyTypeGroup(String allergy_group_id, String RequestID)
        {

            return Controller_MstAllergyTypeGroup.GetAllergyTypeGroup(allergy_group_id, RequestID);

        }

        /// <summary>
        /// user_id goes on with allergy_group_id for the delete.
        /// </summary>
        [WebMethod]
        public String DeleteAllergyTypeGroup(String allergy_group_id, string user_id, String RequestID)
        {

            return Controller_MstAllergyTypeGroup.DeleteAllergyTypeGroup(allergy_group_id, user_id, RequestID);

        }

        /// <summary>
        /// The title and desc are forwarded as given, with no empty or length check here.
        /// </summary>
        [WebMethod]
        public String SaveAllergyTypeGroup(String allergy_group_id, string user_id, String allergy_group_title, String desc, String RequestID)
        {

            return Controller_MstAllergyTypeGroup.SaveAllergyTypeGroup(allergy_group_id, user_id, allergy_group_title, desc, RequestID);

        }

        /// <summary>
        /// RequestID precedes searchText here, the reverse of do_single_search below.
        /// </summary>
        [WebMethod]
        public String SearchAllAllergyTypeGroupDetailJSON(String RequestID, String searchText)
        {

            return Controller_MstAllergyTypeGroup.SearchAllAllergyTypeGroupDetailJSON(RequestID, searchText);

        }

        /// <summary>
        /// Returns the controller's string for all groups.
        /// </summary>
        [WebMethod]
        public String GetAllAllergyTypeGroupJSON(String RequestID)
        {

            return Controller_MstAllergyTypeGroup.GetAllAllergyTypeGroupJSON(RequestID);

        }

        /// <summary>
        /// search_text is forwarded as typed.
        /// </summary>
        [WebMethod]
        public String do_single_search(string search_text, String RequestID)
        {
            return Controller_MstAllergyTypeGroup.do_single_search(search_text, RequestID);
        }
    }
}
