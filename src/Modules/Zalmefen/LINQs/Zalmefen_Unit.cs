/*
 * Maps the unit table and its view for LINQ to SQL. A unit has a name and a _Uni name, and the
 * view drops every audit field except CreatedOn.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.Zalmefen.LINQs
{
    [Table(Name = "dbo.Zalmefen_Unit")]
    public partial class Zalmefen_Unit
    {
        /// <summary>
        /// UnitID is the key LINQ to SQL uses to find the row to update or delete. The view class
        /// has none.
        /// </summary>
        [Column(IsPrimaryKey = true)] public string UnitID { get; set; }
        [Column] public string UnitName { get; set; }
        [Column] public string UnitName_Uni { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string LastAction { get; set; }
    }

    [Table(Name = "dbo.Zalmefen_UnitView")]
    public partial class Zalmefen_UnitView
    {
        [Column] public string UnitID { get; set; }
        [Column] public string UnitName { get; set; }
        [Column] public string UnitName_Uni { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
    }
}
