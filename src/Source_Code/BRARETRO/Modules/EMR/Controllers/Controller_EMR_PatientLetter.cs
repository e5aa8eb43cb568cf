/*
 * Builds a JSON array of patient letters waiting for approval by the requesting user's role. It
 * checks read access first, then looks up the role of the active user and gathers that role's
 * current approval tasks in New or Pending status. For each task it fetches the active letters
 * that need approval and whose LetterID matches the task's RefID. Each letter is merged with its
 * station name and the task's approval fields into one JSON object.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using BRARETRO.Modules.SYSTEM.LINQS;
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Web;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMR_PatientLetter
    {

        public static string GetAllLeaveLetterApprovalJSON(string RequestID)
        {
            string responsetxt = "";
            // The access check runs before any data context is created. A failure returns plain
            // text starting with "Error :", not JSON, so callers must test for that prefix before
            // parsing.
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {
                return "Error : You don't have permission to view this record.";
            }

            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            LINQ_SYSTEMDataContext db2 = new LINQ_SYSTEMDataContext();
            DateTime now_date = DateTime.Today;
            DateTime start_date_of_yesterday = DateTime.Today;
            dynamic out_array = new JArray();

            // A role is found only for an active user whose UserID equals RequestID; an unknown or
            // inactive user gives null.
            var roleID = db2.SysUsers.Where(d => d.Active == true && d.UserID == RequestID).Select(d => d.RoleID).FirstOrDefault();
            var approval_list = new List<EMR_ApprovalView>();
            // With a null role the list stays empty, so the method returns an empty JSON array
            // rather than an error.
            if (roleID != null) {
                // CorrentTask true keeps only tasks sitting at this role's step; statuses other
                // than New and Pending are left out.
                approval_list = db.EMR_ApprovalViews.Where(c =>
                c.Active == true &&
                c.CorrentTask == true &&
                c.RoleID == roleID &&
                (c.ApprovedStatus == "New" || c.ApprovedStatus == "Pending")
                ).ToList();
            }

            foreach (var leaveletter in approval_list)
            {

                // Runs one query per approval task. A task whose letter is inactive or no longer
                // needs approval adds no rows. The descending LetterNo sort applies within each
                // task only, so the overall order follows approval_list.
                var list = db.EMR_PatientLetterViews
                .Where(c => 
                c.Active == true &&
                c.LetterID == leaveletter.RefID &&
                c.NeedApproved == true
                ).OrderByDescending(c => c.LetterNo).ToList();
                foreach (var row in list)
                {
                    dynamic newrow = new JObject();
                    string stationName = "";
                    // The station name is found in two steps, from location to station. If either
                    // record is missing or inactive, the field stays an empty string rather than
                    // null.
                    var station_location = db.EMR_StationLocations.Where(c => c.LocationID == row.LocationID && c.Active == true).FirstOrDefault();
                    if (station_location != null)
                    {
                        var station = db.EMR_Stations.Where(c => c.Active == true && c.StationID == station_location.StationID).FirstOrDefault();
                        if (station != null)
                            stationName = station.StationName;
                    }
                    newrow.LetterID = row.LetterID;
                    newrow.LetterNo = row.LetterNo;
                    newrow.VisitiID = row.VisitiID;
                    newrow.VisitNo = row.VisitNo;
                    newrow.LetterTypeID = row.LetterTypeID;
                    newrow.LetterTypeName = row.LetterTypeName;
                    newrow.FirstName = row.FirstName;
                    newrow.Title = row.Title;
                    newrow.Body = row.Body;
                    newrow.ApprovedByCode = row.ApprovedByCode;
                    newrow.ApprovedByName = row.ApprovedByName;
                    newrow.ApprovedOn = row.ApprovedOn;
                    newrow.ApprovalRemark = row.ApprovalRemark;
                    newrow.IsNeedHelper = row.IsNeedHelper;
                    newrow.HelperID = row.HelperID;
                    newrow.Status = row.Status;
                    newrow.PatientNo = row.PatientNo;
                    newrow.PatientName = row.PatientName;
                    newrow.PerSSINo = row.PerSSINo;
                    newrow.HelperName = row.HelperName;
                    newrow.CreatedByCode = row.CreatedByCode;
                    newrow.HSA1Type = row.HSA1Type;
                    newrow.StationName = stationName;
                    // These fields come from the approval task, not the letter, so a client can
                    // act on the approval record through ApproveID.
                    newrow.ApproveID = leaveletter.ApproveID;
                    newrow.CorrentTask = leaveletter.CorrentTask;
                    newrow.ApprovedStatus = leaveletter.ApprovedStatus;
                    newrow.State = leaveletter.State;
                    newrow.RoleID = leaveletter.RoleID;
                    newrow.ApprovedNeedText = row.ApprovedNeedText;
                  
                    out_array.Add(newrow);
                }
            }

            responsetxt = (string)out_array.ToString();

            return responsetxt;
        } 
    }
}
