/*
 * Builds one invoice's report data as a JSON string. It reads the invoice view row by id and
 * copies patient, address, date and amount fields into an InvoiceReportObject. It then renders the
 * invoice's active items as an HTML table grouped by item type. Those fields are copied into a
 * dynamic JObject, and its serialized text is returned. An id with no matching row yields an empty
 * string.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI.WebControls;
using BRARETRO.Modules.EMR.LINQs;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMRInvoice
    {
        public static string GetInvoiceReport(string invoice_id)
        {
            LINQ_BillingDataContext jkr = new LINQ_BillingDataContext();
            EMR_InvoiceView i = jkr.EMR_InvoiceViews.Where(c => c.InvoiceID == invoice_id).FirstOrDefault();
            if (i != null)
            {
                InvoiceReportObject jb = new InvoiceReportObject();
                jb.PatientName = i.PatientName;
                jb.PatientNo = i.PatientNo;
                jb.PerSSINo = i.PerSSINo;
                // Each address part is appended in turn; an empty part adds a single space
                // instead. For example, AddressNo "12", Building "" and Lane "Main" append "12", "
                // " and "/ Main Street".
                jb.AddressNo += i.AddressNo == "" ? " " : i.AddressNo;
                jb.AddressNo += i.Building == "" ? " " : "/ " + i.Building + " Building";
                jb.AddressNo += i.Lane == "" ? " " : "/ " + i.Lane + " Street";
                jb.AddressNo += i.City == "" ? " " : "/ " + i.City + " City";
                jb.AddressNo += i.Country == "" ? " " : "/ " + i.Country;

                jb.InvoiceNo = i.InvoiceNo;
                jb.InvoiceStatus = i.Status;
                // InvoiceDate and TotalCost are read through Value, so a null in either throws
                // InvalidOperationException instead of producing a report.
                jb.BillingDate = i.InvoiceDate.Value.ToString("dd/MM/yyyy hh:mm tt");
                jb.SubTotal = i.TotalCost.Value.ToString("#,##0");
                // A fixed 5% is added for Total only. For example, TotalCost 10000 gives tax 500
                // and Total "10,500 MMK". SubTotal and Cur_total stay untaxed, and Cur_total uses
                // the default number format with no separators.
                double itax = Convert.ToDouble(i.TotalCost) * 0.05;
                jb.Total = (Convert.ToDouble(i.TotalCost) + itax).ToString("#,##0")+" MMK";
                jb.Cur_total = (Convert.ToDouble(i.TotalCost) + 0).ToString();

                // A non-null exchange id other than this fixed one takes its currency label from
                // Remark. A null id or this id gives "MMR".
                if (i.CurrencyExchangeID != "b2162f4c-1b0b-4f94-aef9-51bf95057e22" && i.CurrencyExchangeID != null)
                {
                    jb.Currency = i.Remark;
                }
                else
                {
                    jb.Currency = "MMR";
                }

                //category
                var category_list = jkr.EMR_InvoiceItemViews.Where(c => c.InvoiceID == invoice_id && c.ItemType != null && c.Active == true).Select(c => c.ItemType).ToList();
                // Each distinct item type becomes one group. The items of each type are queried
                // again, in creation order.
                var unique_list = category_list.Distinct().ToList();
                string get_list = "";
                foreach (var the_item_type in unique_list)
                {
                    string ck = "";
                    var item_list = jkr.EMR_InvoiceItemViews.Where(c => c.InvoiceID == invoice_id && c.ItemType == the_item_type && c.Active == true).OrderBy(c=>c.CreatedOn).ToList();
                    int i_count = 0;
                    string jj = "";
                    foreach (var i_list in item_list)
                    {
                        if (Convert.ToBoolean(i_list.IsOuterMedicine))
                        {
                            // Outer medicines get a fixed suffix after the name. Names and unit
                            // labels are HTML-encoded, and quantities and prices use thousands
                            // separators.
                            jj += "<td>" + HttpUtility.HtmlEncode(i_list.ItemName) + "(ပြင်ပဆေး)</td><td style='text-align:right;padding-right:10px;'>" + i_list.Qty.Value.ToString("#,##0") + "</td><td style='text-align:center'>" + HttpUtility.HtmlEncode(i_list.UomLabel) + "</td><td style='text-align:right;padding-right:10px;'>" + i_list.Price.Value.ToString("#,##0") + "</td><td style='text-align:right;padding-right:10px;'>" + i_list.TotalCost.Value.ToString("#,##0") + "</tr>";
                        }
                        else
                        {
                            jj += "<td>" + HttpUtility.HtmlEncode(i_list.ItemName) + "</td><td style='text-align:right;padding-right:10px;'>" + i_list.Qty.Value.ToString("#,##0") + "</td><td style='text-align:center'>" + HttpUtility.HtmlEncode(i_list.UomLabel) + "</td><td style='text-align:right;padding-right:10px;'>" + i_list.Price.Value.ToString("#,##0") + "</td><td style='text-align:right;padding-right:10px;'>" + i_list.TotalCost.Value.ToString("#,##0") + "</tr>";

                        }
                        i_count++;
                    }

                    // The category cell spans i_count rows, so the type shows once beside its
                    // items. It is placed before that group's item cells.
                    ck = "<td class='ItemGroup' rowspan=" + i_count.ToString() + ">" + HttpUtility.HtmlEncode(the_item_type) + "</td>";
                    get_list += ck + jj;
                    jj = "";

                }
                // The grouped rows are wrapped in a table whose header matches the six cells of
                // each row.
                jb.Item = "<div class='row'> <table class='table table-bordered invoice-summary' > <thead><tr class='bg-trans-dark'>  <th class='text-uppercase'>Category</th> <th class='text-uppercase'>Description</th><th class='min-col  text-right text-uppercase'>Qty</th><th class='min-col text-center text-uppercase'>Unit</th><th class='min-col text-right text-uppercase'>Price</th><th class='min-col text-right text-uppercase'>Total</th></tr> </thead>" + get_list + " </table></ div > " ;
                //property
                dynamic pt = new Newtonsoft.Json.Linq.JObject();
                pt.PatientName = jb.PatientName;
                pt.PatientNo = jb.PatientNo;

                pt.PerSSINo = jb.PerSSINo;
                pt.AddressNo = jb.AddressNo;
                pt.InvoiceNo = jb.InvoiceNo;
                pt.InvoiceStatus = jb.InvoiceStatus;
                pt.BillingDate = jb.BillingDate;
                pt.Item = jb.Item;
                pt.SubTotal = jb.SubTotal;
                pt.Total = jb.Total;
                pt.Cur_total = jb.Cur_total;
                pt.Currency = jb.Currency;

                // The JObject's serialized text is the method's result.
                return pt.ToString();
            }
            else
            {

                // An empty string, not null, signals that no invoice matched the id.
                return "";
            }

        }
    }
}
