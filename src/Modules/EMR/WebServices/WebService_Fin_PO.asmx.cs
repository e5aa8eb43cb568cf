/*
 * Publishes purchase-order operations as ASMX web methods for SOAP and script callers. Each method
 * makes one call to the static method of the same name on Controller_Fin_PO and returns that
 * result unchanged. The class keeps no state. All inputs, including amounts and dates, reach the
 * controller as unparsed strings.
 */
using System.ComponentModel.Design;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.Services;
using BRARETRO.Modules.EMR.Controllers;
using BRARETRO.Modules.EMR.LINQs;

namespace BRARETRO.Modules.EMR.WebServices
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService_Fin_PO : System.Web.Services.WebService
    {
        [WebMethod]
        public string GetAllPOJSON(string RequestID, string from_date, string to_date, string search_period)
        {
            return BRARETRO.Modules.EMR.Controllers.Controller_Fin_PO.GetAllPOJSON(RequestID, from_date, to_date, search_period);
        }

        [WebMethod]
        public string GetAllPODataJSON(string RequestID)
        {
            return BRARETRO.Modules.EMR.Controllers.Controller_Fin_PO.GetAllPODataJSON(RequestID);
        }
        [WebMethod]
        public BRARETRO.Modules.EMR.LINQs.Fin_POView GetPO(string po_id, string RequestID)
        {
            return BRARETRO.Modules.EMR.Controllers.Controller_Fin_PO.GetPO(po_id, RequestID);
        }
        [WebMethod]
        public string DeletePO(string po_id, string RequestID)
        {
            return BRARETRO.Modules.EMR.Controllers.Controller_Fin_PO.DeletePO(po_id, RequestID);
        }

        [WebMethod]
        public string SavePO(string po_id, string po_date, string CreditDueDate, string supplier_id,
            string InternalPONo, string Status, string TotalItemCost, string Other1Title, string Other1Amount,
            string Other2Title, string Other2Amount, string Currency, string TotalCost, string CommercialTaxPercent,
            string CommercialTax, string VoucherPayAmount, string CreditPaidAmount, string Balance, string PaymentStatus,
            string remark, string approve_by, string RequestID)
        {
            return BRARETRO.Modules.EMR.Controllers.Controller_Fin_PO.SavePO(po_id, po_date, CreditDueDate, supplier_id,
            InternalPONo, Status, TotalItemCost, Other1Title, Other1Amount,
            Other2Title, Other2Amount, Currency, TotalCost, CommercialTaxPercent,
            CommercialTax, VoucherPayAmount, CreditPaidAmount, Balance, PaymentStatus,
            remark, approve_by, RequestID);
        }
        [WebMethod]
        public string do_single_search(string search_text, string RequestID)
        {
            return BRARETRO.Modules.EMR.Controllers.Controller_Fin_PO.do_single_search(search_text, RequestID);
        }
    }
}
