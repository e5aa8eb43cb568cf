/*
 * Builds the inventory fixtures and reads stock through the EMR web services. StockIn runs the
 * steps a receipt needs, in order: save a New stock in, add its item line, re-save the same ID as
 * Completed, then post it with update_stock_transaction. Balance then reads the item's quantity at
 * a location as of Now. Issue chains a material request, its item and a store issue, then reads
 * back the issue's first item row. HeadOffice is created once, on first read.
 */
using System.Globalization;
using System.Text.Json;
using Xunit;

namespace BRARETRO.Tests.EMR
{
    // Creates, through the web services, the inventory records the inventory tests rest on: locations, stock in, material requests.
    public static class Stock
    {
        public const string Svc = "/Modules/EMR/WebServices/";
        /// <summary>
        /// A fixed culture, so "tt" renders as AM/PM whatever the machine's culture is.
        /// </summary>
        public static readonly CultureInfo En = CultureInfo.GetCultureInfo("en-US");
        /// <summary>
        /// Current local time in the posted form. For example, 14:05:09 renders as "02:05:09 PM"
        /// after the slashed date.
        /// </summary>
        public static string Now => DateTime.Now.ToString("yyyy/MM/dd hh:mm:ss tt", En);
        public static string Today => DateTime.Today.ToString("yyyy-MM-dd");
        public static string TodaySlash => DateTime.Today.ToString("yyyy/MM/dd");

        // A head office user (department SSBHO) with every right: the lists show it the records of every station.
        static readonly Lazy<string> headOffice = new Lazy<string>(() => Id(Api.Post("/Modules/SYSTEM/WebServices/WebService_SysUser.asmx", "Save_User",
            ("sysuser_id", ""), ("user_id", Api.Admin), ("sysuser_code", Api.Unique("HO")), ("sysuser_name", "Head office"), ("dept_id", "SSBHO"), ("station_id", ""),
            ("role_id", "ROLE-ADMIN"), ("password", "secret"), ("email", ""), ("remark", ""), ("RequestID", Api.Admin), ("Addition_ID", ""), ("warehouse", ""),
            ("mobile", ""), ("is_login", ""), ("device_type", ""), ("address", ""), ("NRC", ""))));
        /// <summary>
        /// The first read saves the user; later reads reuse the same ID.
        /// </summary>
        public static string HeadOffice => headOffice.Value;

        public static string Post(string service, string method, params (string, string)[] fields)
        {
            return Api.Post(Svc + service + ".asmx", method, fields);
        }

        public static string Id(string saved)
        {
            Assert.StartsWith("Success~", saved);
            return saved.Split('~')[1];
        }

        /// <summary>
        /// Parses the JSON text of a ...JSON web method and returns its root element.
        /// </summary>
        public static JsonElement Json(string text) { return JsonDocument.Parse(text).RootElement; }

        public static string Location()
        {
            // A Warehouse location with a unique name, marked not for transfer.
            return Id(Post("WebService_MstLocation", "SaveLocation", ("locationid", ""), ("location_code", ""), ("locationtype", "Warehouse"), ("locationgroup", "Main"),
                ("desc", ""), ("township_id", ""), ("township_name", ""), ("status", "Active"), ("istransfer", "false"), ("location_name", Api.Unique("Store")),
                ("user_id", Api.Admin), ("RequestID", Api.Admin)));
        }

        // An EMR item (issue 5's item master), for the jobs that read the item record.
        public static string Item()
        {
            string name = Api.Unique("Item");
            // The unique name doubles as the item code. The item is stock-checked, with a warning
            // quantity of 5.
            return Id(Post("WebService_Mst_Item", "SaveItem", ("item_id", ""), ("user_id", Api.Admin), ("item_name", name), ("item_code", name),
                ("item_group_id", ""), ("generic_id", ""), ("status", "Active"), ("clinic_id", ""), ("uon_id", ""), ("price", "100"), ("note", ""),
                ("remark", ""), ("shortcode", ""), ("seq", "1"), ("warning_qty", "5"), ("country_id", ""), ("RequestID", Api.Admin),
                ("isStockCheck", "true"), ("isNeedExpire", "false"), ("item_type", "Brand"), ("isnotUsedDosage", "false"), ("clinic_type", ""), ("clinic_typename", "")));
        }

        public static string SaveStockIn(string id, string status, string location, string invoiceNo = "", string requestId = Api.Admin)
        {
            // Sending "" saves a new stock in. Sending an existing ID re-saves it, which is how
            // StockIn moves it to Completed. The receipt is dated Now.
            return Post("WebService_INVStockIn", "SaveStockIn", ("stockIn_id", id), ("user_id", Api.Admin), ("stockIn_no", ""), ("invoice_no", invoiceNo), ("ref_no", ""),
                ("stockIn_on", Now), ("status", status), ("location_id", location), ("supplier_id", ""), ("stock_in_supplier_id", ""), ("country_id", ""),
                ("remark", "test"), ("RequestID", requestId));
        }

