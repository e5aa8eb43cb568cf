/*
 * Query-only mapping of dbo.EMR_EnrolledMonthlyPaymentView. It returns the monthly payment columns
 * together with budget columns such as TotalBudget, BudgetPerPerson and FinalPayment. No primary
 * key is marked, while EMR_EnrolledMonthlyPayment is keyed and can be written.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_EnrolledMonthlyPaymentView")]
    public partial class EMR_EnrolledMonthlyPaymentView
    {
        [Column] public bool? Active { get; set; }
        [Column] public decimal? Balance { get; set; }
        [Column] public decimal? BudgetPerPerson { get; set; }
        /// <summary>
        /// BudgetYear is typed DateTime?, not a number, so comparing rows by year means reading its
        /// Year property.
        /// </summary>
        [Column] public DateTime? BudgetYear { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public decimal? EnrolledCount { get; set; }
        [Column] public decimal? EnrolledDiff { get; set; }
        [Column] public string EnrolledPaymentID { get; set; }
        [Column] public string EnrolledPaymentNo { get; set; }
        [Column] public decimal? EnrolledPerson { get; set; }
        [Column] public decimal? FinalPayment { get; set; }
        [Column] public DateTime? Month { get; set; }
        [Column] public string MonthlyPaymentID { get; set; }
        [Column] public decimal? SFPercentBudget { get; set; }
        [Column] public decimal? TFPercentBudget { get; set; }
        [Column] public decimal? TotalBudget { get; set; }
    }
}
