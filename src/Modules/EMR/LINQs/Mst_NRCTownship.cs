/*
 * Maps dbo.Mst_NRCTownship. The nrcStateCode member also appears in Mst_NRCState, so a query can
 * join the two types on it. No key is marked, so a DataContext refuses writes through this type.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.Mst_NRCTownship")]
    public partial class Mst_NRCTownship
    {
        [Column] public string nrcStateCode { get; set; }
        [Column] public string nrcTownshipCode { get; set; }
        [Column] public string nrcTownshipCodeMM { get; set; }
        [Column] public string nrcTownshipName { get; set; }
        [Column] public string nrcTownshipNameMM { get; set; }
        [Column] public string townshipCode { get; set; }
        [Column] public string createdBy { get; set; }
        [Column] public bool? active { get; set; }
    }
}
