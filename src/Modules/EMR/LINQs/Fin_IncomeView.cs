/*
 * Read-only LINQ to SQL mapping of dbo.Fin_IncomeView, exposing each income with its session,
 * operator and supplier names as plain text columns. No primary key is mapped, so changes must go
 * through Fin_Income.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.Fin_IncomeView")]
    public partial class Fin_IncomeView
    {
        [Column] public string IncomeID { get; set; }
        [Column] public string IncomeNo { get; set; }
        [Column] public string IncomeCode { get; set; }
        [Column] public DateTime? IncomeOn { get; set; }
        [Column] public string Description { get; set; }
        /// <summary>
        /// Kept alongside SessionTitle so callers can filter on the session, or link back to
        /// Fin_IncomeSession, by key.
        /// </summary>
        [Column] public string IncomeSessionID { get; set; }
        [Column] public string SessionTitle { get; set; }
        [Column] public string OperatorName { get; set; }
        [Column] public string CustomerID { get; set; }
        [Column] public string SupplierName { get; set; }
        [Column] public string IncomeStatus { get; set; }
        [Column] public decimal? Amount { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string CreatedByCode { get; set; }
    }
}
