namespace BRARETRO.Modules.EMR.LINQs
{
    public partial class Daily_Patient_Visit_By_StatusResult
    {
    }
}
