/*
 * Maps rows of dbo.EMR_Patient_IDView for LINQ to SQL, adding PatientName and PatientNo to the
 * identifier columns. Without a primary key member, its rows are read-only to LINQ to SQL.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_Patient_IDView")]
    public partial class EMR_Patient_IDView
    {
        [Column] public bool? Active { get; set; }
        [Column] public string PatientID { get; set; }
        [Column] public string PatientIdentifierID { get; set; }
        [Column] public string IDNo { get; set; }
        [Column] public string IDtype { get; set; }
        [Column] public DateTime? ActiveFrom { get; set; }
        [Column] public string PatientName { get; set; }
        [Column] public string PatientNo { get; set; }
        [Column] public DateTime? ActiveTo { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
    }
}
