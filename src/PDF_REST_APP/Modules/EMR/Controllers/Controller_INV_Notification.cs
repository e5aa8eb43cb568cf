/*
 * Builds a tilde-separated string of seven notification counts for one user ID. The counts cover
 * stock that expires within three months and still has a positive closing balance at the user's
 * station, and two letter types approved at least 14 days ago without a referral follow-up. They
 * also cover today's uninvoiced referred-outside orders, new approval tasks for the user's role, a
 * medical-license count taken from another controller, and today's processing orders at the user's
 * locations. Each count comes from its own query against data contexts that are created fresh on
 * every call.
 */
using BRARETRO.Modules.EMR.LINQs;
using BRARETRO.Modules.SYSTEM.LINQS;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BRARETRO.Modules.EMR.Controllers
{
    public class Controller_INV_Notification
    {
        //คงคลังใกล้หมดอายุ
        //การส่งต่อ
        public static string ShowNotification(string RequestID)
        {


            LINQ_INVDataContext jkb = new LINQ_INVDataContext();

            LINQ_EMRDataContext drg = new LINQ_EMRDataContext();

            LINQ_BillingDataContext olleij = new LINQ_BillingDataContext();
            LINQ_SYSTEMDataContext gll = new LINQ_SYSTEMDataContext();

            EMR_StationUser dfgg = (from c in drg.EMR_StationUsers
                                    where c.Active == true
                                    && c.UserID == RequestID
                                    select c).FirstOrDefault();
            // The window runs from now to three months ahead, ends included. On 10 Jan, a date of
            // 9 Apr qualifies but one already past does not.
            List<INV_ExpireUniqRecordView> expireList = jkb.INV_ExpireUniqRecordViews.Where(c => c.ExpireDate >= DateTime.Now && c.ExpireDate <= DateTime.Now.AddMonths(3)).ToList();

            int countexStock = 0;
            // If the user has no active station row, the expiring-stock count stays 0. Only the
            // first active station is checked.
            if (dfgg != null)
            {
                foreach (var inven in expireList)
                {
                    // An item is counted only when the first row of today's stock-flow summary for
                    // this station shows a closing balance above zero.
                    var item = jkb.INV_Stock_Flow_Summary(DateTime.Now, DateTime.Now, inven.NewItemID, "", "", "", dfgg.StationID, "").FirstOrDefault();

                    if (item != null)
                    {
                        if (item.Closing > 0)
                        {
                            countexStock++;
                        }
                    }

                }
            }



            var greg = Controller_MstDoctor.GetMedicalLicenseExpiredSixMonthJSON(RequestID);

            // The helper returns a '~'-joined string whose second field holds the count. If that
            // field is missing or not an integer, the count stays 0.
            string[] data = greg.Split('~');
            int countmedl = 0;
            if (data.Length > 1)
            {
                _ = int.TryParse(data[1], out countmedl);
            }



            int countkfollow = 0;
            int countRefferal = 0;
            int countOrder = 0;
            int countKitApproval = 0;

            // Unlike the single station used for stock, every active station row of the user is
            // walked here.
            var brstation = (from c in drg.EMR_StationUsers
                             where c.Active == true
                             && c.UserID == RequestID
                             select c).ToList();
            foreach (var station in brstation)
            {
                //Kfollow Note
                var locationbr = (from c in drg.EMR_StationLocationViews
                                  where c.Active == true
                                  && c.LocationType == "Hospital"
                                  && c.StationID == station.StationID
                                  select c).ToList();
                foreach (var location in locationbr)
                {
                    // The age test compares calendar dates, so a letter approved 14 days ago at
                    // any hour qualifies. A follow-up flag of false or null both count as not yet
                    // followed up.
                    var lisfolow = (from c in drg.EMR_PatientLetterViews
                                    where (DateTime.Now.Date - c.ApprovedOn.Value.Date).Days >= 14
                                    && c.Active == true
                                    && c.LetterTypeID == "70a90acb-375b-4281-95ad-23b1ff05bd4a"
                                    && c.LocationID == location.LocationID
                                    && (c.IsReferalFollowup == false || c.IsReferalFollowup == null)
                                    select c).ToList();
                    countkfollow += lisfolow.Count();
                    //Kfollow Medical Report
                    var lisfolowMe = (from c in drg.EMR_PatientLetterViews
                                      where (DateTime.Now.Date - c.ApprovedOn.Value.Date).Days >= 14
                                      && c.Active == true
                                      && c.LetterTypeID == "f965f3ae-c95e-4540-8abb-a6f4cdb32d26"
                                      && c.LocationID == location.LocationID
                                      && (c.IsReferalFollowup == false || c.IsReferalFollowup == null)
                                      select c).ToList();
                    countRefferal += lisfolowMe.Count();
                }
                // This counts active orders starting today that are referred outside to a clinic
                // matching this station and have no invoice created on refer.
                countOrder = olleij.EMR_OrderItemViews.Where(c => c.Active == true && c.StartOn.Value.Date == DateTime.Now.Date && c.ReFerClinicID == station.StationID && c.isReferOutside == true && c.isCreateInvoiceOnRefer != true).Count();
            }

            var roleID = gll.SysUsers.Where(d => d.Active == true && d.UserID == RequestID).Select(d => d.RoleID).FirstOrDefault();

            // A user with no active system-user row has no role, so the approval count is 0.
            if (roleID != null)
            {
                countKitApproval = drg.EMR_ApprovalViews.Where(c => c.RoleID == roleID && c.Active == true && c.CorrentTask == true && c.ApprovedStatus == "New").Count();
            }
            else
            {
                countKitApproval = 0;
            }
            var countOutside = 0;
            var Location = Controller_EMR_Station.GetStationLocation(RequestID);
            // If the first returned location equals "SSBHO", the location test always passes, and
            // today's processing orders from every location are counted.
            var Ordering = olleij.EMR_OrderViews.Where(o => o.Active == true && (Location[0] == "SSBHO" || Location.Contains(o.LocationID)) && o.OrderStatus == "Processing" && o.StartOn.Value.Date == DateTime.Today).ToList();
            countOutside += Ordering.Count();
            // Positions are fixed: expiring stock, follow-up notes, follow-up medical reports,
            // refer-outside orders, approvals, licenses, and outside orders. An example output is
            // "2~0~1~0~3~0~5".
            string DataJson = countexStock.ToString() + "~" + countkfollow.ToString() + "~" + countRefferal.ToString() + "~" + countOrder.ToString() + "~" + countKitApproval.ToString() + "~" + countmedl.ToString() + "~" + countOutside.ToString();

            return DataJson;

        }
    }
}
