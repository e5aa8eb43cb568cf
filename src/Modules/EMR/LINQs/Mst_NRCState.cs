/*
 * Maps dbo.Mst_NRCState, with property names that match its columns exactly. No primary key is
 * marked, so the type is query-only through LINQ to SQL.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.Mst_NRCState")]
    public partial class Mst_NRCState
    {
        [Column] public string nrcStateCodeMM { get; set; }
        [Column] public string nrcStateNameMM { get; set; }
        [Column] public string createdBy { get; set; }
        [Column] public bool? active { get; set; }
        [Column] public string nrcStateCode { get; set; }
    }
}
