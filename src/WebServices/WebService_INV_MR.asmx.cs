/*
 * Serves MR records: listing, detail, save, delete, search, a clinic type lookup by location, and
 * GetAhloneStoreID. Every method forwards to a static method of Controller_INV_MR and returns its
 * result unchanged. The class keeps no state, so calls may come in any order.
 */
using System;
using System.Data.Linq;
using System.Linq;
using System.Web.Services;
using System.Web.Script.Serialization;
using BRARETRO.Modules.EMR.Controllers;
using BRARETRO.Modules.EMR.LINQs;

namespace BRARETRO.Modules.EMR.WebServices
{
    /// <summary>
    /// Summary description for WebService_INV_MR
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    // To allow this Web Service to be called from script, using ASP.NET AJAX, uncomment the following line. 
    [System.Web.Script.Services.ScriptService]
    public class WebService_INV_MR : System.Web.Services.WebService
    {
        /// <summary>
        /// Unlike the other date-filtered lists in these services, this one takes no search_date,
        /// only the range and search_period.
        /// </summary>
        [WebMethod]
        public String GetAllMRJSON(String RequestID, String from_date, String to_date, String search_period)
        {

            return Controller_INV_MR.GetAllMRJSON(RequestID, from_date, to_date, search_period);

        }
        /// <summary>
        /// Takes only RequestID and returns the controller's string, with no date filter.
        /// </summary>
        [WebMethod]
        public String GetAllMRDataJSON(String RequestID)
        {

            return Controller_INV_MR.GetAllMRDataJSON(RequestID);

        }

        /// <summary>
        /// Returns an INV_MRVIew for mr_id, serialized for the caller by the framework.
        /// </summary>
        [WebMethod]
        public INV_MRVIew GetMR(String mr_id, String RequestID)
        {

            return Controller_INV_MR.GetMR(mr_id, RequestID);

        }

        /// <summary>
        /// Takes only RequestID and returns an EMR_StationLocationView.
        /// </summary>
        [WebMethod]
        public EMR_StationLocationView GetAhloneStoreID(String RequestID)
        {

            return Controller_INV_MR.GetAhloneStoreID(RequestID);

        }
        /// <summary>
        /// Unlike most deletes in these services, no user_id is forwarded.
        /// </summary>
        [WebMethod]
        public String DeleteMR(string mr_id, String RequestID)
        {
            return Controller_INV_MR.DeleteMR(mr_id, RequestID);

        }

        /// <summary>
        /// Takes only a location string, with no RequestID.
        /// </summary>
        [WebMethod]
        public string GetClinicTypeByLocation(string location)     
        {
            return Controller_INV_MR.GetClinicTypeByLocation(location);
        }


        /// <summary>
        /// Twelve strings go on in declared order, including the requesting, requested-to,
        /// approving and super-approving users, status and stsremark; none is checked here.
        /// </summary>
        [WebMethod]
        public string SaveMR(string mr_id, string mr_date, string mr_type, string requestby_user
            , string requestto_user, string location, string approvedby_user, string superApprovedby_user, string status, string remark, string stsremark, String RequestID)
        {
            return Controller_INV_MR.SaveMR(mr_id, mr_date, mr_type, requestby_user
            , requestto_user, location, approvedby_user, superApprovedby_user, status, remark, stsremark, RequestID);

        }

        /// <summary>
        /// search_text is forwarded unchanged.
        /// </summary>
        [WebMethod]
        public string do_single_search(string search_text, String RequestID)
        {
            return Controller_INV_MR.do_single_search(search_text, RequestID);

        }

    }
}
