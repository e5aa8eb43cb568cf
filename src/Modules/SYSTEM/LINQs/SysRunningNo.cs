/*
 * Maps the SysRunningNo table and the SysRunningView view for LINQ to SQL, keyed on RunningNoID.
 * Each row holds a code, prefix, sequence word, current sequence and sequence length. The table
 * class adds the audit columns and is what gets updated. The view, whose name differs from the
 * table's, is unkeyed and read-only.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.SYSTEM.LINQS
{
    [Table(Name = "dbo.SysRunningNo")]
    public partial class SysRunningNo
    {
        [Column(IsPrimaryKey = true)] public string RunningNoID { get; set; }
        [Column] public string RunningNoCode { get; set; }
        [Column] public string RunningPrefix { get; set; }
        [Column] public string RunningSequenceWord { get; set; }
        [Column] public int? RunningSequence { get; set; }
        /// <summary>
        /// [Column] without a Name maps by member name, so this property keeps the column's
        /// spelling. Renaming it would point it at a column that does not exist.
        /// </summary>
        [Column] public int? RunningSequneceLength { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string LastAction { get; set; }
    }

    [Table(Name = "dbo.SysRunningView")]
    public partial class SysRunningView
    {
        [Column] public string RunningNoID { get; set; }
        [Column] public string RunningNoCode { get; set; }
        [Column] public string RunningPrefix { get; set; }
        [Column] public string RunningSequenceWord { get; set; }
        [Column] public int? RunningSequence { get; set; }
        [Column] public int? RunningSequneceLength { get; set; }
        [Column] public bool? Active { get; set; }
    }
}
