using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_EnrolledMonthlyPaymentView")]
    public partial class EMR_EnrolledMonthlyPaymentView
    {
    }
}
