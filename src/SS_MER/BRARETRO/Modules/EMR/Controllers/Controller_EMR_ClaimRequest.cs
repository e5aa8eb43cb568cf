/*
 * Builds a JSON list of active MMU claim requests for a user who has read access, optionally
 * narrowed by claim request number. The method first checks read permission for the requesting
 * user against the class's program access code. It then loads the matching view rows and copies
 * selected columns into a JArray, which is returned as text. Without permission it returns a plain
 * error message instead.
 */
using BRARETRO.Modules.EMR.LINQs;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data;
using System.Data.Linq;
using Newtonsoft.Json;
using System.Net.Http;
using Newtonsoft.Json.Linq;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMR_ClaimRequest
    {
        /// <summary>
        /// The result is either JSON array text or the error sentence, so callers must tell the two
        /// apart by content.
        /// </summary>
        public static string SearchAllMMUClaimRequestDetailJSON(String RequestID, String searchText)
        {
            String JSON;

            // No database work happens unless this check returns true.
            if (BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read") == true)
            {
                LINQ_EMRDataContext db = new LINQ_EMRDataContext();
                BRARETRO.Modules.SYSTEM.LINQS.LINQ_SYSTEMDataContext dbSystem = new SYSTEM.LINQS.LINQ_SYSTEMDataContext();
                var user = dbSystem.SysUserViews.Where(c => c.UserID == RequestID).Where(c => c.Active == true).FirstOrDefault();

                List<EMR_MMU_ClaimRequestView> MMUClaimRequestDetailList = new List<EMR_MMU_ClaimRequestView>();

                // An empty searchText keeps every active row; otherwise a row is kept when its
                // number contains the text, so "0012" matches "MMU-0012-A".
                MMUClaimRequestDetailList = db.EMR_MMU_ClaimRequestViews
                    .Where(c => c.Active == true &&
                    (searchText == "" || (searchText != "" && c.MMU_ClaimRequestNo.Contains(searchText)))).ToList();


                var DataList = new JArray();
                foreach (var item in MMUClaimRequestDetailList)
                {
                    // Each dynamic assignment becomes a JSON property; ClinicType is filled from
                    // ClinicTypeName.
                    dynamic data = new JObject();

                    data.MMU_ClaimRequestID = item.MMU_ClaimRequestID;
                    data.MMU_ClaimRequestNo = item.MMU_ClaimRequestNo;
                    data.RequestOn = item.RequestOn;
                    data.FromDate = item.FromDate;
                    data.ToDate = item.ToDate;
                    data.TotalCost = item.TotalCost;
                    data.StationName = item.StationName;
                    data.Remark = item.Remark;
                    data.StationCode = item.StationCode;
                    data.ClinicType = item.ClinicTypeName;
                    data.Status = item.Status;
                    data.TownshipName = item.TownshipName;
                    data.CountryName = item.CountryName;
                    data.Address = item.Address;
                    data.CreatedByCode = item.CreatedByCode;
                    data.AccountHolder = item.AccountHolder;
                    data.AccountNo = item.AccountNo;


                    DataList.Add(data);
                }

                // With no matching rows this yields "[]".
                JSON = DataList.ToString();

            }
            else
            {
                // This text is not valid JSON.
                JSON = "Error : You don't have permission to view this page.";
            }

            return JSON;

        }

    }
}
