/*
 * Returns a visit's active brand-type order items as a JSON array string. One database query
 * filters and sorts the rows, projecting them into EMR_OrderItemView objects. A loop then copies a
 * subset of each item's fields into a JObject. The array is serialized for the caller.
 */
using System;
using System.Linq;
using BRARETRO.Modules.EMR.LINQs;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web;
using System.Web.Services;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.Linq.SqlClient;
using System.Transactions;
using System.Net.Mail;
using System.Net.Configuration;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using BRARETRO.Modules;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Runtime.Serialization.Formatters.Binary;
using System.Web.Configuration;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_OrderItem
    {
        /// <summary>
        /// Only visit_id affects the query; rows must match it exactly on ReferenceID.
        /// </summary>
        public static string GetPrescriptionItemDataJSONbyVisitID(string visit_id, string RequestID)
        {
            
            LINQ_BillingDataContext db = new LINQ_BillingDataContext();
            // Runs as a single SQL query, materialized by ToList, with the newest CreatedOn first.
            // The null check on ClinicTypeName keeps rows that have no clinic type. Without it,
            // the translated NOT LIKE test on a NULL column would be unknown in SQL and would drop
            // those rows. Rows whose clinic type contains "Capitation" anywhere are excluded.
            var medsList1 = (from c in db.EMR_OrderItemViews
                             where c.Active == true
                             && c.ReferenceID==visit_id
                             && c.ItemType=="Brand"
                             && (c.ClinicTypeName == null || c.ClinicTypeName.Contains("Capitation")==false)
                             orderby c.CreatedOn descending
                             select new EMR_OrderItemView
                             {
                                 // Only the listed columns are read into new view objects. Every
                                 // other property keeps its default value.
                                 ItemID = c.ItemID,
                                 ItemName = c.ItemName,
                                 ItemNo = c.ItemNo,
                                 OrderID = c.OrderID,
                                 OrderItemID = c.OrderItemID,
                                 UnitID = c.UnitID,
                                 ItemUOMID = c.ItemUOMID,
                                 UomLabel = c.UomLabel,
                                 Price = c.Price,
                                 Qty = c.Qty,
                                 CreatedByCode = c.CreatedByCode,
                                 Cost = c.Cost,
                                 Discount = c.Discount,
                                 DiscountPercentage = c.DiscountPercentage,
                                 DiscountValue = c.DiscountValue,
                                 Remarks = c.Remarks,
                                 TotalCost = c.TotalCost,
                                 AddedBy = c.AddedBy,
                                 AddedOn = c.AddedOn,
                                 AddedType = c.AddedType,
                                 AddedByCode = c.AddedByCode,
                                 itemGroupType = c.itemGroupType,
                                 DosageTime = c.DosageTime,
                                 DosageAmount = c.DosageAmount,
                                 IsOuterMedicine = c.IsOuterMedicine,
                                 DosageInstruction = c.DosageInstruction,
                                 IsNotUsedDosage=c.IsNotUsedDosage,
                                 isReferOutside=c.isReferOutside,
                                 ReFerClinicID=c.ReFerClinicID,
                                 StationName=c.StationName,
                                 ItemType=c.ItemType
                             }).ToList();
            // If no rows match, the loop adds nothing and the method returns an empty JSON array.
            JArray ja = new JArray();

            foreach (var item in medsList1)
            {
                // A dynamic JObject turns each assignment into a JSON property named after the
                // assigned member, so the output keys follow these names exactly, casing included.
                // Null field values are written as JSON null.
                dynamic jo = new JObject();
                jo.ItemID = item.ItemID;
                jo.ItemName = item.ItemName;
                jo.ItemNo = item.ItemNo;
                jo.OrderID = item.OrderID;
                jo.OrderItemID = item.OrderItemID;
                jo.UnitID = item.UnitID;
                jo.ItemUOMID = item.ItemUOMID;
                jo.UomLabel= item.UomLabel;
                jo.Price = item.Price;
                jo.Qty = item.Qty;
                jo.CreatedByCode = item.CreatedByCode;
                jo.Cost = item.Cost;
                jo.Discount = item.Discount;
                jo.DiscountPercentage = item.DiscountPercentage;
                jo.DiscountValue = item.DiscountValue;
                jo.Remarks = item.Remarks;
                jo.TotalCost = item.TotalCost;
                jo.AddedBy = item.AddedBy;
                jo.AddedOn = item.AddedOn;
                jo.AddedType = item.AddedType;
                jo.AddedByCode = item.AddedByCode;
                jo.itemGroupType = item.itemGroupType;
                jo.IsOuterMedicine = item.IsOuterMedicine;
                jo.IsNotUsedDosage = item.IsNotUsedDosage;
                jo.isReferOutside = item.isReferOutside;
                jo.StationName = item.StationName;
                // A suffix is appended to the type label for display, so an item of type "Brand"
                // is sent as "Brand ( Medication )".
                jo.ItemType = item.ItemType +" ( Medication )";
                ja.Add(jo);
            }
            // JArray.ToString() produces indented JSON, with one property per line.
            string strDatajson = ja.ToString();
            return strDatajson;
           
        }
    }
}
