/*
 * Works out, for a user ID, which stations, clinic types and warehouse locations that user is tied
 * to, using role and department checks read from the user's active record in the master data
 * context. The list methods first call one of the role helpers. A privileged result puts a single
 * marker string such as "SSB Human Officer" or "SSBHO" in the list instead of IDs; otherwise they
 * query the user's active station links in the EMR context. The role helpers return a marker
 * string or "false", not a bool. Each method creates its own data context.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using BRARETRO.Modules.EMR.LINQs;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;
using Microsoft.CSharp.RuntimeBinder;


namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMR_Station
    {
        public static List<string> GetStationDoctor(string UserID)
        {
            LINQ_EMRDataContext dd = new LINQ_EMRDataContext();
            List<string> sdlist = new List<string>();
            // The role check runs first, so privileged users never reach the station-link query.
            string per = ISSSBHumanOfficer(UserID);


            if (per != "SSB Human Officer")
            {
                sdlist = dd.EMR_StationUsers.Where(c => c.Active == true && c.UserID == UserID).Select(c => c.StationID).ToList();
            }
            else
            {
                // The list then holds only this marker, not any station ID.
                sdlist.Add("SSB Human Officer");
            }


            // A user with no active station links gets [""] instead of an empty list, so the
            // result always has at least one entry.
            if (sdlist.Count == 0)
            {
                sdlist.Add("");
            }

            return sdlist;

        }

        public static List<string> GetClinicTypeList(string UserID)
        {
            LINQ_EMRDataContext dd = new LINQ_EMRDataContext();
            LINQ_MasterDataContext dmd = new LINQ_MasterDataContext();

            List<string> sdlist = new List<string>();


            // The helper maps five different roles to "HO Medical Officer", so all of them take
            // the else branch at the bottom and get that marker.
            string role = ISSSBClinicOfficer(UserID);

            if (role != "HO Medical Officer")
            {
                if (role == "Medical Indent Officer")
                {
                    // This uses the first active clinic type whose name contains "SSB". If none
                    // matches, FirstOrDefault yields null and a null entry is added, so the
                    // empty-list fallback below does not apply.
                    string clinictype = dmd.Mst_ClinicTypes.Where(c => c.Active == true && c.ClinicTypeName.Contains("SSB")).Select(c => c.ClinicTypeID).FirstOrDefault();
                    sdlist.Add(clinictype);
                }
                else if (IsPA(UserID) == "PA")
                {
                    string clinictype = dmd.Mst_ClinicTypes.Where(c => c.Active == true && c.ClinicTypeName.Contains("Fee For Service")).Select(c => c.ClinicTypeID).FirstOrDefault();
                    sdlist.Add(clinictype);
                }
                else
                {
                    List<EMR_StationUser> sulist = dd.EMR_StationUsers.Where(c => c.Active == true && c.UserID == UserID).ToList();


                    foreach (EMR_StationUser item in sulist)
                    {
                        // This runs one lookup per station link. The Contains check removes
                        // duplicates, so two stations of the same clinic type add one entry.
                        string clinic = dd.EMR_Stations.Where(c => c.Active == true && c.StationID == item.StationID).Select(c => c.ClinicType).FirstOrDefault();

                        if (!sdlist.Contains(clinic))
                        {
                            sdlist.Add(clinic);
                        }


                    }
                }

            }
            else
            {
                sdlist.Add("HO Medical Officer");
            }


            // A user with no links, or whose stations are all inactive, gets [""].
            if (sdlist.Count == 0)
            {
                sdlist.Add("");
            }

            return sdlist;
        }

        public static List<string> GetStationWarehouse(string UserID)
        {
            LINQ_EMRDataContext dd = new LINQ_EMRDataContext();
            List<string> sdlist = new List<string>();

            // Users in the SSBHO department skip the location lookup and get the marker instead.
            if (ISSSBHOAcc(UserID) != "SSBHO")
            {
                List<EMR_StationUser> StationList = dd.EMR_StationUsers.Where(c => c.Active == true && c.UserID == UserID).ToList();

                foreach (EMR_StationUser station in StationList)
                {
                    // Only locations of type "Warehouse" that belong to the linked station and are
                    // active are selected.
                    sdlist = dd.EMR_StationLocationViews.Where(c => c.Active == true && c.LocationType == "Warehouse" && c.StationID == station.StationID).Select(c => c.LocationID).ToList();
                }
            }
            else
            {
                sdlist.Add("SSBHO");
            }


            if (sdlist.Count == 0)
            {
                sdlist.Add("");
            }

            return sdlist;

        }

        /// <summary>
        /// This tests the user's department, not their role name, and returns "SSBHO" or "false".
        /// </summary>
        public static string ISSSBHOAcc(string UserID)
        {
            LINQ_MasterDataContext did = new LINQ_MasterDataContext();
            Sys_User user = did.Sys_Users.Where(c => c.Active == true && c.UserID == UserID).FirstOrDefault();
            if (user.DepartmentID == "SSBHO")
            {
                return "SSBHO";
            }
            else
            {
                return "false";
            }
        }
        public static string IsPA(string UserID)
        {
            LINQ_MasterDataContext did = new LINQ_MasterDataContext();
            // The first active user-view row for the ID is used, and its role name must match
            // exactly.
            Sys_UserView sys = did.Sys_UserViews.Where(c => c.Active == true && c.UserID == UserID).FirstOrDefault();

            if (sys.RoleName == "Pharmacy Administrator")
            {
                return "PA";
            }
            else
            {
                return "false";
            }
        }

        /// <summary>
        /// This follows the same pattern as IsPA but tests the capitation clinic administrator
        /// role.
        /// </summary>
        public static string IsCapitationCA(string UserID)
        {
            LINQ_MasterDataContext did = new LINQ_MasterDataContext();
            Sys_UserView sys = did.Sys_UserViews.Where(c => c.Active == true && c.UserID == UserID).FirstOrDefault();

            if (sys.RoleName == "Clinic Administrator (Capitation)")
            {
                return "CA";
            }
            else
            {
                return "false";
            }
        }

        public static string ISSSBClinicOfficer(string UserID)
        {
            LINQ_MasterDataContext did = new LINQ_MasterDataContext();
            Sys_UserView user = did.Sys_UserViews.Where(c => c.Active == true && c.UserID == UserID).FirstOrDefault();
            // Five role names collapse to one marker. "Medical Indent Officer" keeps its own
            // marker because the clinic-type logic treats it separately.
            if (user.RoleName == "HO Medical Officer" || user.RoleName == "System Admin" || user.RoleName == "Medical Administrator" || user.RoleName == "Ahlone Store User" || user.RoleName == "Medical Officer")
            {
                return "HO Medical Officer";
            }
            else if (user.RoleName == "Medical Indent Officer")
            {
                return "Medical Indent Officer";
            }
            else
            {
                return "false";
            }


        }


        public static string ISSSBHumanOfficer(string UserID)
        {
            LINQ_MasterDataContext did = new LINQ_MasterDataContext();
            Sys_UserView user = did.Sys_UserViews.Where(c => c.Active == true && c.UserID == UserID).FirstOrDefault();
            // Six admin-style roles all count as "SSB Human Officer" and so get the all-stations
            // marker in GetStationDoctor.
            if (user.RoleName == "SSB Human Officer" || user.RoleName == "System Admin" || user.RoleName == "Admin" || user.RoleName == "Medical Administrator" || user.RoleName == "BOD" || user.RoleName == "System Administrator")
            {
                return "SSB Human Officer";
            }
            else
            {
                return "false";
            }


        }




        public static EMR_StationView GetStation(string station_id, string RequestID)
        {
            // Read permission is checked against the class's AccessProgramCode for this request
            // before any query runs. On failure it throws instead of returning null.
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {
                throw new Exception("Error : You don't have permission to view this record.");
            }
            LINQ_EMRDataContext dd = new LINQ_EMRDataContext();

            // This returns null when no active station has the given ID.
            return dd.EMR_StationViews.Where(c => c.StationID == station_id && c.Active == true).FirstOrDefault();


        }


    }
}
