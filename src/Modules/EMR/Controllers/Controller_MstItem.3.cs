/*
 * Searches and updates EMR item master records and returns status strings instead of throwing.
 * do_single_search matches search text against several columns of active rows in the item view.
 * UpdateFDANo sets the ShortCode and audit fields on one active item. ExcelImportFDAItemData
 * splits caret-separated rows of tilde-separated cells, finds each item by its space-stripped name
 * and strength, and passes it to UpdateFDANo.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Linq;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_MstItem
    {

        #region - Single Search -

        public static String do_single_search(String search_text, String RequestID)
        {
            // The read-permission check comes before any query, and a denial is returned as an
            // error string.
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                return " Error : " + "You don't have permission to view this record";

            LINQ_MasterDataContext dbc = new LINQ_MasterDataContext();
            List<String> vRecords = dbc.EMR_ItemVIews.Where(c => (c.ItemName.Contains(search_text) 
            || c.ItemGroupName.Contains(search_text) 
            || c.GenericName.Contains(search_text) 
            || c.ShowSeq.Contains(search_text)
            || c.ShortCode.Contains(search_text)
            || c.Remark.Contains(search_text)
            
            ) && c.Active == true).Select(c => c.ItemID).ToList();

            // The result is "1~" plus the ID only when exactly one row matches, so the caller can
            // open that record directly. With three matches it returns "0~Found 3 record(s).".
            if (vRecords.Count > 0 && vRecords.Count == 1)
            {
                return "1~" + vRecords[0].ToString();
            }
            else
            {
                return "0~" + ("Found " +
                                vRecords.Count.ToString("N0")
                                + " record(s)."
                                );
            }
        }
        #endregion

        public static string UpdateFDANo(string item_id, string shortcode, string RequestID)
        {
            LINQ_MasterDataContext dbc = new LINQ_MasterDataContext();
         

            try
            {
                var LoadDetail = new EMR_Item();
                // Only active items qualify, so an inactive ID returns the same "Error~" result as
                // a missing one.
                LoadDetail = dbc.EMR_Items.Where(c => c.ItemID == item_id && c.Active == true).FirstOrDefault();

                if (LoadDetail == null)
                {
                    return "Error~" + "We can't find";
                }

                LoadDetail.ShortCode = shortcode;            
                LoadDetail.ModifiedOn = DateTime.Now;
                LoadDetail.ModifiedBy = RequestID;
                // Each save stamps LastAction with a new GUID.
                LoadDetail.LastAction = Guid.NewGuid().ToString();
                // ContinueOnConflict makes LINQ to SQL attempt every pending update before it
                // raises any conflict exception, which the catch below returns as "Error~".
                dbc.SubmitChanges(ConflictMode.ContinueOnConflict);

            

                return "Success~";
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }

        public static string ExcelImportFDAItemData(string parExcelRowDatas, string companyid, string RequestID)
        {
            
            try
            {
                LINQ_MasterDataContext dbc = new LINQ_MasterDataContext();
                
                string vResult = "";

                string[] ar_Data = parExcelRowDatas.Split('^');
                foreach (var item in ar_Data)
                {
                    var one_row = item.Split('~');

                    // The row's cells are read by position: index 1 is the name, 3 the strength
                    // and 5 the short code. A row with fewer than six cells throws, and the catch
                    // returns that as an error.
                    int item_name = 1, strength = 3, shortcode = 5;
                    // For example, name "Para cet" and strength "500 mg" give "Paracet(500mg)",
                    // which is matched against ItemName with its spaces removed.
                    string item_full_name = one_row[item_name].Replace(" ", "") + "(" + one_row[strength].Replace(" ", "") + ")";
                    

                    if (one_row[shortcode] != "")
                    {
                        string item_id = (from iv in dbc.EMR_Items
                                                where iv.Active == true && iv.ItemName.Replace(" ", "") == item_full_name
                                                select iv.ItemID
                                               ).FirstOrDefault();

                        // UpdateFDANo saves through its own data context, so earlier rows stay
                        // saved if a later name has no match and the import stops.
                        if (item_id != "" && item_id != null)
                            UpdateFDANo(item_id, one_row[shortcode], RequestID);
                        else
                            return vResult = "Error : " + "Can't Find Brand - \"" + one_row[item_name] + "\"";


                    }


                  
                    dbc.SubmitChanges();
                }

                // An empty string means every row was processed.
                return vResult;
            }
            catch (Exception ex)
            {
               return "Error : " + ex.Message;
            }
        }

    }
}
