/*
 * Maps each row of dbo.INV_LocationMove to an updatable LINQ to SQL entity keyed by
 * LocationMoveID. It is the header whose lines are INV_LocationMoveItem rows with the same
 * LocationMoveID.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.INV_LocationMove")]
    public partial class INV_LocationMove
    {
        [Column(IsPrimaryKey = true)] public string LocationMoveID { get; set; }
        /// <summary>
        /// Two separate location keys, which INV_LocationMoveView shows by name as FromLocationName
        /// and ToLocationName.
        /// </summary>
        [Column] public string LocationIDFrom { get; set; }
        [Column] public string LocationIDTo { get; set; }
        [Column] public DateTime? MoveDate { get; set; }
        [Column] public string MoveNo { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public string Status { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string LastAction { get; set; }
    }
}