        public static string SaveStockInItem(string stockIn, string item, string qty, string refQty = "0", string id = "")
        {
            // unit_qty is 1, so in_qty and total_qty both carry qty; for example, "12" sends 12
            // for each. total_cost is sent as "0".
            return Post("WebService_INVStockInItem", "SaveStockInItem", ("stockIn_item_id", id), ("user_id", Api.Admin), ("stockIn_id", stockIn), ("generic_id", ""),
                ("item_id", item), ("in_qty", qty), ("unit", ""), ("manufacture_id", ""), ("country_id", ""), ("unit_qty", "1"), ("total_qty", qty), ("price", "10"),
                ("currency", ""), ("total_cost", "0"), ("remark", ""), ("RequestID", Api.Admin), ("ExpiryData", ""), ("ref_qty", refQty));
        }

        // Receives qty of the item into the location: a completed stock in, posted to the stock flow. Returns the stock in's ID.
        public static string StockIn(string location, string item, string qty)
        {
            // The stock in must exist as New before an item line can point to its ID.
            string id = Id(SaveStockIn("", "New", location));
            Id(SaveStockInItem(id, item, qty));
            // The same ID re-saved with status Completed.
            Id(SaveStockIn(id, "Completed", location));
            // Posts the completed receipt to the stock flow. The reply must be exactly "Success",
            // with no ID after it.
            Assert.Equal("Success", Post("WebService_Stock", "update_stock_transaction", ("transactionType", "stock_in"), ("transactionID", id)));
            return id;
        }

        public static decimal Balance(string item, string location)
        {
            // The reply is parsed with the invariant culture, so "12.5" reads as 12.5 on any
            // machine. A non-numeric reply throws FormatException.
            return decimal.Parse(Post("WebService_Stock", "check_stock_balance", ("date", Now), ("item_id", item), ("location_id", location)), CultureInfo.InvariantCulture);
        }

        public static string SaveMR(string station, string status = "Approved", string requestId = Api.Admin, string id = "")
        {
            // The station code goes in the location field. The status defaults to Approved, and
            // the admin user fills every user field.
            return Post("WebService_INV_MR", "SaveMR", ("mr_id", id), ("mr_date", Now), ("mr_type", "Reg"), ("requestby_user", Api.Admin), ("requestto_user", Api.Admin),
                ("location", station), ("approvedby_user", Api.Admin), ("superApprovedby_user", ""), ("status", status), ("remark", ""), ("stsremark", ""), ("RequestID", requestId));
        }

        public static string SaveMRItem(string mr, string item, string qty)
        {
            // Nothing is issued yet, so issue_qty is 0 and every remaining quantity equals the
            // request.
            return Post("WebServiceINV_MRItem", "SaveMRItem", ("mritem_id", ""), ("user_id", Api.Admin), ("mr_id", mr), ("generic_id", ""), ("item_id", item),
                ("request_qty", qty), ("unit", ""), ("issue_qty", "0"), ("remain_qty", qty), ("total_remain", qty), ("qtyBeforeApprove", qty), ("remark", ""), ("RequestID", Api.Admin));
        }

        public static string SaveIssue(string id, string mr, string status, string location, string station)
        {
            // The issue is taken from location and sent to station, and is dated Now.
            return Post("WebService_INVStoreIssue", "SaveIssue", ("issue_id", id), ("user_id", Api.Admin), ("issue_no", ""), ("mr_id", mr), ("issue_on", Now),
                ("status", status), ("issue_by", Api.Admin), ("location_id", location), ("station", station), ("remark", ""), ("RequestID", Api.Admin));
        }

        // A store issue made from a material request of qty of the item, issued from the location: (issue, issue item, MR item).
        public static (string, string, string) Issue(string location, string item, string qty)
        {
            // A fresh code that is not saved as a station here. The MR and the issue share it, so
            // the two match.
            string station = Api.Unique("ST");
            string mr = Id(SaveMR(station));
            string mrItem = Id(SaveMRItem(mr, item, qty));
            string issue = Id(SaveIssue("", mr, "New", location, station));
            // No issue item is saved here, so this row is one the service built from the MR. The
            // [0] indexer throws IndexOutOfRangeException if the list is empty.
            var row = Json(Post("WebService_INVStoreIssueItem", "GetAllIssueItemDataJSON", ("issue_id", issue), ("RequestID", Api.Admin)))[0];
            return (issue, row.GetProperty("IssueItemID").GetString(), mrItem);
        }
    }
}
