/*
 * Maps rows of table dbo.EMR_OrderCapitationItem for LINQ to SQL, each property tied to the
 * same-named column. OrderCapitationItemID is the key. OrderID and CapitationItemID are plain
 * string columns with no association declared on them, so joins to other tables are written in the
 * query.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_OrderCapitationItem")]
    public partial class EMR_OrderCapitationItem
    {
        [Column(IsPrimaryKey = true)] public string OrderCapitationItemID { get; set; }
        [Column] public string OrderID { get; set; }
        [Column] public string CapitationItemID { get; set; }
        [Column] public int? Qty { get; set; }
        [Column] public string AddedBy { get; set; }
        [Column] public DateTime? AddedOn { get; set; }
        [Column] public string AddedType { get; set; }
        [Column] public string DosageID { get; set; }
        [Column] public string DosageTime { get; set; }
        [Column] public string DosageAmount { get; set; }
        [Column] public string DosageInstruction { get; set; }
        [Column] public decimal? DosageDays { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string ModifiedBy { get; set; }
        /// <summary>
        /// The property name is the column name, so it must keep this spelling to match the column.
        /// </summary>
        [Column] public DateTime? ModifedOn { get; set; }
        [Column] public string LastAction { get; set; }
    }
}
