/*
 * Serves sale person records over ASMX and script calls. Every web method hands its arguments in
 * order to the same-named static method of Controller_MstSalePerson and returns that value
 * untouched. Reads come in two forms: a typed list or view object that the framework serializes,
 * or a controller-built string.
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
    /// Summary description for WebService_MstSalePerson
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService_MstSalePerson : System.Web.Services.WebService
    {
        [WebMethod]
        public List<Mst_SalePersonView> GetAllSalePerson(string RequestID)
        {
            return Controller_MstSalePerson.GetAllSalePerson(RequestID);
        }

        [WebMethod]
        public Mst_SalePersonView GetSalePerson(string person_id, string RequestID)
        {
            return Controller_MstSalePerson.GetSalePerson(person_id, RequestID);
        }

        /// <summary>
        /// user_id goes to the controller together with person_id, so the controller learns who
        /// asked for the delete.
        /// </summary>
        [WebMethod]
        public string DeleteSalePerson(string person_id, string user_id, string RequestID)
        {
            return Controller_MstSalePerson.DeleteSalePerson(person_id, user_id, RequestID);
        }

        /// <summary>
        /// The parameter spelled desgination is forwarded as the fifth argument. ASMX matches
        /// incoming arguments by name, so callers must send that exact spelling, and renaming it
        /// would break existing requests.
        /// </summary>
        [WebMethod]
        public string SaveSalePerson(string person_id, string user_id, string person_code, string person_name, string desgination, string email, string remark, string RequestID)
        {
            return Controller_MstSalePerson.SaveSalePerson(person_id, user_id, person_code, person_name, desgination, email, remark, RequestID);
        }


        /// <summary>
        /// Script callers get this string encoded as a JSON string value and must parse its
        /// contents again. GetAllSalePerson returns the same kind of data as a typed list.
        /// </summary>
        [WebMethod]
        public string GetAllSalePersonJSON(string RequestID)
        {
            return Controller_MstSalePerson.GetAllSalePersonJSON(RequestID);
        }

        [WebMethod]
        public string do_single_search(string search_text, string RequestID)
        {
            return Controller_MstSalePerson.do_single_search(search_text, RequestID);
        }
    }
}
