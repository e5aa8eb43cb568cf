/*
 * Reads and writes company details through an ASP.NET web service that script can call. There are
 * only three methods: save, fetch the company, and list as a string. None of them deletes or
 * searches. Each one passes its arguments through in order to the static method of the same name
 * on Controller_SysCompany and returns the result.
 */
using BRARETRO.Modules.SYSTEM.Controllers;
using BRARETRO.Modules.SYSTEM.LINQS;
using System;
using System.Web;
using System.Web.Services;

namespace BRARETRO.Modules.SYSTEM.WebServices
{
    /// <summary>
    /// Summary description for WebService_SysCompany
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService_SysCompany : System.Web.Services.WebService
    {
        /// <summary>
        /// Sixteen string values, including the mail settings email_client, email_port, email_addr,
        /// email_ccAddr and email_pwd, are forwarded positionally with no conversion. email_port,
        /// for example, is passed as text.
        /// </summary>
        [WebMethod]
        public String Save_Company(string company_id, string user_id, string company_code, 
            string company_name, string branch_info, string contact_info, string tax, string remark, 
            string email_client, string email_port, string email_addr, string email_ccAddr, string email_pwd, 
            string facebook, string website, string RequestID)
        {
            return Controller_SysCompany.Save_Company(company_id, user_id, 
                company_code, company_name, branch_info, contact_info, tax, remark
                , email_client, email_port, email_addr, email_ccAddr, email_pwd, facebook, website, RequestID);
        }

        /// <summary>
        /// Takes no record key, only RequestID, so the controller alone decides which company it
        /// returns.
        /// </summary>
        [WebMethod]
        public SysCompanyView GetCompany(string RequestID)
        {
            return Controller_SysCompany.GetCompany(RequestID);
        }

        [WebMethod]
        public String GetAllcompanyJSON(string RequestID)
        {
            return Controller_SysCompany.GetAllcompanyJSON(RequestID);
        }
    }
}
