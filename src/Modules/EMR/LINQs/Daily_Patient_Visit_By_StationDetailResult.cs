/*
 * Row shape for a query result: a nullable visit date paired with its nullable visit count.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    public partial class Daily_Patient_Visit_By_StationDetailResult
    {
        [Column] public DateTime? VisitOn { get; set; }
        [Column] public int? VisitCount { get; set; }
    }
}
