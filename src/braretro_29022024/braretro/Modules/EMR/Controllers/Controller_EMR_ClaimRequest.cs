/*
 * Returns the active claim requests as JSON text, optionally narrowed by a claim request number.
 * The caller's read access is checked before any data is loaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Net.Mail;
using BRARETRO.Modules.EMR.LINQs;
using BRARETRO.Modules.SYSTEM.LINQS;
using Newtonsoft.Json.Linq;
using BRARETRO.Controllers;
using System.Data;
using System.Web.SessionState;
using Newtonsoft.Json;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMR_ClaimRequest
    {
        /// <summary>
        /// The result is either a plain error sentence or JSON array text, so callers must tell the
        /// two apart from the string itself.
        /// </summary>
        public static string SearchAllClaimRequestDetailJSON(string RequestID, string searchText)
        {
            // The check uses "read" permission against the caller's RequestID; a failure returns
            // early without touching either data context.
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {
                return "Error : You don't have permission to view this page.";
            }

            var context = new LINQ_EMRDataContext();
            var mysysu = new LINQ_SYSTEMDataContext();
            
            var mysys = mysysu.SysUserViews.Where(c => c.UserID == RequestID && c.Active == true).FirstOrDefault();
            List<EMR_ClaimRequestView> one = new List<EMR_ClaimRequestView>();
            
            // An empty searchText keeps every active row; otherwise rows are kept whose
            // ClaimRequestNo contains it, so "12" matches "CR-0123".
            one = context.EMR_ClaimRequestViews.Where(c => c.Active == true && (searchText == "" || (searchText != "" && c.ClaimRequestNo.Contains(searchText)))).ToList();


            dynamic array = new JArray();
            foreach (var row in one)
            {
                // Assigning properties to a dynamic JObject creates a JSON key named after each
                // property.
                dynamic arrayitems = new JObject();
                arrayitems.ClaimRequestID = row.ClaimRequestID;
                arrayitems.ClaimRequestNo = row.ClaimRequestNo;
                arrayitems.ClaimRequestOn = row.ClaimRequestOn;
                arrayitems.FromDate = row.FromDate;
                arrayitems.ToDate = row.ToDate;
                arrayitems.TotalCost = row.TotalCost;
                arrayitems.StationName = row.StationName;
                arrayitems.Remark = row.Remark;
                arrayitems.StationCode = row.StationCode;
                // The output key is ClinicType, but its value comes from ClinicTypeName.
                arrayitems.ClinicType = row.ClinicTypeName;
                arrayitems.Status = row.Status;
                arrayitems.TownshipName = row.TownshipName;
                arrayitems.CountryName = row.CountryName;
                arrayitems.Address = row.Address;
                arrayitems.CreatedByCode = row.CreatedByCode;
                array.Add(arrayitems);
            }


            // With no matching rows this returns an empty array, "[]".
            return array.ToString();
        }
    }
}
