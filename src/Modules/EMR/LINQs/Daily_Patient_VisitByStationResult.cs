namespace BRARETRO.Modules.EMR.LINQs
{
    public partial class Daily_Patient_VisitByStationResult
    {
    }
}
