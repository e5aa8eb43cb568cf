namespace BRARETRO.Modules.EMR.LINQs
{
    public partial class Monthly_session_expenseResult
    {
    }
}
