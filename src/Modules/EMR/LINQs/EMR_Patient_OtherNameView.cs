/*
 * Maps rows of dbo.EMR_Patient_OtherNameView for LINQ to SQL, pairing each alternate name with the
 * patient's PatientName and PatientNo. It has no primary key member, so it is read-only to LINQ to
 * SQL and keeps no identity cache.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_Patient_OtherNameView")]
    public partial class EMR_Patient_OtherNameView
    {
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string PatientID { get; set; }
        [Column] public string PatientOtherNameID { get; set; }
        [Column] public string AliasType { get; set; }
        [Column] public string FirstName { get; set; }
        [Column] public string LastName { get; set; }
        [Column] public string PatientName { get; set; }
        [Column] public string PatientNo { get; set; }
        [Column] public string MiddleName { get; set; }
        [Column] public string Title { get; set; }
    }
}
