/*
 * Maps rows of dbo.EMR_Dosage, keyed by DosageID, for reading and writing through LINQ to SQL.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_Dosage")]
    public partial class EMR_Dosage
    {
        [Column] public bool? Active { get; set; }
        /// <summary>
        /// Count is a nullable decimal, so it can hold fractions and may come back null. C#
        /// arithmetic on a null Count gives null.
        /// </summary>
        [Column] public decimal? Count { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string DosageCode { get; set; }
        [Column(IsPrimaryKey = true)] public string DosageID { get; set; }
        [Column] public string DosageName { get; set; }
        [Column] public string LastAction { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public string Status { get; set; }
    }
}
