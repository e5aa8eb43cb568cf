/*
 * Maps each row of table dbo.EMR_Monthly_Enroll to an object for LINQ to SQL. Each property reads
 * and writes the column of the same name, because no Column attribute sets a Name.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_Monthly_Enroll")]
    public partial class EMR_Monthly_Enroll
    {
        /// <summary>
        /// Primary key: a DataContext tracks, updates and deletes rows by this value, so it must be
        /// unique and set before insert.
        /// </summary>
        [Column(IsPrimaryKey = true)] public string Monthly_Enroll_ID { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string ClinicID { get; set; }
        [Column] public string ClinicName { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string EEName { get; set; }
        [Column] public string EESSN { get; set; }
        [Column] public string ERName { get; set; }
        [Column] public string ERSSN { get; set; }
        [Column] public DateTime? From_Date { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string Month_Name { get; set; }
        [Column] public DateTime? To_Date { get; set; }
    }
}
