/*
 * Result row pairing a nullable datee with a nullable Amount; no table is mapped.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    public partial class Monthly_Cash_Flow_detailResult
    {
        [Column] public DateTime? datee { get; set; }
        [Column] public decimal? Amount { get; set; }
    }
}
