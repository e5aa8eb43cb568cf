/*
 * Builds a JSON array of store issue lines that are still waiting to be received at the caller's
 * stations. After a read-access check, it loads active issue-view rows, filters them by station
 * and receive state, and copies each row's fields into a JObject. Whether a line came from the
 * other supply source decides which issued quantity, total and place label are reported.
 */
using Newtonsoft.Json.Linq;
using RestSharp;
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_INVStoreIssueItem
    {

        public static string ReceiveableList(string RequestID)
        {
            // The access check runs before any data context or query is created, so a caller
            // without read access gets the exception and no data is touched.
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {
                throw new Exception("No Access.");
            }
            LINQ_INVDataContext wLINQ_INVDataContext = new LINQ_INVDataContext();

            var stations = Controller_EMR_Station.GetStation(RequestID);
            // If the first returned station is "SSBHO", the station filter is dropped and rows
            // from every station match. Otherwise a row needs a listed StationID. A row also needs
            // no received quantity (null or 0) and a positive issued or other-issue amount; for
            // example, ReceiveQTY 0, IssuedQty 0 and OtherIssue 4 qualifies.
            List<INV_StoreIssueItemView> INV_StoreIssueItems = wLINQ_INVDataContext.INV_StoreIssueItemViews.Where(c => (c.Active == true) && (stations[0] == "SSBHO" || stations.Contains(c.StationID)) && ((c.ReceiveQTY == null || c.ReceiveQTY == 0) && (c.IssuedQty > 0 || c.OtherIssue > 0))).ToList();

            dynamic wContents = new JArray();
            foreach (INV_StoreIssueItemView wToDo in INV_StoreIssueItems)
            {
                dynamic wContent = new JObject();
                wContent.IssueItemID = wToDo.IssueItemID;
                wContent.ItemName = wToDo.ItemName;
                wContent.ItemID = wToDo.ItemID;
                wContent.IssueID = wToDo.IssueID;
                wContent.IssueOn = wToDo.IssueOn;
                wContent.IssueStatus = wToDo.IssueStatus;
                wContent.LocationName = wToDo.LocationName;
                wContent.MRNo = wToDo.MRNo;
                wContent.GenericID = wToDo.GenericID;
                wContent.GenericName = wToDo.GenericName;
                wContent.IssueNo = wToDo.IssueNo;
                wContent.RequestQty = wToDo.RequestQty;
                wContent.RemainQty = wToDo.RemainQty;
                wContent.IssueBarcodes = wToDo.IssueBarcodes;
                wContent.RefID = wToDo.RefID;
                wContent.UnitID = wToDo.UnitID;
                wContent.DefaultUnitQty = wToDo.DefaultUnitQty;
                // OtherIssue takes precedence: with OtherIssue 5 and IssuedQty 3, IssuedQty is
                // reported as 5 with OtherTotalIssueQty. A null OtherIssue fails the comparison
                // and uses the store branch.
                if ((wToDo.OtherIssue > 0))
                {
                    wContent.receivePlace = "စာချုပ်ချုပ်ထားသောဆေးကုမ္ပဏီ";
                    wContent.IssuedQty = wToDo.OtherIssue;
                    wContent.TotalIssueQty = wToDo.OtherTotalIssueQty;
                }
                else
                {
                    wContent.receivePlace = "အလုံဆေးစတို";
                    wContent.IssuedQty = wToDo.IssuedQty;
                    wContent.TotalIssueQty = wToDo.TotalIssueQty;
                }
                wContent.UomLabel = wToDo.UomLabel;
                wContent.IssuedUOM = wToDo.IssuedUOM;
                wContent.IssueRemarks = wToDo.IssueRemarks;
                wContent.CreatedByCode = wToDo.CreatedByCode;
                wContent.StockInHand = wToDo.StockInHand;
                wContent.ItemNo = wToDo.ItemNo;
                wContent.StationBalanceQTY = wToDo.StationBalanceQTY;
                wContent.OtherTotalIssueQty = wToDo.OtherTotalIssueQty;
                wContent.OtherIssue = wToDo.OtherIssue;
                wContent.RejectQTY = wToDo.RejectQTY;
                wContent.IssueOn = wToDo.IssueOn;
                wContent.IssueNo = wToDo.IssueNo;
                wContent.StationName = wToDo.StationName;
                wContents.Add(wContent);
            }
            // With no matching rows this returns an empty JSON array.
            return wContents.ToString();
        }
    }
}
