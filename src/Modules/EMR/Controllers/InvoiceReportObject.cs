/*
 * Carries one line of an invoice report with every field typed as a string. Amounts, totals,
 * currency and the billing date therefore travel as text rather than as numbers or dates.
 */
namespace BRARETRO.Modules.EMR.Controllers
{
    public class InvoiceReportObject
    {
        public string PatientName { get; set; }
        public string PatientNo { get; set; }
        public string PerSSINo { get; set; }
        public string AddressNo { get; set; }
        public string InvoiceNo { get; set; }
        public string InvoiceStatus { get; set; }
        public string BillingDate { get; set; }
        public string Item { get; set; }
        public string SubTotal { get; set; }
        public string Total { get; set; }
        public string Cur_total { get; set; }
        public string Currency { get; set; }
    }
}
