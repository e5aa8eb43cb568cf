namespace BRARETRO.Modules.EMR.LINQs
{
    public partial class spGetEnrolledPaymentByNoResult
    {
    }
}
