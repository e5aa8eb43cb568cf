/*
 * Returns store issue items as a JSON array string after a read-access check. It filters active
 * rows from the issue-item view into pending or received sets, depending on the isDone flag. Each
 * matching row is copied field by field into a JSON object.
 */
using RestSharp;
using Newtonsoft.Json;
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.Script.Serialization;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Converters;
using System.Data.SqlClient;

using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;


namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_INVStoreIssueItem
    {
        /// <summary>
        /// isDone is compared as an exact string, so only "true" or "false" select rows. Any other
        /// value, including null or "False", fails both branches and yields "[]".
        /// </summary>
        public static string PayableList(string RequestID, string isDone)
        {

            // The access check runs before the data context is created, so a denied caller gets
            // "No Access." and no query is issued.
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) throw new Exception("No Access.");

            BRARETRO.Modules.EMR.LINQs.LINQ_INVDataContext db = new LINQ_INVDataContext();

            // For example, a row with ReceiveQTY null or 0 is returned for "false", and ReceiveQTY
            // 5 is returned for "true". A negative ReceiveQTY matches neither case. Rows with
            // OtherTotalIssueQty of 0 or null are dropped in both cases.
            var prepareFinal = db.INV_StoreIssueItemViews.Where(c =>
                c.Active == true &&
                (
                    (
                        // Case isDone == "false" - বাকি আছে (ReceiveQTY is null or empty)
                        isDone == "false" && 
                        (
                            c.ReceiveQTY == null ||  // null check
                            c.ReceiveQTY == 0        // empty বা 0 check
                        )
                    )
                    || 
                    (
                        // Case isDone == "true" - ReceiveQTY has value
                        isDone == "true" && 
                        c.ReceiveQTY > 0             // ReceiveQTY has value
                    )
                ) && 
                c.OtherTotalIssueQty > 0  // এই condition সকল case এ apply হবে
            ).ToList();

            JArray finaldata = new JArray();
            foreach (var item in prepareFinal)
            {
                // As a dynamic JObject, each assignment below adds a JSON property named after the
                // member.
                dynamic dyn = new JObject();

                dyn.IssueItemID = item.IssueItemID;
                dyn.ItemName = item.ItemName;
                dyn.ItemID = item.ItemID;
                dyn.IssueID = item.IssueID;
                dyn.IssueOn = item.IssueOn;
                dyn.IssueStatus = item.IssueStatus;
                dyn.LocationName = item.LocationName;
                dyn.MRNo = item.MRNo;
                dyn.GenericID = item.GenericID;
                dyn.GenericName = item.GenericName;
                dyn.IssueNo = item.IssueNo;
                dyn.RequestQty = item.RequestQty;
                dyn.RemainQty = item.RemainQty;
                dyn.IssuedQty = item.IssuedQty;
                dyn.IssueBarcodes = item.IssueBarcodes;
                dyn.RefID = item.RefID;
                dyn.UnitID = item.UnitID;
                dyn.DefaultUnitQty = item.DefaultUnitQty;
                dyn.TotalIssueQty = item.TotalIssueQty;
                dyn.UomLabel = item.UomLabel;
                dyn.IssuedUOM = item.IssuedUOM;
                dyn.IssueRemarks = item.IssueRemarks;
                dyn.CreatedByCode = item.CreatedByCode;
                dyn.StockInHand = item.StockInHand;
                dyn.ItemNo = item.ItemNo;
                dyn.StationBalanceQTY = item.StationBalanceQTY;
                dyn.OtherTotalIssueQty = item.OtherTotalIssueQty;
                dyn.OtherIssue = item.OtherIssue;
                dyn.RejectQTY = item.RejectQTY;
                // IssueOn and IssueNo were already set above; assigning them again replaces the
                // existing values, so each key still appears once.
                dyn.IssueOn = item.IssueOn;
                dyn.IssueNo = item.IssueNo;
                dyn.StationName = item.StationName;

                finaldata.Add(dyn);
            }

            // Newtonsoft's ToString produces indented JSON, or "[]" when no rows match.
            return finaldata.ToString();
        }
    }
}
