/*
 * Reads and writes recommendation records through a LINQ to SQL data context. Reads use the
 * EMR_RecommendationViews view and writes use the EMR_Recommendations table. Every query here
 * filters on Active == true, so a deleted record drops out of all reads. Each method opens its own
 * data context, so calls share no state and need no set order. Write methods report their outcome
 * as "Success~..." or "Error~message" strings instead of throwing, and the search method returns
 * "1~id" or "0~..." in the same tilde-separated form.
 */
#region

using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Globalization;
using System.Linq;
using System.Web.Script.Serialization;
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;

#endregion

namespace BRARETRO.Modules.EMR.Controllers
{
    public class Controller_EMR_Recommendation
    {
        /// <summary>
        /// Returns every active view row sorted by SecondaryItemID. ToList runs the query before
        /// the method returns, and an empty list comes back when nothing is active.
        /// </summary>
        public static List<EMR_RecommendationView> GetAllRecommendation(string RequestID)
        {
            var db = new LINQ_EMRDataContext();
            var results = (from c in db.EMR_RecommendationViews
                           where c.Active == true
                           orderby c.SecondaryItemID
                           select c).ToList();
            return results;
        }

        /// <summary>
        /// Returns the first active view row with this id, or null through FirstOrDefault when the
        /// id is unknown or the row is inactive.
        /// </summary>
        public static EMR_RecommendationView GetRecommendationDetail(string recom_id, string RequestID)
        {
            var db = new LINQ_EMRDataContext();
            return
                (from c in db.EMR_RecommendationViews where c.RecommendationID == recom_id && c.Active == true select c)
                    .FirstOrDefault();
        }

        /// <summary>
        /// Soft-deletes a record by clearing Active and stamping the modifier, so the row stays in
        /// the table but disappears from the active-only reads.
        /// </summary>
        public static string DeleteRecommendation(string recom_id, string user_id, string RequestID)
        {
            var db = new LINQ_EMRDataContext();
            EMR_Recommendation q_recom;
            string q_Results;
            try
            {
                q_recom = new EMR_Recommendation();
                // Only active rows are matched, so deleting the same id a second time takes the
                // "Error~" branch below.
                q_recom = (from c in db.EMR_Recommendations where c.RecommendationID == recom_id && c.Active == true select c).FirstOrDefault();
                if (q_recom == null)
                {
                    q_Results = "Error~We can't find";
                    return q_Results;
                }

                q_recom.Active = false;
                q_recom.ModifiedOn = DateTime.Now;
                q_recom.ModifiedBy = user_id;
                // LastAction receives a fresh GUID on every write in this class, so each change
                // leaves a different value.
                q_recom.LastAction = System.Guid.NewGuid().ToString();
                // With ContinueOnConflict, LINQ to SQL attempts every pending update before
                // reporting conflicts; a reported conflict is thrown and ends up in the catch as
                // an "Error~" string.
                db.SubmitChanges(ConflictMode.ContinueOnConflict);
                q_Results = "Success~";
            }
            catch (Exception ex)
            {
                q_Results = "Error~" + ex.Message;
            }

            return q_Results;
        }

        /// <summary>
        /// Inserts or updates a recommendation and returns "Success~" followed by its id, or
        /// "Error~" with the exception message.
        /// </summary>
        public static string SaveRecommendation(string recom_id, string user_id
                                                , string record_id
                                                , string parent_type
                                                , string item_id, string secondary_type, string unit_id
                                                , string level
                                                , string info, string RequestID)
        {
            LINQ_EMRDataContext db_emr;
            EMR_Recommendation q_recom;
            var icult = new CultureInfo("en-US");
            string q_Results;
            try
            {
                db_emr = new LINQ_EMRDataContext();
                q_recom = new EMR_Recommendation();
                // A null or empty id means insert; any other value must match an existing row.
                if (recom_id == "" || recom_id == null)
                {
                    // The new row gets its own GUID id, and recom_id is overwritten with it so the
                    // rest of the method and the returned string use the generated id.
                    q_recom = new EMR_Recommendation()
                              {
                                  CreatedBy = user_id
                                  ,
                                  CreatedOn = DateTime.Now
                                  ,
                                  Active = true
                                  , RecommendationID = System.Guid.NewGuid().ToString()
                                  , LastAction = System.Guid.NewGuid().ToString()
                              };
                    db_emr.EMR_Recommendations.InsertOnSubmit(q_recom);
                    recom_id = q_recom.RecommendationID;
                }
                else
                {
                    // This lookup does not check Active, so an update to a soft-deleted record
                    // succeeds but leaves it inactive.
                    q_recom =
                        (from c in db_emr.EMR_Recommendations where c.RecommendationID == recom_id select c)
                            .FirstOrDefault();
                    // Thrown inside the try, so the caller receives "Error~System cannot find the
                    // record".
                    if (q_recom == null) throw new Exception("System cannot find the record");
                }


                q_recom.ModifiedBy = user_id;
                q_recom.ModifiedOn = DateTime.Now;
                q_recom.LastAction = System.Guid.NewGuid().ToString();
                q_recom.ParentRecordID = record_id;
                
                q_recom.SecondaryItemID = item_id;
                q_recom.ParentType = parent_type;
                q_recom.SecondaryType = secondary_type;
                q_recom.ItemUnitID = unit_id;
                q_recom.Level = level;
                // The literal text "undefined" is stored as an empty string; any other value,
                // including null, is stored as given.
                q_recom.RecommendationInfo = info == "undefined" ? "" : info;
               

                // The change set's Updates list holds only already-tracked rows whose values
                // changed. A newly inserted row sits in Inserts, so inserts write no update log.
                // An existing row always appears, because ModifiedOn and LastAction were just
                // changed.
                var oUpdMedi =
                    db_emr.GetChangeSet().Updates.OfType<EMR_Recommendation>().FirstOrDefault();
                if (oUpdMedi != null)
                {
                    //1. System log
                    if (!Controller_SystemLog.WirteUpdateLog(
                        db_emr.EMR_Recommendations.GetModifiedMembers(oUpdMedi).ToList(), recom_id, user_id))
                    { }
                }
                // This plain SubmitChanges uses the default mode, which stops at the first
                // conflict; the insert or update and its effects become permanent only here.
                db_emr.SubmitChanges();


                q_Results = "Success~" + q_recom.RecommendationID;
            }
            catch (Exception ex)
            {
                q_Results = "Error~" + ex.Message;
            }
            return q_Results;
        }

