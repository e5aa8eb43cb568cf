/*
 * Reads dbo.EMR_LetterTypeView rows with the letter fields and a creator code. With no key, the
 * rows are read-only.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_LetterTypeView")]
    public partial class EMR_LetterTypeView
    {
        /// <summary>
        /// This property is non-nullable, so a NULL here makes reading the row throw.
        /// </summary>
        [Column] public DateTime CreatedOn { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string LetterTypeID { get; set; }
        [Column] public string LetterTitle { get; set; }
        [Column] public string LetterBody { get; set; }
        [Column] public string LetterTypeName { get; set; }
        [Column] public string CreatedByCode { get; set; }
    }
}
