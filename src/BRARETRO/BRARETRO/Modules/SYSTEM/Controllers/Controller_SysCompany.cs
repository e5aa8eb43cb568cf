/*
 * Saves and reads company records through a LINQ to SQL data context, and checks program access
 * for the "SYSTEM" code before each operation, using the action create, update or read.
 * Save_Company either inserts a new record or loads an existing one by ID, then copies the input
 * values onto it and submits them. It reports the outcome as a string prefixed "Success~" or
 * "Error~" instead of throwing. GetCompany returns the first company view row, and
 * GetAllcompanyJSON returns each company's ID and name as a JSON array ordered by code; both throw
 * "No Access." when the check fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRARETRO.Modules.SYSTEM.LINQS;
using BRARETRO.Controllers;
using Newtonsoft.Json.Linq;


namespace BRARETRO.Modules.SYSTEM.Controllers
{
    public class Controller_SysCompany
    {
        /// <summary>
        /// Program code passed to every access check in this class, so changing it moves all three
        /// operations to a different permission set.
        /// </summary>
        static string AccessProgramCode = "SYSTEM";

        /// <summary>
        /// An empty or null company_id means create; anything else means update. Every exception,
        /// including access denial and conversion errors, is caught and returned as "Error~" plus
        /// its message, so callers must split the result on the tilde.
        /// </summary>
        public static string Save_Company(
         string company_id, string user_id, string company_code
        , string company_name, string branch_info, string contact_info
        , string tax, string remark
        , string email_client, string email_port, string email_addr
        , string email_ccAddr, string email_pwd
        , string facebook, string website
        , string RequestID)
        {
            string str;
            try
            {
                LINQ_SYSTEMDataContext db = new LINQ_SYSTEMDataContext();
                SysCompany obj = new SysCompany();
                if (company_id == "" || company_id == null)
                {
                    if (!(Controller_User_Access.CheckProgramAccess(Controller_SysCompany.AccessProgramCode, RequestID, "create"))) throw new Exception("No Access.");

                    //----------<New Record>----------
                    obj = new SysCompany()
                    {
                        CreatedBy = user_id
                        , CreatedOn = DateTime.Now

                        , CompanyID = Guid.NewGuid().ToString()
                        , LastAction = Guid.NewGuid().ToString()
                    };
                    // The insert is only queued, so nothing reaches the database until
                    // SubmitChanges below, and a later conversion failure drops the new row.
                    db.SysCompanies.InsertOnSubmit(obj);
                    //---------</New Record>----------
                    
                    
                    //for result
                    company_id = obj.CompanyID;

                }
                else
                {
                    if (!(Controller_User_Access.CheckProgramAccess(Controller_SysCompany.AccessProgramCode, RequestID, "update"))) throw new Exception("No Access.");

                    //----------<Update>----------
                    obj = db.SysCompanies.Where(c => c.CompanyID == company_id).FirstOrDefault();
                    // FirstOrDefault yields null when no row has this ID, so the save reports a
                    // missing record instead of failing on a null reference.
                    if(obj == null) throw new Exception("System cannot find the record");
                    //---------</Update>----------
                }
                //----------<Common Input>----------
                obj.ModifiedBy = user_id;
                obj.ModifiedOn = DateTime.Now;

                // Every save stamps a fresh GUID here, so the value differs after each insert or
                // update.
                obj.LastAction = Guid.NewGuid().ToString();
                obj.CompanyName = (company_name);
                obj.CompanyCode = (company_code);
                obj.BrandInfo = (branch_info);
                obj.ContactInformation = (contact_info);
                //---------</Common Input>----------
                
                
                obj.CompanyName = (company_name);
                obj.CompanyCode = (company_code);
                obj.BrandInfo = (branch_info);
                obj.ContactInformation = (contact_info);
                // Empty, null or the literal text "undefined" falls back to 0, and "7.5" becomes
                // 7.5. Any other non-numeric text makes Convert.ToDecimal throw, which aborts the
                // save with an "Error~" result.
                if (tax != "" && tax != null && tax != "undefined")
				{
					obj.Tax = Convert.ToDecimal(tax);
				}
				else
				{
					obj.Tax = 0;
				}
				obj.Remark = (remark);
				obj.DefaultEmailClient = (email_client);
				// The port follows the same rule: "587" becomes 587 and "undefined" becomes 0.
				// Text such as "abc", or a number outside the Int32 range, throws and aborts the
				// save.
				if (email_port != "" && email_port != null && email_port != "undefined")
				{
					obj.DefaultEmailClientPort = Convert.ToInt32(email_port);
				}
				else
				{
					obj.DefaultEmailClientPort = 0;
				}
				obj.DefaultEmailAddress = (email_addr);
				obj.DefaultEmailCCAddress = (email_ccAddr);
				obj.DefaultEmailPassword = (email_pwd);
				obj.DefaultFacebook = (facebook);
				obj.DefaultWebsite = (website);

				obj.LogoPhotoId = "";

                
                // Sends the queued insert or the tracked changes in one call. Database errors
                // raised here are also returned as "Error~" results.
                db.SubmitChanges();
                str = "Success~" + obj.CompanyID;
            }
            catch (Exception ex)
            {
                str = "Error~" + ex.Message;
            }
            return str;
        }

        public static SysCompanyView GetCompany( string RequestID)
        {
            if (!(Controller_User_Access.CheckProgramAccess(Controller_SysCompany.AccessProgramCode, RequestID, "read"))) 
            {
                throw new Exception("No Access.");
            }
            LINQ_SYSTEMDataContext db = new LINQ_SYSTEMDataContext();

            // With no filter or ordering, the row returned depends on the view's natural order,
            // and the result is null when the view is empty.
            return db.SysCompanyViews.Select(c => c).FirstOrDefault();
        }

        public static string GetAllcompanyJSON(string RequestID)
        {

            if (!(Controller_User_Access.CheckProgramAccess(Controller_SysCompany.AccessProgramCode, RequestID, "read"))) throw new Exception("No Access.");
            
            //----------<Model>----------
			LINQ_SYSTEMDataContext db = new LINQ_SYSTEMDataContext();
			
			
			// Only ID and name are copied into new view objects, so their other properties keep
			// default values. Ordering by code fixes the order of the array.
			List<SysCompanyView> myData = db.SysCompanyViews.OrderBy(c => c.CompanyCode).Select(c=> new SysCompanyView{CompanyID = c.CompanyID, CompanyName = c.CompanyName}).ToList();

			//---------</Model>----------
			//----------<Result>----------
			dynamic myResult = new JArray();
            foreach(SysCompanyView myData_ in myData)
            {
                dynamic myResultItem = new JObject();

                myResultItem.CompanyID = myData_.CompanyID;
                myResultItem.CompanyName = myData_.CompanyName;
                myResult.Add(myResultItem);
            }
            // An empty table gives "[]"; otherwise each element has the form {"CompanyID": ...,
            // "CompanyName": ...}.
            return myResult.ToString();
            //---------</Result>----------
        }
    }
}
