using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.Mst_NRCState")]
    public partial class Mst_NRCState
    {
        [Column] public bool? active { get; set; }
        [Column] public string nrcStateCode { get; set; }
    }
}
