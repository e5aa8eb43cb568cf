/*
 * Wraps the EMR web services for the master data tests. Post returns a reply's text, Failing
 * expects a non-success HTTP status and returns the body, and Field reads one child of the XML
 * reply. NoRights creates a ROLE-NONE user on its first read and reuses it for the rest of the
 * run. Item and Unit make a stock-checked Brand item and a unit of it.
 */
using Xunit;

namespace BRARETRO.Tests.EMR
{
    // Posts to the EMR master data web services and makes the records their tests share.
    static class MasterData
    {
        /// <summary>
        /// Lazy&lt;T&gt; runs this save only on the first read of NoRights. With the default
        /// thread-safety mode, an exception from that first save is cached and rethrown on every
        /// later read.
        /// </summary>
        static readonly Lazy<string> noRights = new Lazy<string>(() => Id(Api.Post("/Modules/SYSTEM/WebServices/WebService_SysUser.asmx", "Save_User",
            ("sysuser_id", ""), ("user_id", Api.Admin), ("sysuser_code", Api.Unique("U")), ("sysuser_name", "No Rights"), ("dept_id", ""), ("station_id", ""),
            ("role_id", "ROLE-NONE"), ("password", "p"), ("email", ""), ("remark", ""), ("RequestID", Api.Admin), ("Addition_ID", ""), ("warehouse", ""),
            ("mobile", ""), ("is_login", ""), ("device_type", ""), ("address", ""), ("NRC", ""))));
        // A user whose role has no rights.
        public static string NoRights => noRights.Value;

        public static string Id(string reply)
        {
            Assert.StartsWith("Success~", reply);
            return reply.Split('~')[1];
        }

        public static string Post(string service, string method, params (string, string)[] fields)
        {
            return Api.Post("/Modules/EMR/WebServices/" + service + ".asmx", method, fields);
        }

        /// <summary>
        /// Asserts a non-success HTTP status and returns the error body for the test to inspect.
        /// </summary>
        public static string Failing(string service, string method, params (string, string)[] fields)
        {
            return Api.PostFailing("/Modules/EMR/WebServices/" + service + ".asmx", method, fields);
        }

        // The text of one field of a web method's XML reply.
        public static string Field(string service, string method, string field, params (string, string)[] fields)
        {
            // First throws InvalidOperationException if the reply has no child with that local
            // name.
            return Api.PostXml("/Modules/EMR/WebServices/" + service + ".asmx", method, fields).Elements().First(e => e.Name.LocalName == field).Value;
        }

        public static string Item(string name, string group = "")
        {
            // The name doubles as the item code, and the group defaults to none. The item is
            // stock-checked, with a warning quantity of 5.
            return Id(Post("WebService_Mst_Item", "SaveItem", ("item_id", ""), ("user_id", Api.Admin), ("item_name", name), ("item_code", name),
                ("item_group_id", group), ("generic_id", ""), ("status", "Active"), ("clinic_id", ""), ("uon_id", ""), ("price", "100"), ("note", ""),
                ("remark", ""), ("shortcode", ""), ("seq", "1"), ("warning_qty", "5"), ("country_id", ""), ("RequestID", Api.Admin),
                ("isStockCheck", "true"), ("isNeedExpire", "false"), ("item_type", "Brand"), ("isnotUsedDosage", "false"), ("clinic_type", ""), ("clinic_typename", "")));
        }

        public static string Unit(string item, string label)
        {
            // Needs an item ID from Item; the label is passed through.
            return Id(Post("WebService_EMRItemUOM", "SaveUOM", ("uom_id", ""), ("user_id", Api.Admin), ("uom_label", label), ("status", "Active"),
                ("seq", "1"), ("item_id", item), ("RequestID", Api.Admin)));
        }
    }
}
