using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_EnrolledMonthlyPayment")]
    public partial class EMR_EnrolledMonthlyPayment
    {
    }
}
