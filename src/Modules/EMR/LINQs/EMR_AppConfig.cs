/*
 * Maps dbo.EMR_AppConfig, keyed by AppConfigID: a configuration with a number, a type, a subtype
 * and a remark. EMR_APPStep and EMR_Approval rows point to it by this id.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_AppConfig")]
    public partial class EMR_AppConfig
    {
        /// <summary>
        /// The key that EMR_APPStep.AppConfigID and EMR_Approval.APPConfigID refer to.
        /// </summary>
        [Column(IsPrimaryKey = true)] public string AppConfigID { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string AppConfigNo { get; set; }
        [Column] public string AppConfigSubType { get; set; }
        [Column] public string AppConfigType { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string LastAction { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string Remark { get; set; }
    }
}
