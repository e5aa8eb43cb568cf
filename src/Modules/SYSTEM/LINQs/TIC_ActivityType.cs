/*
 * Maps the activity-type table and its view to classes for LINQ to SQL. Only the table class marks
 * a primary key, ActivityTypeID, so rows can be tracked, updated and deleted only through
 * TIC_ActivityType.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.SYSTEM.LINQS
{
    [Table(Name = "dbo.TIC_ActivityType")]
    public partial class TIC_ActivityType
    {
        [Column(IsPrimaryKey = true)] public string ActivityTypeID { get; set; }
        [Column] public string ActivityTypeLabel { get; set; }
        [Column] public string ActivityTypeCode { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string LastAction { get; set; }
    }

    [Table(Name = "dbo.TIC_ActivityTypeView")]
    public partial class TIC_ActivityTypeView
    {
        /// <summary>
        /// No member is a key here, so LINQ to SQL refuses insert, update and delete on this type
        /// and uses it for reads only.
        /// </summary>
        [Column] public string ActivityTypeID { get; set; }
        [Column] public string ActivityTypeLabel { get; set; }
        [Column] public string ActivityTypeCode { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public bool? Active { get; set; }
    }
}
