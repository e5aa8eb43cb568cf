/*
 * Maps each row of dbo.Fin_Income to an updatable LINQ to SQL entity keyed by IncomeID, with
 * fields that parallel Fin_Expense. No UpdateCheck is set, so each column joins the optimistic
 * concurrency check on submit.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.Fin_Income")]
    public partial class Fin_Income
    {
        /// <summary>
        /// Must be set before insert, since the key is not marked as database-generated.
        /// </summary>
        [Column(IsPrimaryKey = true)] public string IncomeID { get; set; }
        [Column] public string IncomeNo { get; set; }
        [Column] public string IncomeCode { get; set; }
        [Column] public DateTime? IncomeOn { get; set; }
        [Column] public string Description { get; set; }
        [Column] public string IncomeSessionID { get; set; }
        [Column] public string OperatorID { get; set; }
        [Column] public string CustomerID { get; set; }
        [Column] public string SupplierID { get; set; }
        [Column] public string IncomeStatus { get; set; }
        [Column] public string AdminNote { get; set; }
        /// <summary>
        /// Seq and Amount are nullable decimals, so a SQL SUM over them skips NULL rows, while
        /// in-memory code must handle null itself.
        /// </summary>
        [Column] public decimal? Seq { get; set; }
        [Column] public string HashKeys { get; set; }
        [Column] public decimal? Amount { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string LastAction { get; set; }
    }
}
