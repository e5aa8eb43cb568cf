/*
 * Reads, saves, soft-deletes and searches purchase orders through LINQ to SQL data contexts,
 * returning JSON text or "~"-separated status strings to callers. The read, delete and search
 * methods check Controller_User_Access first, while SavePO checks update rights only in its edit
 * branch. Each method opens its own data context, so calls share nothing except the two static
 * fields. When SavePO stores a PO with status "Completed", it commits first and then calls
 * AddPOToStoreReceive to create an inventory store receipt and populate_finance_expense to mirror
 * the PO as an expense row. Both helpers reload the PO through new contexts and therefore see only
 * committed data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using BRARETRO.Modules.EMR.LINQs;
using BRARETRO.Controllers;
using System.Globalization;

namespace BRARETRO.Modules.EMR.Controllers
{
    public class Controller_Fin_PO
    {
        //Attribute
        private static string AccessProgramCode = "FINANCE";
        /// <summary>
        /// A fixed culture makes the "tt" AM/PM designator and the slash date pattern in SavePO
        /// parse the same way, whatever culture the server runs under.
        /// </summary>
        private static IFormatProvider enUS = new CultureInfo("en-US");



        /// <summary>
        /// Returns active POs as a JSON array. With search_period "true" it keeps POs dated within
        /// the inclusive from–to range, with "false" it keeps only POs dated on from_date, and any
        /// other value matches nothing. Without read permission it returns a plain "Error : ..."
        /// string instead of JSON.
        /// </summary>
        public static string GetAllPOJSON(string RequestID, string from_date, string to_date, string search_period)
        {
            //check permission
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) return "Error : You don't have permission to view this record.";

            LINQ_FinanceDataContext dc = new LINQ_FinanceDataContext();
            DateTime from_date_search = DateTime.Today;
            DateTime to_date_search = DateTime.Today;
            // TryParseExact sets the out value to DateTime.MinValue when the text does not match
            // "yyyy-MM-dd", so the DateTime.Today initial values never survive a failed parse.
            DateTime.TryParseExact(from_date, "yyyy-MM-dd", new CultureInfo("en-US"), DateTimeStyles.None, out from_date_search);
            DateTime.TryParseExact(to_date, "yyyy-MM-dd", new CultureInfo("en-US"), DateTimeStyles.None, out to_date_search);
            // LINQ to SQL translates this predicate to SQL. Because && binds tighter than ||, each
            // branch pairs its period flag with its own date test before the Active test applies
            // to both.
            List<Fin_POView> Pos = dc.Fin_POViews.Where(c => (
                search_period == "true" && c.PODate.Date >= from_date_search.Date && c.PODate.Date <= to_date_search.Date ||
                search_period == "false" && c.PODate.Date == from_date_search.Date
            ) && c.Active == true).ToList();


            dynamic ja = new JArray();
            foreach(Fin_POView Po in Pos)
            {
                // Assigning to a dynamic JObject adds a JProperty named after the member, so the
                // JSON keys are exactly these member names.
                dynamic a = new JObject();
        
                a.POID = Po.POID;
                a.PONo = Po.PONo;
                a.PODate = Po.PODate;
                a.InternalPONo = Po.InternalPONo;
                a.CreditDueDate = Po.CreditDueDate;
                a.SupplierID = Po.SupplierID;
                a.SupplierName = Po.SupplierName;
                a.SupplierCode = Po.SupplierCode;
                a.SalePersonID = Po.SalePersonID;
                a.Status = Po.Status;
                a.TotalItemCost = Po.TotalItemCost;
                a.Other1Title = Po.Other1Title;
                a.Other1Amount = Po.Other1Amount;
                a.Other2Title = Po.Other2Title;
                a.Other2Amount = Po.Other2Amount;
                a.Currency = Po.Currency;
                a.TotalCost = Po.TotalCost;
                a.VoucherPayAmount = Po.VoucherPayAmount;
                a.CreditPaidAmount = Po.CreditPaidAmount;
                a.Balance = Po.Balance;
                a.PaymentStatus = Po.PaymentStatus;
                a.Remark = Po.Remark;
                a.CreatedOn = Po.CreatedOn;
                a.ModifiedOn = Po.ModifiedOn;
                a.CreatedByCode = Po.CreatedByCode;
                a.ModifiedByCode = Po.ModifiedByCode;
                a.CommercialTaxPercent = Po.CommercialTaxPercent;
                a.CommercialTax = Po.CommercialTax;
                // TotalPOQty, Received and Remain are emitted only here; GetAllPODataJSON leaves
                // them out.
                a.TotalPOQty = Po.TotalPOQty;
                a.Received = Po.Received;
                a.Remain = Po.Remain;
                a.UserName = Po.UserName;



                ja.Add(a);




            }
          

            // JArray.ToString produces indented JSON text, and an empty result gives "[]".
            return ja.ToString();
           
        }

        /// <summary>
        /// Builds the same projection as GetAllPOJSON, but over every active PO with no date filter
        /// and without the quantity fields.
        /// </summary>
        public static string GetAllPODataJSON(string RequestID)
        {
            //check permission
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) return "Error : You don't have permission to view this record.";

            LINQ_FinanceDataContext dc = new LINQ_FinanceDataContext();
        
            List<Fin_POView> Pos = dc.Fin_POViews.Where(c => c.Active == true).ToList();


            dynamic ja = new JArray();
            foreach (Fin_POView Po in Pos)
            {
                dynamic a = new JObject();
                a.POID = Po.POID;
                a.PONo = Po.PONo;
                a.PODate = Po.PODate;
                a.InternalPONo = Po.InternalPONo;
                a.CreditDueDate = Po.CreditDueDate;
                a.SupplierID = Po.SupplierID;
                a.SupplierName = Po.SupplierName;
                a.SupplierCode = Po.SupplierCode;
                a.SalePersonID = Po.SalePersonID;
                a.Status = Po.Status;
                a.TotalItemCost = Po.TotalItemCost;
                a.Other1Title = Po.Other1Title;
                a.Other1Amount = Po.Other1Amount;
                a.Other2Title = Po.Other2Title;
                a.Other2Amount = Po.Other2Amount;
                a.Currency = Po.Currency;
                a.TotalCost = Po.TotalCost;
                a.VoucherPayAmount = Po.VoucherPayAmount;
                a.CreditPaidAmount = Po.CreditPaidAmount;
                a.Balance = Po.Balance;
                a.PaymentStatus = Po.PaymentStatus;
                a.Remark = Po.Remark;
                a.CreatedOn = Po.CreatedOn;
                a.ModifiedOn = Po.ModifiedOn;
                a.CreatedByCode = Po.CreatedByCode;
                a.ModifiedByCode = Po.ModifiedByCode;
                a.CommercialTaxPercent = Po.CommercialTaxPercent;
                a.CommercialTax = Po.CommercialTax;
                a.UserName = Po.UserName;







                ja.Add(a);  
            }


            return ja.ToString();

        }

        /// <summary>
        /// Returns the active PO view row with this ID. It returns null both when no row matches
        /// and when read permission is missing, so callers cannot tell the two cases apart.
        /// </summary>
        public static Fin_POView GetPO(string po_id, string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) return null;
            LINQ_FinanceDataContext dc = new LINQ_FinanceDataContext();
            return dc.Fin_POViews.Where(c => c.POID == po_id && c.Active == true).FirstOrDefault();
        }





        /// <summary>
        /// Performs a soft delete: the row stays in Fin_PO with Active set to false, which hides it
        /// from the queries in this file that filter on Active. Returns "Success~", "Error~...",
        /// or, without delete rights, a "Permission : ..." string.
        /// </summary>
        public static string DeletePO(string po_id, string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "delete")) return "Permission : You don't have permission to delete this record";

            LINQ_FinanceDataContext dc = new LINQ_FinanceDataContext();
            try
            {
                Fin_PO x = new Fin_PO();
                // Rows that are already inactive are not matched, so deleting twice gives
                // "Error~We can't find".
                x = dc.Fin_POs.Where(c => c.POID == po_id && c.Active == true).FirstOrDefault();
                if (x == null) return "Error~We can't find";
                x.Active = false;
                x.ModifiedOn = DateTime.Now;
                x.ModifiedBy = RequestID;
                x.LastAction = Guid.NewGuid().ToString();
                // ContinueOnConflict makes LINQ to SQL attempt all updates before throwing
                // ChangeConflictException, which the catch turns into "Error~" plus its message.
                dc.SubmitChanges(ConflictMode.ContinueOnConflict);
                return "Success~";
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }
        


        /// <summary>
        /// Inserts a new PO when po_id is null or empty; otherwise it updates the existing row. It
        /// then copies every field from the string arguments. Returns "Success~POID~PONo" on
        /// success, and failures inside the try come back as "Error~message".
        /// </summary>
        public static string SavePO(string po_id, string po_date, string CreditDueDate, string supplier_id, string InternalPONo, string Status, string TotalItemCost, string Other1Title, string Other1Amount, string Other2Title, string Other2Amount, string Currency, string TotalCost, string CommercialTaxPercent, string CommercialTax, string VoucherPayAmount, string CreditPaidAmount, string Balance, string PaymentStatus, string remark, string approve_by, string RequestID)
        {
            try
            {
                LINQ_FinanceDataContext dc = new LINQ_FinanceDataContext();
              
                Fin_PO x = new Fin_PO();
                if (po_id == "" || po_id == null)
                {
                    // A new PO gets a fresh GUID as its POID and takes its PONo from the "FIN_PO"
                    // running-number sequence.
                    x = new Fin_PO
                    {
                        CreatedBy = RequestID,
                        CreatedOn = DateTime.Now,
                        Active = true,
                        POID = Guid.NewGuid().ToString(),
                        LastAction = Guid.NewGuid().ToString(),
                        PONo = Controller_RunningNo.GetNewRunningCode("FIN_PO", RequestID)

                    };
                    dc.Fin_POs.InsertOnSubmit(x);
                    // po_id is replaced with the generated key so that the log, store receipt and
                    // expense steps below use the new record.
                    po_id = x.POID;
                }
                else
                {
                    //check permission
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update")) return " Error : You don't have permission to update this record";
                    // Unlike DeletePO, this lookup does not filter on Active, so an inactive PO
                    // can still be edited here.
                    x = dc.Fin_POs.Where(c => c.POID == po_id).FirstOrDefault();
                    if (x == null) throw new Exception("System cannot find the record");
                }
                x.ModifiedBy = RequestID;
                x.ModifiedOn = DateTime.Now;
                x.LastAction = Guid.NewGuid().ToString();

                DateTime po_date_search = DateTime.Today;
                DateTime CreditDueDate_search = DateTime.Today;
                // Expects text like "yyyy/MM/dd hh:mm:ss tt", with a 12-hour clock and AM or PM.
                // AddPOToStoreReceive uses the same pattern when it passes the date on.
                DateTime.TryParseExact(po_date, "yyyy/MM/dd hh:mm:ss tt", enUS, DateTimeStyles.None, out po_date_search);
                DateTime.TryParseExact(CreditDueDate, "yyyy/MM/dd hh:mm:ss tt", enUS, DateTimeStyles.None, out CreditDueDate_search);
                // A failed parse yields DateTime.MinValue (year 1), which this check replaces with
                // the current time. CreditDueDate has no such replacement and keeps
                // DateTime.MinValue.
                if (po_date_search.Year < 2000) po_date_search = DateTime.Now;
                x.PODate = po_date_search;
                x.CreditDueDate = CreditDueDate_search;
                x.InternalPONo = InternalPONo;
                x.SupplierID = supplier_id;
                x.ApprovedBy = approve_by;
                x.SalePersonID = "";
                x.Status = Status;
                // Empty or null amounts become 0. Any other text goes through Convert.ToDecimal
                // with the current culture, and non-numeric text throws FormatException, which
                // returns as "Error~...". For example, "1500.50" gives 1500.50m under a culture
                // whose decimal separator is a period.
                x.TotalItemCost = String.IsNullOrEmpty(TotalItemCost) ? 0 : Convert.ToDecimal(TotalItemCost);
                x.CommercialTaxPercent = String.IsNullOrEmpty(CommercialTaxPercent) ? 0 : Convert.ToDecimal(CommercialTaxPercent);
                x.CommercialTax = String.IsNullOrEmpty(CommercialTax) ? 0 : Convert.ToDecimal(CommercialTax);
                x.Other1Title = Other1Title;
                x.Other1Amount = String.IsNullOrEmpty(Other1Amount) ? 0 : Convert.ToDecimal(Other1Amount);
                x.Other2Title = Other2Title;
                x.Other2Amount = String.IsNullOrEmpty(Other2Amount) ? 0 : Convert.ToDecimal(Other2Amount);
                x.Currency = Currency;
                x.TotalCost= String.IsNullOrEmpty(TotalCost) ? 0 : Convert.ToDecimal(TotalCost);
                x.VoucherPayAmount = String.IsNullOrEmpty(VoucherPayAmount) ? 0 : Convert.ToDecimal(VoucherPayAmount);
                x.CreditPaidAmount = String.IsNullOrEmpty(CreditPaidAmount) ? 0 : Convert.ToDecimal(CreditPaidAmount);
                x.Balance = String.IsNullOrEmpty(Balance) ? 0 : Convert.ToDecimal(Balance);
                x.PaymentStatus = PaymentStatus;
                x.Remark = remark;

                // The change set lists only pending updates to existing rows, so for a new PO this
                // is null and no log is written. GetModifiedMembers must run before SubmitChanges,
                // which clears the tracked changes.
                Fin_PO updated_keeper = dc.GetChangeSet().Updates.OfType<Fin_PO>().FirstOrDefault();
                if (updated_keeper != null)
                {
                    if (!Controller_SystemLog.WirteUpdateLog(dc.Fin_POs.GetModifiedMembers(updated_keeper).ToList(), po_id, RequestID))
                    {


                    }
                }
                // This commit must come before the Completed branch because the two helpers read
                // the PO through their own contexts. If a later step fails, the PO saved here
                // stays committed while the method returns "Error~...".
                dc.SubmitChanges();




                if(Status == "Completed")
                {

                 
                    //add store Receive
                    string res_add_sr = AddPOToStoreReceive(po_id);
                    // The helper returns "Success~" or "Error~message". For "Error~Not found",
                    // index 1 after splitting is "Not found", which becomes the thrown exception's
                    // message.
                    if (res_add_sr.Split('~')[0] != "Success") throw new Exception(res_add_sr.Split('~')[1]);

                    x.Status = Status;
                    dc.SubmitChanges();
                
                    //Populate expense
                    populate_finance_expense(po_id);

                }




                return "Success~" + x.POID + "~" + x.PONo;
            }
            catch (Exception ex)
            {

                return "Error~" + ex.Message;
            }

        }



        /// <summary>
        /// Creates an inventory store receipt for an active PO, unless a receipt already has the PO
        /// number as its SRRefNo. This prevents repeated completion saves from adding a second
        /// receipt. Returns "Success~" or "Error~message".
        /// </summary>
        public static string AddPOToStoreReceive(string po_id)
        {
            LINQ_INVDataContext inv_dc = new LINQ_INVDataContext();
            LINQ_FinanceDataContext fi_dc = new LINQ_FinanceDataContext();
            LINQ_MasterDataContext mas_dc = new LINQ_MasterDataContext();
            string store_receive_id = "";
            try
            {
                Fin_PO purchase_order = new Fin_PO();
                purchase_order = fi_dc.Fin_POs.Where(c => c.Active == true && c.POID == po_id).FirstOrDefault();


                // purchase_order.PONo is read locally while the query is built. When no active PO
                // matches, a NullReferenceException is raised here, and the method returns its
                // message after "Error~".
                INV_StoreReceipt store_receive = inv_dc.INV_StoreReceipts.Where(c => c.SRRefNo == purchase_order.PONo).FirstOrDefault();
                Fin_Expense expense = fi_dc.Fin_Expenses.Where(c => c.RefID == purchase_order.POID).FirstOrDefault();
       

                if (store_receive == null)
                {
                    // The PO date is formatted with the same pattern SavePO parses. The receipt is
                    // recorded as created by the PO creator and modified by the PO's last
                    // modifier.
                    string res_store_receive = Controller_INVStoreReceipt.SaveReceipt("", purchase_order.CreatedBy, "", purchase_order.PODate.ToString("yyyy/MM/dd hh:mm:ss tt"), "New", "PurchaseOrder", purchase_order.POID, purchase_order.PONo, "Purchase Order", purchase_order.SupplierID , "", "", "", purchase_order.ModifiedBy);
                    
                } 


                return "Success~";



            }
            catch (Exception ex)
            {

                if (store_receive_id != "")
                {
                    INV_StoreReceipt del_sr = inv_dc.INV_StoreReceipts.Where(c => c.ReceiptID == store_receive_id).FirstOrDefault();
                    if (del_sr != null) inv_dc.INV_StoreReceipts.DeleteOnSubmit(del_sr);
                    inv_dc.SubmitChanges();
                }


                return "Error~" + ex.Message;
            }
        }
    








        /// <summary>
        /// Keeps one Fin_Expense row per PO, found by RefID equal to POID. If the PO is inactive
        /// and an expense exists, the expense is deleted. In every other case the expense is
        /// created if absent and then overwritten from the PO, with Amount taken from
        /// VoucherPayAmount.
        /// </summary>
        public static string populate_finance_expense(string po_id)
        {

            LINQ_FinanceDataContext dc = new LINQ_FinanceDataContext();
            Fin_PO vouncher = dc.Fin_POs.Where(c => c.POID == po_id).FirstOrDefault();
            Fin_Expense expense = dc.Fin_Expenses.Where(c => c.RefID == vouncher.POID).FirstOrDefault();
            if (vouncher.Active == false && expense != null)
            {
                //Case : Delete

                dc.Fin_Expenses.DeleteOnSubmit(expense);
            }
            else
            {
                //Case : Add New/Save
                if (expense == null)
                {
                    expense = new Fin_Expense
                    {
                        CreatedBy = vouncher.CreatedBy,
                        CreatedOn = DateTime.Now,
                        Active = true,
                        ExpenseID = Guid.NewGuid().ToString(),
                        ExpenseNo = Controller_RunningNo.GetNewRunningCode("ExpenseNo", vouncher.CreatedBy),
                        LastAction = Guid.NewGuid().ToString(),
                    };
                    dc.Fin_Expenses.InsertOnSubmit(expense);



                }
                // These assignments run for both new and existing expenses, so a resave refreshes
                // the expense from the current PO values.
                expense.ModifiedBy = vouncher.ModifiedBy;
                expense.ModifiedOn = DateTime.Now;
                expense.LastAction = Guid.NewGuid().ToString();

                expense.ExpenseCode = "Purchase";
                expense.ExpenseOn = vouncher.PODate;
                expense.Description = "";
                expense.ExpenseSessionID = "45yeace0-3a59-4c6d-aafa-cb97c6c31306";
                expense.OperatorID = "";
                expense.CustomerID = "";
                expense.SupplierID = vouncher.SupplierID;
                expense.ExpenseStatus = "New";
                expense.AdminNote = "";
                expense.Seq = 0;
                expense.RefID = vouncher.POID;
                expense.Hashkeys = "";
                expense.Amount = vouncher.VoucherPayAmount;


            }

            // A single commit covers whichever delete, insert or update was chosen above.
            dc.SubmitChanges();

            return "Success~";
        }


        /// <summary>
        /// Searches active POs whose number contains the text. Exactly one match returns "1~" plus
        /// its POID. Otherwise it returns "0~Found n record(s).", where n uses "N0" grouping in the
        /// current culture: 0 gives "0~Found 0 record(s).", and 1200 gives "0~Found 1,200
        /// record(s)." under en-US.
        /// </summary>
        public static string do_single_search(string search_text, string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) return " Error : You don't have permission to view this record";

            LINQ_FinanceDataContext dc = new LINQ_FinanceDataContext();
            // Contains becomes a SQL LIKE substring match, so an empty search_text matches every
            // active PO.
            List<string> list = dc.Fin_POViews.Where(c => c.PONo.Contains(search_text) && c.Active == true).Select(c => c.POID ).ToList();
            if (list.Count == 1)
            {

              return "1~" + list[0];
            }
            else
            {
                return string.Format("0~Found {0} record(s).", list.Count.ToString("N0"));
            }


        }


    }
}
