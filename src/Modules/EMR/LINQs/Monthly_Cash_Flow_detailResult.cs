namespace BRARETRO.Modules.EMR.LINQs
{
    public partial class Monthly_Cash_Flow_detailResult
    {
    }
}
