/*
 * Row shape for a query result: a speciality code number with its nullable visit count.
 */
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    public partial class Daily_Patient_VisitDiseaseResult
    {
        [Column] public string SpecialityCodeNo { get; set; }
        [Column] public int? VisitCount { get; set; }
    }
}
