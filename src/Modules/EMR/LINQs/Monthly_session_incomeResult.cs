/*
 * Result row of the same shape as Monthly_session_expenseResult: sessiones text and a nullable per
 * value.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    public partial class Monthly_session_incomeResult
    {
        [Column] public string sessiones { get; set; }
        [Column] public decimal? per { get; set; }
    }
}
