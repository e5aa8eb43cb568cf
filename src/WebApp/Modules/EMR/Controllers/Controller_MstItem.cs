/*
 * Returns active top-level items from the master data view, grouped as brand items or as service
 * and birth items, and splits tilde-separated clinic type strings. Each list method checks read
 * access first, then queries through a new data context and sorts by item name.
 */
using Microsoft.SqlServer.Server;
using BRARETRO.Modules.EMR.LINQs;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_MstItem
    {
        public static List<EMR_ItemVIew> GetAllItem(string RequestID)
        {
            // A refused read check returns null rather than an empty list, so callers must test
            // for null.
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                return null;

            LINQ_MasterDataContext db = new LINQ_MasterDataContext();
            return db.EMR_ItemVIews.Where(c => c.Active == true && c.PrimaryItemID == null && c.ItemType == "Brand").OrderBy(c => c.ItemName).ToList();
        }
        

        public static String[] GetClinicTypeArray(String input)
        {
            
            // Empty entries are kept, so "A~~B" yields three elements; a null input throws.
            String[] tempArray = input.Split('~');
            return tempArray;
        }
        public static List<EMR_ItemVIew> GetAllItemServiceOnly(string RequestID)
        {
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                return null;

            LINQ_MasterDataContext db = new LINQ_MasterDataContext();
            // Same filter as GetAllItem, but matches either the Service or the Birth type instead
            // of Brand.
            return db.EMR_ItemVIews.Where(c => c.Active == true && c.PrimaryItemID == null && (c.ItemType == "Service" || c.ItemType == "Birth")).OrderBy(c => c.ItemName).ToList();
        }
    }
}
