/*
 * Read-only mapping of dbo.EMR_AppConfigView: configuration fields plus CreatedByCode, with no
 * primary key member.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_AppConfigView")]
    public partial class EMR_AppConfigView
    {
        [Column] public string AppConfigID { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string AppConfigNo { get; set; }
        [Column] public string AppConfigSubType { get; set; }
        [Column] public string AppConfigType { get; set; }
        [Column] public string CreatedByCode { get; set; }
        /// <summary>
        /// Non-nullable DateTime, unlike the table's CreatedOn. Materializing a row whose value is
        /// NULL throws.
        /// </summary>
        [Column] public DateTime CreatedOn { get; set; }
        [Column] public string Remark { get; set; }
    }
}
