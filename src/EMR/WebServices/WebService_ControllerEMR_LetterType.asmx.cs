/*
 * Exposes letter type operations to SOAP and script callers as an ASMX service. Each public method
 * is a web method that passes its string arguments, unchanged and in the same order, to the static
 * method of the same name on ControllerEMR_LetterType, and returns that result as is. The class
 * has no fields and keeps no state between calls, so callers may use the methods in any order. All
 * lookup, saving, deleting, searching and letter generation happen in the controller. The
 * ScriptService attribute lets script clients call these methods as well as SOAP clients.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.Services;
using System.Web.UI.WebControls;
using BRARETRO.Modules.EMR.LINQs;
using System.Data.SqlClient;
using BRARETRO.Modules.EMR.Controllers;

namespace BRARETRO.Modules.EMR.WebServices
{
    /// <summary>
    /// Summary description for WebService_ControllerEMR_LetterType
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService_ControllerEMR_LetterType : System.Web.Services.WebService
    {
        /// <summary>
        /// The framework serializes the view list exactly as the controller returns it, with no
        /// filtering or copying here, so an empty result reaches the caller unchanged.
        /// </summary>
        [WebMethod]
        public List<EMR_LetterTypeView> GetAllLetterType(string RequestID)
        {
            return ControllerEMR_LetterType.GetAllLetterType(RequestID);
        }

        /// <summary>
        /// No check is made on letter_id at this layer; an empty or malformed id goes straight to
        /// the controller.
        /// </summary>
        [WebMethod]
        public EMR_LetterTypeView GetLetterType(string letter_id, string RequestID)
        {
            return ControllerEMR_LetterType.GetLetterType(letter_id, RequestID);
        }

        [WebMethod]
        public string DeleteLetterType(string letter_id, string user_id, string RequestID)
        {
            return ControllerEMR_LetterType.DeleteLetterType(letter_id, user_id, RequestID);
        }

        /// <summary>
        /// All six strings are forwarded by position. Every parameter is a string, so a swapped
        /// argument in the controller call would still compile; keep the order in step with the
        /// controller's signature.
        /// </summary>
        [WebMethod]
        public string SaveLetterType(string letter_id, string user_id, string name, string title, string body, string RequestID)
        {
            return ControllerEMR_LetterType.SaveLetterType(letter_id, user_id, name, title, body, RequestID);
        }


        [WebMethod]
        public string GetAllLetterTypeJSON(string RequestID)
        {
            return ControllerEMR_LetterType.GetAllLetterTypeJSON(RequestID);
        }

        /// <summary>
        /// Callers invoke each operation by its public method name, so renaming any web method here
        /// changes the operation that existing clients must call.
        /// </summary>
        [WebMethod]
        public string GetKhaYa1LetterTypeJSON(string RequestID)
        {
            return ControllerEMR_LetterType.GetKhaYa1LetterTypeJSON(RequestID);
        }

        [WebMethod]
        public string GetLeaveLetterTypeJSON(string RequestID)
        {
            return ControllerEMR_LetterType.GetLeaveLetterTypeJSON(RequestID);
        }

        [WebMethod]
        public string GetDeathLetterTypeJSON(string RequestID)
        {
            return ControllerEMR_LetterType.GetDeathLetterTypeJSON(RequestID);
        }

        [WebMethod]
        public string GetLetterTypeHSA6JSON(string RequestID)
        {
            return ControllerEMR_LetterType.GetLetterTypeHSA6JSON(RequestID);
        }



        [WebMethod]
        public string GetLetterTypeHSA9JSON(string RequestID)
        {
            return ControllerEMR_LetterType.GetLetterTypeHSA9JSON(RequestID);
        }



       

        [WebMethod]
        public string GetAllLetterTypeDataJSON(string RequestID)
        {
            return ControllerEMR_LetterType.GetAllLetterTypeDataJSON(RequestID);
        }

        [WebMethod]
        public string GetLetterTypeHSA12JSON(string RequestID)
        {
            return ControllerEMR_LetterType.GetLetterTypeHSA12JSON(RequestID);
        }

        [WebMethod]
        public string GetLetterTypeHSA3JSON(string RequestID)
        {
            return ControllerEMR_LetterType.GetLetterTypeHSA3JSON(RequestID);
        }



        /*************Search function**************/
        [WebMethod]
        public string do_single_search(string search_text, string RequestID)
        {
            // search_text is forwarded untouched, including empty values, and the controller
            // produces the whole result string.
            return ControllerEMR_LetterType.do_single_search(search_text, RequestID);
        }
        /*************End search function********/

        [WebMethod]
        public string GenerateLetterType(string letter_id, string user_id, string visit_id, string letter_type, string status, string aprroved_id,
            string aprroved_on, string aprroved_Remark, string RequestID)
        {
            // Nine strings are passed in declared order, including aprroved_id, aprroved_on and
            // aprroved_Remark. aprroved_on arrives as text, so any date parsing happens in the
            // controller.
            return ControllerEMR_LetterType.GenerateLetterType( letter_id, user_id, visit_id, letter_type,status, aprroved_id,
                aprroved_on, aprroved_Remark, RequestID);
        }

        /// <summary>
        /// Here RequestID comes before the id, both in the signature and in the controller call.
        /// Swapping the two strings would compile without error, so the order must match the
        /// controller.
        /// </summary>
        [WebMethod]
        public string GetLetterJSON(string RequestID, string letterid)
        {
            return ControllerEMR_LetterType.GetLetterJSON(RequestID, letterid);
        }


        /// <summary>
        /// searchText follows RequestID here, which is the reverse of the order do_single_search
        /// uses for its search text.
        /// </summary>
        [WebMethod]
        public string GetAllLetterDataJSON(string RequestID, string searchText)
        {
            return ControllerEMR_LetterType.GetAllLetterDataJSON(RequestID, searchText);
        }
    }
}