        /// <summary>
        /// Passing "All" disables the parent filter; any other value returns only active rows whose
        /// ParentRecordID equals it. Results are newest first.
        /// </summary>
        public static string GetAllRecommendationDataJSONbyOrder(string allergy_id, string RequestID)
        {
            var db = new LINQ_EMRDataContext();
            var q_Allergies = (from c in db.EMR_RecommendationViews
                               where c.Active == true && (allergy_id == "All" || c.ParentRecordID == allergy_id)
                               orderby c.CreatedOn descending
                               select
                                   new EMR_RecommendationView()
                                   {
                                       // Only the listed columns are copied into each new object.
                                       // Its other properties keep their default values, and the
                                       // serializer still writes them.
                                       RecommendationID = c.RecommendationID,
                                       ParentType = c.ParentType,
                                       SecondaryItemID = c.SecondaryItemID,
                                       ItemName = c.ItemName,
                                       itemGroupType = c.itemGroupType,
                                       SecondaryType = c.SecondaryType,
                                       ParentRecordID = c.ParentRecordID,
                                       AllergyTypeName = c.AllergyTypeName,
                                       UomLabel = c.UomLabel,
                                       Level = c.Level,
                                       RecommendationInfo = c.RecommendationInfo,
                                       CreatedByCode = c.CreatedByCode
                                   }).ToList();
            // Returns a JSON array, "[]" when no row matches.
            string jsondata = new JavaScriptSerializer().Serialize(q_Allergies);
            return jsondata;
        }

        /// <summary>
        /// Returns, as JSON, the active rows that link this item to this parent record, newest
        /// first. An empty array "[]" means no such link exists.
        /// </summary>
        public static string CheckAllergy(string allergy_type_id, string item_id)
        {
            var db = new LINQ_EMRDataContext();
            var q_Allergies = (from c in db.EMR_RecommendationViews
                               where c.Active == true &&  c.SecondaryItemID == item_id 
                               && c.ParentRecordID == allergy_type_id 
                               orderby c.CreatedOn descending
                               select
                                   new EMR_RecommendationView()
                                   {
                                       RecommendationID = c.RecommendationID,
                                       ParentType = c.ParentType,
                                       SecondaryItemID = c.SecondaryItemID,
                                       ItemName = c.ItemName,
                                       itemGroupType = c.itemGroupType,
                                       SecondaryType = c.SecondaryType,
                                       ParentRecordID = c.ParentRecordID,
                                       AllergyTypeName = c.AllergyTypeName,
                                       UomLabel = c.UomLabel,
                                       Level = c.Level,
                                       RecommendationInfo = c.RecommendationInfo,
                                       CreatedByCode = c.CreatedByCode
                                   }).ToList();
            string jsondata = new JavaScriptSerializer().Serialize(q_Allergies);
            return jsondata;
        }


        /// <summary>
        /// Same output as the ordered method with "All", except ItemName and itemGroupType are not
        /// copied and so serialize as defaults.
        /// </summary>
        public static string GetAllRecommendationJSON(string RequestID)
        {
            var db = new LINQ_EMRDataContext();
            var q_Allergies = (from c in db.EMR_RecommendationViews
                               where c.Active == true
                               orderby c.CreatedOn descending
                               select
                                   new EMR_RecommendationView()
                                   {
                                       RecommendationID = c.RecommendationID,
                                       ParentType = c.ParentType,
                                       SecondaryItemID = c.SecondaryItemID,
                                       SecondaryType = c.SecondaryType,
                                       ParentRecordID = c.ParentRecordID,
                                       AllergyTypeName = c.AllergyTypeName,
                                       UomLabel = c.UomLabel,
                                       Level = c.Level,
                                       RecommendationInfo = c.RecommendationInfo,
                                       CreatedByCode = c.CreatedByCode
                                   }).ToList();
            string jsondata = new JavaScriptSerializer().Serialize(q_Allergies);


            return jsondata;
        }

        /// <summary>
        /// Searches active records whose ParentType or SecondaryType contains the text. In LINQ to
        /// SQL, Contains becomes a SQL LIKE match anywhere in the column.
        /// </summary>
        public static string do_single_search(string search_text, string RequestID)
        {
            var db = new LINQ_EMRDataContext();
            var q_Results =
                (from c in db.EMR_Recommendations where (c.ParentType.Contains(search_text) 
                || c.SecondaryType.Contains(search_text) ) && c.Active == true select c.RecommendationID
                )
                    .ToList();

            // Exactly one match returns "1~" followed by its id. Zero or several matches return
            // "0~" with a count instead, so the caller only gets an id when it is unambiguous.
            if (q_Results.Count == 1)
            {
                return "1~" + q_Results[0];
            }
            else
            {
                // The "N0" format adds group separators and no decimals under the current culture,
                // so 1234 matches become "0~Found 1,234 record(s)." in en-US.
                return string.Format("0~Found {0} record(s).", q_Results.Count.ToString("N0"));
            }
        }
    }
}
