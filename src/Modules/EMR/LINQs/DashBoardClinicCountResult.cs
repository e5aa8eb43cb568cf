/*
 * Row shape for a query result: a clinic type name with a nullable count named Column1.
 */
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    public partial class DashBoardClinicCountResult
    {
        [Column] public string ClinicTypeName { get; set; }
        [Column] public int? Column1 { get; set; }
    }
}
