/*
 * Maps rows of table dbo.EMR_Patient_ID for LINQ to SQL, with one identifier per row keyed by
 * PatientIdentifierID. PatientID is not the key, so a patient can have several rows with different
 * IDNo and IDtype values.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_Patient_ID")]
    public partial class EMR_Patient_ID
    {
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string LastAction { get; set; }
        [Column] public string PatientID { get; set; }
        [Column] public string IDNo { get; set; }
        [Column] public string IDtype { get; set; }
        [Column] public DateTime? ActiveFrom { get; set; }
        /// <summary>
        /// Nullable, so a row may have no end date.
        /// </summary>
        [Column] public DateTime? ActiveTo { get; set; }
        [Column(IsPrimaryKey = true)] public string PatientIdentifierID { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
    }
}
