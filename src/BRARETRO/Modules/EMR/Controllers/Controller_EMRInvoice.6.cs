/*
 * Builds a JSON service report for one order. It looks up the order view by ID, copies the patient
 * and order header fields, and renders the order's outside referrals as an HTML table. It then
 * serializes everything through a Newtonsoft JObject. An unknown ID yields an empty string instead
 * of JSON.
 */
using Newtonsoft.Json.Linq;
using BRARETRO.Modules.EMR.LINQs;
using System;
using System.Data;
using System.Linq;
using System.Security.Cryptography;
using System.Web;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMRInvoice
    {
        public static string GetServiceReport(string invoice_id)
        {
            LINQs.LINQ_BillingDataContext db = new LINQs.LINQ_BillingDataContext();
            // FirstOrDefault returns null when no order view has this OrderID, which sends control
            // to the empty-string branch.
            var invoice = db.EMR_OrderViews.Where(c => c.OrderID == invoice_id).FirstOrDefault();

            if (invoice != null)
            {
                InvoiceReportObject _reportObj = new InvoiceReportObject();
                _reportObj.PatientName = invoice.PatientName;
                _reportObj.PatientNo = invoice.PatientNo;
                _reportObj.PerSSINo = invoice.PerSSINo;

                _reportObj.InvoiceNo = invoice.OrderNo;
                _reportObj.InvoiceStatus = invoice.OrderStatus;
                // The hh and tt specifiers give a 12-hour clock with an AM/PM marker, for example
                // 05/03/2024 02:30 PM.
                _reportObj.BillingDate = invoice.StartOn.Value.ToString("dd/MM/yyyy hh:mm tt");


                // Every amount here is computed from a literal 0, so SubTotal is "0", tax is 0 ×
                // 0.05 = 0, Total is "0 MMK" and Cur_total is "0".
                _reportObj.SubTotal = (0).ToString("#,##0");
                double temp_tax = Convert.ToDouble(0) * (0.05);
                _reportObj.Total = (Convert.ToDouble(0) + temp_tax).ToString("#,##0") + " MMK";
                _reportObj.Cur_total = Convert.ToDouble(0).ToString();
                _reportObj.Currency = "MMR";


                string _str = "";
                string dailysales = "";
                // Only active items flagged as referred outside are listed, ordered oldest first
                // by CreatedOn.
                var datesales = db.EMR_OrderItemViews.Where(c => c.OrderID == invoice_id && c.Active == true && c.isReferOutside == true).OrderBy(c => c.CreatedOn).ToList();
                int _number = 0;
                string _rows = "";
                

           

                foreach (var d in datesales)
                {
                    // Item and station names are HTML-encoded so that their text cannot inject
                    // markup into the report table.
                    _rows = _rows + "<td>" + HttpUtility.HtmlEncode(d.ItemName) + "</td><td style='text-align:right;padding-right:10px;'>" + HttpUtility.HtmlEncode(d.StationName) + "</tr>";
                    _number++;
                }



                dailysales = dailysales + _str + _rows;
                _rows = "";

               
                _reportObj.Item = "<div class='row'> <table class='table table-bordered invoice-summary' > <thead><tr class='bg-trans-dark'>  <th class='text-uppercase'>Description</th><th class='min-col  text-uppercase' style='width:70%'>Referral To</th></tr> </thead>" + dailysales + " </table></ div > ";
                // Assigning properties on the dynamic JObject creates JSON fields of the same
                // names.
                dynamic Reportjson =  new JObject();
                    Reportjson.PatientName = _reportObj.PatientName;
                    Reportjson.PatientNo = _reportObj.PatientNo;
                    Reportjson.PerSSINo = _reportObj.PerSSINo;
                    Reportjson.AddressNo = _reportObj.AddressNo;
                    Reportjson.InvoiceNo = _reportObj.InvoiceNo;
                    Reportjson.InvoiceStatus = _reportObj.InvoiceStatus;
                    Reportjson.BillingDate = _reportObj.BillingDate;
                    Reportjson.Item = _reportObj.Item;

                    Reportjson.SubTotal = _reportObj.SubTotal;
                    Reportjson.Total = _reportObj.Total;
                    Reportjson.Cur_total = _reportObj.Cur_total;

                    Reportjson.Currency = _reportObj.Currency;



                // The caller receives the indented JSON text produced by JObject.ToString.
                return Reportjson.ToString();
            }
            else
            {
                return "";
            }
        }
      
    }
}
