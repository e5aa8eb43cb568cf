// TEMPORARY (issue 5): the stock balance procedure of issue 10 (inventory), so that this branch builds and runs
// before it lands on main. Delete it when issue 10 lands on main.
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Reflection;

namespace BRARETRO.Modules.EMR.LINQs
{
    // issue 10 (inventory)
    public partial class LINQ_INVDataContext : DataContext
    {
        public LINQ_INVDataContext() : base(System.Configuration.ConfigurationManager.ConnectionStrings["EMR_SS_SingleConnectionString"].ConnectionString) { }
        [Function(Name = "dbo.INV_Stock_BalanceCheck")]
        public ISingleResult<INV_Stock_BalanceCheckResult> INV_Stock_BalanceCheck([Parameter(DbType = "Date")] DateTime? fromdate, [Parameter(DbType = "NVarChar(50)")] string itemid, [Parameter(DbType = "NVarChar(50)")] string locationid)
        {
            return (ISingleResult<INV_Stock_BalanceCheckResult>)ExecuteMethodCall(this, (MethodInfo)MethodBase.GetCurrentMethod(), fromdate, itemid, locationid).ReturnValue;
        }
    }
    public partial class INV_Stock_BalanceCheckResult
    {
        [Column] public decimal Opening { get; set; }
    }
}
