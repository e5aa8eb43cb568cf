/*
 * Maps leader records and their view for LINQ to SQL. ORD_Leader is keyed by LeaderID and is the
 * class to write through. ORD_LeaderView has the same descriptive columns but no audit fields or
 * key, so a DataContext treats it as read-only.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.Zalmefen.LINQs
{
    [Table(Name = "dbo.ORD_Leader")]
    public partial class ORD_Leader
    {
        [Column(IsPrimaryKey = true)] public string LeaderID { get; set; }
        [Column] public string LeaderName { get; set; }
        /// <summary>
        /// LeaderName and LeaderNameEnglish are separate columns, and each is set on its own.
        /// </summary>
        [Column] public string LeaderNameEnglish { get; set; }
        [Column] public string Description { get; set; }
        [Column] public string Note { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string LastAction { get; set; }
    }

    [Table(Name = "dbo.ORD_LeaderView")]
    public partial class ORD_LeaderView
    {
        [Column] public string LeaderID { get; set; }
        [Column] public string LeaderName { get; set; }
        [Column] public string LeaderNameEnglish { get; set; }
        [Column] public string Description { get; set; }
        [Column] public string Note { get; set; }
        [Column] public bool? Active { get; set; }
    }
}
