/*
 * Lets client script save and delete doctor–speciality links and list them. Each call is forwarded
 * unchanged to static methods of Controller_EMR_doctorSpeciality with the caller's RequestID. The
 * class holds no state.
 */
using BRARETRO.Modules.EMR.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Web.Script.Serialization;
using System.Web.Script.Services;
using System.Web.Services;

namespace BRARETRO.Modules.EMR.WebServices
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class Webservice_EMR_doctorSpeciality : System.Web.Services.WebService
    {
        #region Save, Delete
        /// <summary>
        /// doc_spe_id, doc_id and spe_id are passed on as text. This layer checks neither that the
        /// doctor and speciality exist nor that the pair is new.
        /// </summary>
        [WebMethod]
        public String SavedoctorSpeciality(string doc_spe_id, String user_id, String doc_id, String spe_id, String RequestID)
        {
            return Controller_EMR_doctorSpeciality.SavedoctorSpeciality(doc_spe_id, user_id, doc_id, spe_id, RequestID);
        }

        [WebMethod]
        public String DeletedoctorSpeciality(String doc_spe_id, String user_id, String RequestID)
        {
            return Controller_EMR_doctorSpeciality.DeletedoctorSpeciality(doc_spe_id, user_id, RequestID);
        }
        #endregion

        /// <summary>
        /// This method takes doc_id even though its name ends in byUOMID. Callers bind arguments by
        /// name, so they must send doc_id.
        /// </summary>
        [WebMethod]
        public String GetAlldoctorSpecialityDataJSONbyUOMID(String doc_id, String RequestID)
        {
            return Controller_EMR_doctorSpeciality.GetAlldoctorSpecialityDataJSONbyUOMID(doc_id, RequestID);
        }

        /// <summary>
        /// This returns a typed list, unlike the string result of the getter above. The client
        /// therefore receives serialized EMR_SpecialityView objects rather than text it must parse.
        /// </summary>
        [WebMethod]
        public List<EMR_SpecialityView> GetAllSpeciality(String RequestID)
        {
            return Controller_EMR_doctorSpeciality.GetAllSpeciality(RequestID);
        }
    }
}
