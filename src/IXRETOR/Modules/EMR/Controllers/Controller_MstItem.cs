/*
 * Builds a JSON array of active item groups, leaving out the one named "Birth Services", once the
 * request passes a read-access check.
 */
using BRARETRO.Modules.EMR.LINQs;
using System.Linq;
using System.Web.Script.Serialization;
using System.Web;
using System.Data.SqlClient;
using System.Data;
using System.Web.UI.WebControls;
using System.Web.UI;


namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_MstItem
    {
        /// <summary>
        /// Returns null, not JSON, when access is denied, so callers must tell that apart from an
        /// empty result.
        /// </summary>
        public static string GetServiceCategoryJSON(string RequestID)
        {
            // Check Program Access
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) { return null; }

            LINQ_MasterDataContext oDataClass = new LINQ_MasterDataContext();

            // Only ID and name are copied into each new view object; its other properties keep
            // their default values in the output.
            var object_list = oDataClass.Mst_ItemGroupViews
                .Where(c => c.Active == true && c.ItemGroupName != "Birth Services")
                .Select(c => new Mst_ItemGroupView
                {
                    ItemGroupID = c.ItemGroupID,
                    ItemGroupName = c.ItemGroupName,
                }).ToList();

            // Serialize to JSON
            var serializer = new JavaScriptSerializer();
            // With no matching groups, this yields "[]".
            return serializer.Serialize(object_list);
        }
    }
}
