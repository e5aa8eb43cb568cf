/*
 * Returns the active items of one indent claim request as a JSON array string, after checking that
 * the requester has read access to the EMR program. Item rows are read from the EMR view, oldest
 * first. Each row is then enriched with an expiry date and a stock-in date looked up in the
 * inventory data context.
 */
using System;
using System.Linq;
using System.Data.Linq;
using System.Data;
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMR_ClaimRequest
    {
        #region Claim_request

        /// <summary>
        /// Program code passed to the access check below.
        /// </summary>
        static string AccessProgramCode = "EMR";


        #endregion

        public static string GetIndentClaimRequestItem(string claim_request_id, string RequestID)
        {
            // A denied check returns plain text rather than JSON, so callers must tell this
            // message apart from an array.
            if (Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read") == false)
                    return "Error : You don't have permission to view this record.";
            LINQ_EMRDataContext dc = new LINQ_EMRDataContext();
            LINQ_INVDataContext invdc = new LINQ_INVDataContext();

            // Keeps only active rows of the given claim request, ordered by creation time, and
            // copies just the fields used below.
            var query = (from c in dc.EMR_IndentClaimRequestItemViews
                         where c.Active == true && c.IndentClaimRequestID == claim_request_id
                         orderby c.CreatedOn
                         select new EMR_IndentClaimRequestItemView
                         {
                             IndentClaimRequestID = c.IndentClaimRequestID,
                             IndentClaimRequestItemID = c.IndentClaimRequestItemID,
                             IssueItemID = c.IssueItemID,
                             ItemName = c.ItemName,
                             UomLabel = c.UomLabel,
                             Price = c.Price,
                             TotalInQty = c.TotalInQty,
                             CreatedByCode = c.CreatedByCode,
                             StockInNo = c.StockInNo,
                             TotalCost = c.TotalCost
                         }).ToList();
            // Declared dynamic so that Add on the array and property assignment on each object
            // resolve at runtime.
            dynamic response = new Newtonsoft.Json.Linq.JArray();
		           foreach (var row in query)
		            {
                        // Matches on the row's IssueItemID against StockInItemID and takes the
                        // first active hit, or null if there is none.
                        INV_ExpireIn expireIn = invdc.INV_ExpireIns.Where(c => c.StockInItemID == row.IssueItemID && c.Active == true).FirstOrDefault();
                        // Looks up the stock-in header by StockInNo, again taking the first active
                        // record or null.
                        INV_StockInView stockIn = invdc.INV_StockInViews.Where(c=>c.StockInNo==row.StockInNo && c.Active==true).FirstOrDefault();

                        dynamic dt = new JObject();
                        dt.IndentClaimRequestID = row.IndentClaimRequestID;
			            dt.IndentClaimRequestItemID = row.IndentClaimRequestItemID;
			            dt.IssueItemID = row.IssueItemID;
			            dt.ItemName = row.ItemName;
			            dt.TotalCost = row.TotalCost;
			            dt.UomLabel = row.UomLabel;
			            dt.Price = row.Price;
			            dt.TotalInQty = row.TotalInQty;
			            dt.StockInNo = row.StockInNo;
                        // With no matching record, the null-conditional writes a JSON null instead
                        // of throwing.
                        dt.ExpireDate=expireIn?.ExpireDate;
                        dt.StockInDate=stockIn?.StockInDate;
                        dt.CreatedByCode=row.CreatedByCode;
			            response.Add(dt);
		            }
            // When no rows match, this returns an empty JSON array.
            return Convert.ToString(response);
        }

    }
}
