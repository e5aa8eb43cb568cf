/*
 * Maps dbo.Mst_Country to an editable LINQ to SQL entity keyed by CountryID, with code, name,
 * description, an active flag and audit columns.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.Mst_Country")]
    public partial class Mst_Country
    {
        [Column] public bool? Active { get; set; }
        [Column] public string CountryCode { get; set; }
        /// <summary>
        /// This string key is not marked as database-generated, so it must be assigned before the
        /// entity is inserted.
        /// </summary>
        [Column(IsPrimaryKey = true)] public string CountryID { get; set; }
        [Column] public string CountryName { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string Description { get; set; }
        [Column] public string LastAction { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
    }
}
