/*
 * Read-only mapping of dbo.EMR_AllergyView: each allergy note with its visit's VisitNo, its type's
 * AllergyTypeName and a CreatedByCode, none of which EMR_Allergy has. With no primary key member,
 * the context can only query it.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_AllergyView")]
    public partial class EMR_AllergyView
    {
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string VisitID { get; set; }
        [Column] public string VisitNo { get; set; }
        [Column] public string AllegriesID { get; set; }
        [Column] public DateTime? NoteOn { get; set; }
        [Column] public string AllergyTypeID { get; set; }
        [Column] public string AllergyTypeName { get; set; }
        [Column] public string Allergies { get; set; }
        [Column] public string CreatedByCode { get; set; }
    }
}
