/*
 * Maps dbo.Mst_Operator for LINQ to SQL, keyed on OperatorID, which the DataContext uses to track
 * loaded rows and to target updates and deletes. Every other column is optional in the type:
 * strings may be null and value columns are nullable.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.Mst_Operator")]
    public partial class Mst_Operator
    {
        [Column] public bool? Active { get; set; }
        [Column] public string Address { get; set; }
        [Column] public string ContactInfo { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string Email { get; set; }
        [Column] public string EmergencyContact { get; set; }
        /// <summary>
        /// Gender is a nullable bool, so it holds three states: true, false, or null for a NULL
        /// column.
        /// </summary>
        [Column] public bool? Gender { get; set; }
        [Column] public string LastAction { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string OperatorCode { get; set; }
        [Column(IsPrimaryKey = true)] public string OperatorID { get; set; }
        [Column] public string OperatorName { get; set; }
        [Column] public string OperatorType { get; set; }
        [Column] public string Qualification { get; set; }
        [Column] public string Speciality { get; set; }
        [Column] public string Status { get; set; }
        [Column] public string Title { get; set; }
    }
}
