/*
 * Builds the billing fixtures by posting form fields to the EMR web services and turning each
 * "Success~" reply into the new record's ID. Item saves an item and then a unit tied to that
 * item's ID, so the two calls must run in that order. SaveOrder and SaveInvoice return the raw
 * reply, so a test can check a refusal or pass it to Id. Their IDs then feed SaveOrderItem and
 * SaveInvoiceItem. Invoice reads an invoice back as XML, and Field picks one child's text from it.
 * Every dated field carries the same On timestamp.
 */
using Xunit;

namespace BRARETRO.Tests.EMR
{
    // Creates, through the web services, the records that the billing tests rest on: items, orders, invoices.
    public static class Billing
    {
        /// <summary>
        /// Post joins this prefix to the service name and ".asmx".
        /// </summary>
        public const string Svc = "/Modules/EMR/WebServices/";
        /// <summary>
        /// Fixed timestamp in the "yyyy/MM/dd hh:mm:ss tt" shape, sent as start_on, addon and
        /// invoice_on.
        /// </summary>
        public const string On = "2026/12/01 09:30:00 AM";

        public static string Post(string service, string method, params (string, string)[] fields)
        {
            // For example, ("WebService_EMRInvoice", "SaveInvoice") posts to
            // /Modules/EMR/WebServices/WebService_EMRInvoice.asmx/SaveInvoice; Api.Post fails the
            // test on a non-success HTTP status.
            return Api.Post(Svc + service + ".asmx", method, fields);
        }

        public static string Id(string saved)
        {
            Assert.StartsWith("Success~", saved);
            // A reply of "Success~A1~B" gives "A1". Any reply without the "Success~" prefix fails
            // the assertion above first.
            return saved.Split('~')[1];
        }

        // An EMR item of the type (Brand, Service) without stock check, and a unit of it: (item, unit).
        public static (string, string) Item(string type, string name)
        {
            // The item has price 500 and no stock check. The reply goes through Id, so a refused
            // save stops the test here.
            string item = Id(Post("WebService_Mst_Item", "SaveItem", ("item_id", ""), ("user_id", Api.Admin), ("item_name", name), ("item_code", ""),
                ("item_group_id", ""), ("generic_id", ""), ("status", "Active"), ("clinic_id", ""), ("uon_id", ""), ("price", "500"), ("note", ""),
                ("remark", ""), ("shortcode", ""), ("seq", "1"), ("warning_qty", "0"), ("country_id", ""), ("RequestID", Api.Admin), ("isStockCheck", "false"),
                ("isNeedExpire", "false"), ("item_type", type), ("isnotUsedDosage", "true"), ("clinic_type", ""), ("clinic_typename", "")));
            // Needs the item ID from the save above, so it must come second. Every unit is
            // labelled "Tab".
            string unit = Id(Post("WebService_EMRItemUOM", "SaveUOM", ("uom_id", ""), ("user_id", Api.Admin), ("uom_label", "Tab"), ("status", "Active"),
                ("seq", "1"), ("item_id", item), ("RequestID", Api.Admin)));
            return (item, unit);
        }

        /// <summary>
        /// The order ID is passed through unchanged. The visit goes in re_id, and its kind goes in
        /// re_type. requestId can be set to another user to test a refused caller.
        /// </summary>
        public static string SaveOrder(string order, string visit, string patient, string requestId = Api.Admin, string type = "Visit")
        {
            return Post("WebService_EMR_Order", "SaveOrder", ("order_id", order), ("user_id", Api.Admin), ("patient_id", patient), ("start_on", On),
                ("status", "New"), ("re_type", type), ("re_id", visit), ("printLeaveLetter", "false"), ("RequestID", requestId));
        }

        public static string SaveOrderItem(string id, string order, string item, string unit, int price, int qty)
        {
            // cost and totalcost are both price × qty, since the discount is zero. For example,
            // price 500 and qty 3 send 1500 for each.
            return Post("WebService_OrderItem", "SaveOrderItem", ("order_item_id", id), ("user_id", Api.Admin), ("order_id", order), ("item_id", item),
                ("unit_id", unit), ("price", price.ToString()), ("qty", qty.ToString()), ("cost", (price * qty).ToString()), ("discount", "0"), ("dis_per", "false"),
                ("dis_value", "0"), ("remark", "note"), ("totalcost", (price * qty).ToString()), ("addby", Api.Admin), ("addon", On), ("addtype", "Doctor"),
                ("is_fromMR", "false"), ("dosage_time", ""), ("dosage_amount", ""), ("dosage_instruction", ""), ("is_outer_medicine", "false"),
                ("dosage_id", ""), ("dosage_days", "0"), ("isReferOutSite", "false"), ("ReferClinic", ""), ("RequestID", Api.Admin));
        }

        public static string SaveInvoice(string invoice, string visit, string patient, string status = "New", string requestId = Api.Admin)
        {
            // The payment, total and balance are all sent as "0", with an empty invoice_no. The
            // status defaults to "New".
            return Post("WebService_EMRInvoice", "SaveInvoice", ("invoice_id", invoice), ("user_id", Api.Admin), ("invoice_no", ""), ("invoice_type", "Service"),
                ("visit_id", visit), ("patient_id", patient), ("invoice_on", On), ("status", status), ("payment", "0"), ("total_cost", "0"), ("disc_per", "0"),
                ("disc", "0"), ("balance", "0"), ("other1", ""), ("other1_amount", "0"), ("other2", ""), ("other2_amount", "0"), ("remark", "r"),
                ("currency", ""), ("location_id", ""), ("RequestID", requestId));
        }

        public static string SaveInvoiceItem(string id, string invoice, string item, string unit, int price, int qty)
        {
            // This mirrors SaveOrderItem, with the same price × qty totals, but is marked
            // "Cashier" and has no dosage fields.
            return Post("WebService_EMRInvoiceItem", "SaveInvoiceItem", ("invoice_item_id", id), ("user_id", Api.Admin), ("invoice_id", invoice), ("item_id", item),
                ("unit_id", unit), ("price", price.ToString()), ("qty", qty.ToString()), ("cost", (price * qty).ToString()), ("discount", "0"), ("dis_per", "false"),
                ("dis_value", "0"), ("remark", "r"), ("totalcost", (price * qty).ToString()), ("addby", Api.Admin), ("addon", On), ("addtype", "Cashier"),
                ("RequestID", Api.Admin));
        }

        // The invoice as GetInvoice answers it.
        public static System.Xml.Linq.XElement Invoice(string invoice)
        {
            // Calls Api.PostXml directly so the whole reply element comes back, not just its text.
            return Api.PostXml(Svc + "WebService_EMRInvoice.asmx", "GetInvoice", ("invoice_id", invoice), ("RequestID", Api.Admin));
        }

        public static string Field(System.Xml.Linq.XElement e, string name)
        {
            // Matches by local name, so any XML namespace is ignored. First throws
            // InvalidOperationException when no child has that name.
            return e.Elements().First(x => x.Name.LocalName == name).Value;
        }
    }
}
