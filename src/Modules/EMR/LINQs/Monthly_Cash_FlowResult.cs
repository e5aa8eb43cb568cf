namespace BRARETRO.Modules.EMR.LINQs
{
    public partial class Monthly_Cash_FlowResult
    {
    }
}
