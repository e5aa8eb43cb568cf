/*
 * Binds the Mst_Stage table and the Mst_StageView view to classes for LINQ to SQL, matching each
 * property to the column of the same name. Stages are written through the keyed table class. The
 * view adds CountryName beside CountryID and has no primary key, so it is only read.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.Master.LINQS
{
    [Table(Name = "dbo.Mst_Stage")]
    public partial class Mst_Stage
    {
        [Column(IsPrimaryKey = true)] public string StageID { get; set; }
        [Column] public string StageCode { get; set; }
        [Column] public string StageName { get; set; }
        /// <summary>
        /// StageSeq is read as a nullable decimal, so a NULL sequence arrives as null.
        /// </summary>
        [Column] public decimal? StageSeq { get; set; }
        [Column] public string CountryID { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string LastAction { get; set; }
    }

    [Table(Name = "dbo.Mst_StageView")]
    public partial class Mst_StageView
    {
        [Column] public string StageID { get; set; }
        [Column] public string StageCode { get; set; }
        [Column] public string StageName { get; set; }
        [Column] public decimal? StageSeq { get; set; }
        [Column] public string CountryID { get; set; }
        [Column] public string CountryName { get; set; }
        [Column] public bool? Active { get; set; }
    }
}
