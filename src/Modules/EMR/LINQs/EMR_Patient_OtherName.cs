/*
 * Maps rows of table dbo.EMR_Patient_OtherName for LINQ to SQL, keyed by PatientOtherNameID.
 * PatientID is not a key, so one patient can hold several alternate names, each tagged with its
 * AliasType.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_Patient_OtherName")]
    public partial class EMR_Patient_OtherName
    {
        /// <summary>
        /// Must be set before insert, since the mapping marks no database-generated value.
        /// </summary>
        [Column(IsPrimaryKey = true)] public string PatientOtherNameID { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string LastAction { get; set; }
        [Column] public string PatientID { get; set; }
        [Column] public string AliasType { get; set; }
        [Column] public string FirstName { get; set; }
        [Column] public string MiddleName { get; set; }
        [Column] public string LastName { get; set; }
        [Column] public string Title { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
    }
}
