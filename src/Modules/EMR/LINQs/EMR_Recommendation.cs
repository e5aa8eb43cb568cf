/*
 * Maps each row of dbo.EMR_Recommendation to one object through LINQ to SQL attributes. Each bare
 * [Column] binds to the column whose name matches the property, so renaming a property changes the
 * column it reads.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_Recommendation")]
    public partial class EMR_Recommendation
    {
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string LastAction { get; set; }
        [Column] public string ParentRecordID { get; set; }
        [Column] public string SecondaryItemID { get; set; }
        [Column] public string ParentType { get; set; }
        [Column] public string SecondaryType { get; set; }
        [Column] public string ItemUnitID { get; set; }
        [Column] public string Level { get; set; }
        [Column] public string RecommendationInfo { get; set; }
        /// <summary>
        /// RecommendationID is the only key. It is not marked database-generated, so callers set it
        /// before insert, and updates and deletes find the row by it.
        /// </summary>
        [Column(IsPrimaryKey = true)] public string RecommendationID { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
    }
}
