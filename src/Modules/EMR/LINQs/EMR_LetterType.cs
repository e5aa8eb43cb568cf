/*
 * Maps rows of dbo.EMR_LetterType for LINQ to SQL: a name, title and body for each letter type,
 * keyed by LetterTypeID, with audit columns.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_LetterType")]
    public partial class EMR_LetterType
    {
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string LastAction { get; set; }
        [Column] public string LetterTypeName { get; set; }
        [Column] public string LetterTitle { get; set; }
        [Column] public string LetterBody { get; set; }
        /// <summary>
        /// Although it is listed mid-class, this is still the only key. Set it before insert, since
        /// the database is not asked to generate it.
        /// </summary>
        [Column(IsPrimaryKey = true)] public string LetterTypeID { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
    }
}
