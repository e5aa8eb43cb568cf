/*
 * Provides two static order-item actions, each returning "Success~id" or "Error~message" and never
 * throwing to the caller. SaveRefService turns an order's outside-referral items into a new visit
 * and a service invoice: it finds the station's locations, copies the source visit, links it as a
 * follow-up, then adds each not-yet-invoiced referral item to the invoice and flags it.
 * SaveOrderItem inserts or updates one order item from string form fields. When a dosage applies,
 * it recalculates the quantity and totals, logs the changed columns of an updated record, and then
 * submits.
 */
using BRARETRO.Modules.EMR.LINQs;
using System;
using System.Globalization;
using System.Linq;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_OrderItem
    {
        /// <summary>
        /// Order items are read and flagged through dataCon, so the single SubmitChanges on dataCon
        /// persists every isCreateInvoiceOnRefer flag together. Locations and visits come from
        /// locDataCon, which is only read.
        /// </summary>
        public static string SaveRefService(string order_item_id, string stationID, string user_id)
        {
            try
            {
                var dataCon = new LINQ_BillingDataContext();
                var locDataCon = new LINQ_EMRDataContext();
                string warehouseID = "";
                string hospital = "";

                // Only the first active match is used when a station has several "Hospital"
                // locations. Its ID becomes the location of the new visit.
                var hospital_location = locDataCon.EMR_StationLocationViews.Where(c => c.Active == true && c.StationID == stationID && c.LocationType == "Hospital").FirstOrDefault();
                if (hospital_location == null)
                    throw new Exception("လက်ရှိ Clinic တွင် Ward တစ်ခုမှ မရှိပါ။");
                hospital = hospital_location.LocationID;

                // The warehouse ID is passed to SaveInvoice as the invoice's stock location.
                var wh_location = locDataCon.EMR_StationLocationViews.Where(c => c.Active == true && c.StationID == stationID && c.LocationType == "Warehouse").FirstOrDefault();
                if (wh_location == null)
                    throw new Exception("လက်ရှိ Clinic တွင် Warehouse တစ်ခုမှ မရှိပါ။");
                warehouseID = wh_location.LocationID;

                var order = dataCon.EMR_OrderItemViews.Where(c => c.Active == true && c.OrderItemID == order_item_id).FirstOrDefault();
                if (order == null) throw new Exception("Order ကို ရှာမတွေ့ပါ။");

                var visit = locDataCon.EMR_VisitViews.Where(c => c.VisitNo == order.VisitNo && c.Active == true).FirstOrDefault();
                if (visit == null) throw new Exception("Visit ကို ရှာမတွေ့ပါ။");

                // The new visit copies the source visit's patient, specialities, visit type,
                // service type and procedure type. It is dated now in the same "yyyy/MM/dd
                // hh:mm:ss tt" format used throughout this class.
                var svisit = Controller_EMRVisit.SaveVisit("", user_id, order.PatientID, DateTime.Now.ToString("yyyy/MM/dd hh:mm:ss tt"), "", "Refer form VisitNo", "Old", hospital, "", visit.SpecialityID, visit.Sec_SpecialityID, visit.Ter_SpecialityID, visit.VisitType, visit.ServiceType, visit.ProcedureType, user_id);

                // Index 1 takes the text after the first '~' of the returned string. For
                // "Success~V123" this gives V123, the new visit's ID.
                var visitID = svisit.ToString().Split('~')[1];

                // The new visit is linked to the original visit.
                Controller_EMRVisit.DoFollowUp(visitID, visit.VisitID, user_id);

                // Every amount argument passed here is "0" and the currency is "MMK". The line
                // amounts come from the invoice items added below.
                var sinvoice = Controller_EMRInvoice.SaveInvoice("", user_id, "", "Service", visitID, visit.PatientID, DateTime.Now.ToString("yyyy/MM/dd hh:mm:ss tt"), "New", "0", "0", "0", "0", "0", "0", "0", "0", "0", "", "MMK", warehouseID, user_id);

                var invoiceID = sinvoice.ToString().Split('~')[1];

                // An item qualifies only if it belongs to the same order, is marked for outside
                // referral, and points to the same referral clinic as the given item. Its
                // isCreateInvoiceOnRefer must also not be true, which also admits null. Items
                // already invoiced are therefore skipped on a repeat call.
                var items = dataCon.EMR_OrderItems.Where(c => c.Active == true && c.OrderID == order.OrderID && c.isReferOutside == true && c.isCreateInvoiceOnRefer != true && c.ReFerClinicID == order.ReFerClinicID).ToList();
                foreach(var item in items)
                {
                    // Each item's stored prices, discounts and added-by data are copied unchanged.
                    // AddedOn.Value throws if AddedOn is null, and the catch then turns that into
                    // an "Error~" result.
                    Controller_EMRInvoiceItem.SaveInvoiceItem("", user_id, invoiceID, item.ItemID, item.UnitID, item.Price.ToString(), item.Qty.ToString(), item.Cost.ToString(), item.Discount.ToString(), item.DiscountPercentage.ToString(), item.DiscountValue.ToString(), item.Remarks, item.TotalCost.ToString(), item.AddedBy, item.AddedOn.Value.ToString("yyyy/MM/dd hh:mm:ss tt"), item.AddedType, user_id);
                    // Setting this flag keeps the item out of the query above on later calls.
                    item.isCreateInvoiceOnRefer = true;
                }
                dataCon.SubmitChanges();

                return "Success~" + invoiceID;
            }
            catch(Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }
        /// <summary>
        /// An empty or null order_item_id creates a new record; any other value updates the
        /// matching record. Boolean fields arrive as strings. Convert.ToBoolean accepts "true" or
        /// "false" in any case and throws on other text, as does Convert.ToDecimal on an empty
        /// dosage_days, so such input ends up as an "Error~" result.
        /// </summary>
        public static string SaveOrderItem(string order_item_id, string user_id, string order_id, string item_id, string unit_id, string price, string qty, string cost, string discount, string dis_per, string dis_value, string remark, string totalcost, string addby, string addon, string addtype, string is_fromMR, string dosage_time, string dosage_amount, string dosage_instruction, string is_outer_medicine, string dosage_id, string dosage_days,string isReferOutSite,string ReferClinic,string RequestID)
        {
            try
            {
                var dataCon = new LINQ_BillingDataContext();
                var dataConM = new LINQ_MasterDataContext();

                EMR_OrderItem the_record = new EMR_OrderItem();
                EMR_OrderItem oldData = new EMR_OrderItem();
                // The new ID is written back to order_item_id so that the log call below receives
                // the real record ID.
                if (order_item_id == "" || order_item_id == null)
                {
                    the_record = new EMR_OrderItem()
                    {
                        CreatedBy = user_id,
                        CreatedOn = DateTime.Now,
                        Active = true,
                        OrderItemID = Guid.NewGuid().ToString(),
                        LastAction = Guid.NewGuid().ToString(),
                        AddedBy = user_id,
                        isCreateInvoiceOnRefer = false,
                        AddedOn = DateTime.Now
                    };
                    dataCon.EMR_OrderItems.InsertOnSubmit(the_record);
                    order_item_id = the_record.OrderItemID;

                }
                else
                {
                    the_record = dataCon.EMR_OrderItems.Where(c => c.OrderItemID == order_item_id).FirstOrDefault();
                    if (the_record == null)
                        throw new Exception("System cannot find the record");
                }

                var unitObj = dataConM.EMR_ItemUOMs.Where(c => c.Active == true && c.ItemUOMID == unit_id).FirstOrDefault();
                decimal spri = 0;
                // TryParse leaves 0 when the text cannot be parsed, so bad numeric input is stored
                // as zero rather than rejected.
                decimal.TryParse(price, out spri);

                decimal scos = 0;
                decimal.TryParse(cost, out scos);

                decimal sdisc = 0;
                decimal.TryParse(discount, out sdisc);
                decimal sdisvalue = 0;
                decimal.TryParse(dis_value, out sdisvalue);
                decimal stotal = 0;
                decimal.TryParse(totalcost, out stotal);

                int sqty = 0;
                int.TryParse(qty, out sqty);

                IFormatProvider culture = new System.Globalization.CultureInfo("en-US");

                the_record.ModifiedBy = user_id;
                the_record.ModifiedOn = DateTime.Now;
                the_record.LastAction = Guid.NewGuid().ToString();
                the_record.ItemID = item_id;
                the_record.OrderID = order_id;
                the_record.UnitID = unit_id;
                the_record.Price = spri;
                the_record.Cost = scos;
                the_record.Qty = sqty;
                // The discount value is taken as a percentage of cost. For example, a cost of 5000
                // with a discount of 10 gives 5000 × 0.10 = 500.
                the_record.DiscountValue = scos * (sdisc / 100);
                if (dis_per == "true") the_record.DiscountPercentage = true; else the_record.DiscountPercentage = false;
                if (is_fromMR == "true") the_record.IsFromMR = true; else the_record.IsFromMR = false;
                the_record.Discount = sdisc;
                the_record.Remarks = remark == "undefined" ? "" : remark;
                // The marker is appended only when it is not already present, so saving the same
                // item again does not repeat it.
                if (is_outer_medicine != "" && Convert.ToBoolean(is_outer_medicine) && !the_record.Remarks.Contains("(ပြင်ပဆေး)"))
                    the_record.Remarks = the_record.Remarks.Trim() + " (ပြင်ပဆေး)";
                the_record.TotalCost = stotal;
                the_record.AddedType = addtype;
                the_record.DosageTime = dosage_time;
                the_record.DosageAmount = dosage_amount;
                the_record.DosageInstruction = dosage_instruction;
                the_record.IsOuterMedicine = is_outer_medicine == "" ? false : Convert.ToBoolean(is_outer_medicine);
                the_record.DosageID = dosage_id;
                the_record.ReFerClinicID = ReferClinic;
                the_record.isReferOutside = isReferOutSite == "" ? false : Convert.ToBoolean(isReferOutSite);
                the_record.DosageDays = Convert.ToDecimal(dosage_days);
                // The quantity is recalculated only when a dosage is chosen, the item exists, and
                // the item's IsNotUsedDosage is false. Otherwise the parsed qty stays.
                if (dosage_id != "")
                {
                    var dataDosCon = new LINQ_EMRDataContext();
                    var dataConMI = new LINQ_MasterDataContext();
                    var itemObj = dataConMI.EMR_ItemVIews.Where(c => c.Active == true && c.ItemID == the_record.ItemID).FirstOrDefault();

                    if (itemObj != null && !Convert.ToBoolean(itemObj.IsNotUsedDosage))
                    {

                        var DosObj = dataDosCon.EMR_Dosages.Where(c => c.Active == true && c.DosageID == the_record.DosageID).FirstOrDefault();
                        if (DosObj != null)
                        {
                            // A dosage whose name contains both "prn" and "(if need)" keeps the
                            // quantity the user entered.
                            if (DosObj.DosageName.Contains("prn") && DosObj.DosageName.Contains("(if need)"))
                            {
                                the_record.Qty = sqty;
                            }
                            else
                            {
                                // For example, a dosage Count of 3 taken for 5 days gives a Qty of
                                // 15. At a Price of 200, Cost is 3000. With a Discount of 10,
                                // TotalCost is 3000 − 300 = 2700. These values replace the cost
                                // and total sent by the form.
                                the_record.Qty = Convert.ToInt32(DosObj.Count * the_record.DosageDays);
                                the_record.Cost = Convert.ToDecimal(the_record.Qty * the_record.Price);
                                the_record.TotalCost = Convert.ToDecimal(the_record.Cost - ((the_record.Cost * the_record.Discount) / 100));
                            }
                        }
                    }
                }
                DateTime dt = DateTime.Now;
                if (addon != "NaN/NaN/NaN 12:NaN:00 AM")
                {
                    DateTime.TryParseExact(addon, "yyyy/MM/dd hh:mm:ss tt", culture, DateTimeStyles.None, out dt);
                }

                // A newly inserted record appears in the change set's Inserts, not its Updates, so
                // only edits of existing records reach the log.
                EMR_OrderItem oi = dataCon.GetChangeSet().Updates
                               .OfType<EMR_OrderItem>().FirstOrDefault();
                if (oi != null)
                {
                    // GetModifiedMembers compares current and original values only while the
                    // change set is pending. This must therefore run before SubmitChanges, which
                    // clears it.
                    if (BRARETRO.Controllers.Controller_SystemLog.WirteUpdateLog(dataCon.EMR_OrderItems.GetModifiedMembers(oi).ToList(), order_item_id, user_id))
                    {

                    }
                }
                
                // Inserts and updates made earlier on dataCon are written here in one submit.
                dataCon.SubmitChanges();

                return "Success~" + the_record.OrderItemID;
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }

        }
    }
}
