/*
 * Row shape for a query result: one visit type with its nullable visit count.
 */
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    public partial class Daily_Patient_VisitByStationResult
    {
        [Column] public string VisitType { get; set; }
        [Column] public int? VisitCount { get; set; }
    }
}
