/*
 * Exposes speciality group records through an ASMX service callable from SOAP and from client
 * script. Every web method forwards its arguments, unchanged and in order, to the static method of
 * the same name on Controller_EMR_SpecialityGroup and returns its result directly. No state is
 * held between requests.
 */
using RestSharp;
using BRARETRO.Modules.EMR.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using System.Collections.Generic;
using System.Web;
using System.Web.Services;

namespace BRARETRO.Modules.EMR.WebServices
{
    /// <summary>
    /// Summary description for Webservice_EMR_SpecialityGroup
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class Webservice_EMR_SpecialityGroup : System.Web.Services.WebService
    {
        /// <summary>
        /// Unlike the other methods in this class, this one takes spe_group_id where the others
        /// take RequestID, and it forwards only that single value.
        /// </summary>
        [WebMethod]
        public List<EMR_SpecialityGroupView> GetAllSpecialityGroup(string spe_group_id)
        {

            return Controller_EMR_SpecialityGroup.GetAllSpecialityGroup(spe_group_id);
        }

        [WebMethod]
        public EMR_SpecialityGroupView GetSpecialityGroup(string spe_group_id, string RequestID)
        {
            return Controller_EMR_SpecialityGroup.GetSpecialityGroup(spe_group_id, RequestID);
        }

        [WebMethod]
        public string SaveSpecialityGroup(string spe_group_id, string user_id, string spe_group_name, string show_seq, string desc, string status, string RequestID)
        {
            return Controller_EMR_SpecialityGroup.SaveSpecialityGroup(spe_group_id, user_id, spe_group_name, show_seq, desc, status, RequestID);
        }

        /// <summary>
        /// Forwards a speciality group id, a user id and RequestID to the controller's DeleteUOM.
        /// The method name is the operation name clients call, so renaming it breaks existing
        /// callers.
        /// </summary>
        [WebMethod]
        public string DeleteUOM(string spe_group_id, string user_id, string RequestID)
        {
            return Controller_EMR_SpecialityGroup.DeleteUOM(spe_group_id, user_id, RequestID);
        }

        [WebMethod]
        public string GetAllSpecialityGroupJSON(string RequestID)
        {
            return Controller_EMR_SpecialityGroup.GetAllSpecialityGroupJSON(RequestID);
        }

        [WebMethod]
        public string do_single_search(string search_text, string RequestID)
        {
            return Controller_EMR_SpecialityGroup.do_single_search(search_text, RequestID);
        }

        /// <summary>
        /// search_text comes after RequestID here, matching the controller's order, while
        /// do_single_search above takes search_text first.
        /// </summary>
        [WebMethod]
        public string SearchAllSpecialityGroupDetailJSON(string RequestID, string search_text)
        {
            return Controller_EMR_SpecialityGroup.SearchAllSpecialityGroupDetailJSON(RequestID,search_text);
        }
    }
}
