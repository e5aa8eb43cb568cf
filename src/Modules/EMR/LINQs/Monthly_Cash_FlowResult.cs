/*
 * Result row with MonthOf text and nullable Income, Expense and NetCash; it has no Table
 * attribute, so it maps to no table.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    public partial class Monthly_Cash_FlowResult
    {
        [Column] public string MonthOf { get; set; }
        [Column] public decimal? Income { get; set; }
        [Column] public decimal? Expense { get; set; }
        [Column] public decimal? NetCash { get; set; }
    }
}
