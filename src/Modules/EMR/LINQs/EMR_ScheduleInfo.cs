/*
 * Maps dbo.EMR_ScheduleInfo. Each row carries a ScheduleID string named like the key of
 * EMR_Schedule, a Day, a StartTime to EndTime span and a Count.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_ScheduleInfo")]
    public partial class EMR_ScheduleInfo
    {
        [Column(IsPrimaryKey = true)] public string ScheduleInfoID { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public int? Count { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string Day { get; set; }
        /// <summary>
        /// StartTime and EndTime are full nullable DateTime values, and nothing here keeps
        /// StartTime before EndTime.
        /// </summary>
        [Column] public DateTime? EndTime { get; set; }
        [Column] public string LastAction { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string ScheduleID { get; set; }
        [Column] public string ScheduleInfoNo { get; set; }
        [Column] public DateTime? StartTime { get; set; }
    }
}
