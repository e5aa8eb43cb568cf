/*
 * Four static lookups return active rows from the EMR item view as JSON array strings. Each one
 * checks read access for the request, queries through a new LINQ_MasterDataContext, copies a fixed
 * set of columns into new EMR_ItemVIew objects, and serializes the list with JavaScriptSerializer.
 * The methods differ only in their filters: brand items outside capitation clinic types, service
 * items, the "Birth Services" group, and capitation brand items limited to the caller's stations.
 * A failed access check returns null, not an empty array.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Policy;
using System.Web;
using System.Web.Script.Serialization;
using BRARETRO.Modules.EMR.LINQs;

namespace BRARETRO.Modules.EMR.Controllers
{
	public partial class Controller_MstItem
	{
		public static string GetAllItemJSON(string RequestID)
		{
			// Checks the "read" right on the class's AccessProgramCode for this request. Callers
			// must treat null (denied) differently from "[]" (allowed, no matching items).
			if(!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) return null;

			LINQ_MasterDataContext db = new LINQ_MasterDataContext();
			// Keeps active Brand items whose ClinicTypeName does not contain "Capitation".
			// GetAllCapItemJSON covers the other side of that split. Properties left out of the
			// projection keep their defaults on the new objects, and the serializer still writes
			// them. ToList runs the query here, before serializing.
			List<EMR_ItemVIew> listItem = db.EMR_ItemVIews.Where(c => c.Active == true && c.ItemType == "Brand" && !c.ClinicTypeName.Contains("Capitation")).Select(c => new EMR_ItemVIew { ItemID = c.ItemID, ItemNo = c.ItemNo, ItemName = c.ItemName, ItemCode = c.ItemCode, ItemGroupID = c.ItemGroupID, ItemGroupName = c.ItemGroupName, GenericID = c.GenericID, GenericName = c.GenericName, Status = c.Status, InventUOMID = c.InventUOMID, UomLabel = c.UomLabel, DefaultItemPrice = c.DefaultItemPrice, WarningLevelQuantity = c.WarningLevelQuantity, Remark = c.Remark, UOMCombineLabels = c.UOMCombineLabels, UOMCombineIDs = c.UOMCombineIDs, ShortCode = c.ShortCode, ShowSeq = c.ShowSeq, CountryName = c.CountryName, CreatedByCode = c.CreatedByCode}).ToList();


			var JSON = new JavaScriptSerializer().Serialize(listItem);
			return JSON;
		}

		public static string GetServiceItemJSON(string RequestID)
		{
			if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) return null;

			LINQ_MasterDataContext db = new LINQ_MasterDataContext();
			// Filters only on Active and ItemType "Service". Service items under capitation clinic
			// types are therefore included, unlike the brand filter above.
			List<EMR_ItemVIew> listItem = db.EMR_ItemVIews.Where(c => c.Active == true && c.ItemType == "Service").Select(c => new EMR_ItemVIew { ItemID = c.ItemID, ItemNo = c.ItemNo, ItemName = c.ItemName, ItemCode = c.ItemCode, ItemGroupID = c.ItemGroupID, ItemGroupName = c.ItemGroupName, GenericID = c.GenericID, GenericName = c.GenericName, Status = c.Status, InventUOMID = c.InventUOMID, UomLabel = c.UomLabel, DefaultItemPrice = c.DefaultItemPrice, WarningLevelQuantity = c.WarningLevelQuantity, Remark = c.Remark, UOMCombineLabels = c.UOMCombineLabels, UOMCombineIDs = c.UOMCombineIDs, ShortCode = c.ShortCode, ShowSeq = c.ShowSeq, CountryName = c.CountryName, CreatedByCode = c.CreatedByCode }).ToList();

            var JSON = new JavaScriptSerializer().Serialize(listItem);
			return JSON;
		}


		public static string GetBirthServiceItemJSON(string RequestID)
		{
			if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) return null;

			LINQ_MasterDataContext db = new LINQ_MasterDataContext();
			// Selects by group name alone, with no ItemType condition. Any active item in the
			// "Birth Services" group qualifies, whatever its type.
			List<EMR_ItemVIew> listItem = db.EMR_ItemVIews.Where(c => c.Active == true && c.ItemGroupName == "Birth Services").Select(c => new EMR_ItemVIew { ItemID = c.ItemID, ItemNo = c.ItemNo, ItemName = c.ItemName, ItemCode = c.ItemCode, ItemGroupID = c.ItemGroupID, ItemGroupName = c.ItemGroupName, GenericID = c.GenericID, GenericName = c.GenericName, Status = c.Status, InventUOMID = c.InventUOMID, UomLabel = c.UomLabel, DefaultItemPrice = c.DefaultItemPrice, WarningLevelQuantity = c.WarningLevelQuantity, Remark = c.Remark, UOMCombineLabels = c.UOMCombineLabels, UOMCombineIDs = c.UOMCombineIDs, ShortCode = c.ShortCode, ShowSeq = c.ShowSeq, CountryName = c.CountryName, CreatedByCode = c.CreatedByCode }).ToList();

			var JSON = new JavaScriptSerializer().Serialize(listItem);
			return JSON;
		}

		public static string GetAllCapItemJSON(string RequestID)
        {
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) return null;

            LINQ_MasterDataContext db = new LINQ_MasterDataContext();

			// Station identifiers for the requesting user. The query below matches ClinicID
			// against this list, so only items at these stations come back.
			List<string> Clinics = Controller_EMR_Station.GetStation(RequestID);


			string JSON = "";


			// Keeps capitation brand items at the caller's stations whose PrimaryItemID is null.
			// Items that point to a primary item are left out.
			var listItem = db.EMR_ItemVIews.Where(c => c.Active == true && c.ItemType == "Brand" && c.ClinicTypeName.Contains("Capitation") && c.PrimaryItemID == null && Clinics.Contains(c.ClinicID)).Select(c => new EMR_ItemVIew {
				ItemID = c.ItemID,
				ItemNo = c.ItemNo,
				ItemName = c.ItemName,
				ItemCode = c.ItemCode,
				ItemGroupID = c.ItemGroupID,
				ItemGroupName = c.ItemGroupName,
				GenericID = c.GenericID,
				GenericName = c.GenericName,
				Status = c.Status,
				InventUOMID = c.InventUOMID,
				UomLabel = c.UomLabel,
				DefaultItemPrice = c.DefaultItemPrice,
				WarningLevelQuantity = c.WarningLevelQuantity,
				Remark = c.Remark,
				UOMCombineLabels = c.UOMCombineLabels,
				UOMCombineIDs = c.UOMCombineIDs,
				ShortCode = c.ShortCode,
				ShowSeq = c.ShowSeq, CountryName = c.CountryName, CreatedByCode = c.CreatedByCode
			}).ToList();

			JSON = new JavaScriptSerializer().Serialize(listItem);


			return JSON;
		}


	}


	
}
