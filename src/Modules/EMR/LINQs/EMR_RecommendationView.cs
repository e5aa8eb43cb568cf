/*
 * Reads rows of dbo.EMR_RecommendationView. No member is marked as primary key, so LINQ to SQL
 * refuses to insert, update or delete through this table and does not identity-track the objects.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_RecommendationView")]
    public partial class EMR_RecommendationView
    {
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string ParentRecordID { get; set; }
        [Column] public string RecommendationID { get; set; }
        [Column] public string ParentType { get; set; }
        [Column] public string SecondaryItemID { get; set; }
        [Column] public string ItemName { get; set; }
        [Column] public string itemGroupType { get; set; }
        [Column] public string SecondaryType { get; set; }
        [Column] public string AllergyTypeName { get; set; }
        [Column] public string UomLabel { get; set; }
        [Column] public string Level { get; set; }
        [Column] public string RecommendationInfo { get; set; }
        /// <summary>
        /// CreatedByCode stands where EMR_Recommendation has CreatedBy. It is a different column
        /// name, so code that copies between the two classes must map it by hand.
        /// </summary>
        [Column] public string CreatedByCode { get; set; }
    }
}
