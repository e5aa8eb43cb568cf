namespace BRARETRO.Modules.EMR.LINQs
{
    public partial class spGetEnrolledListResult
    {
    }
}
