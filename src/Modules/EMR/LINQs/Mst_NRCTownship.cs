using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.Mst_NRCTownship")]
    public partial class Mst_NRCTownship
    {
        [Column] public bool? active { get; set; }
    }
}
