/*
 * Maps rows of dbo.EMR_EnrolledMonthlyPayment, keyed by MonthlyPaymentID. EnrolledPaymentID holds
 * by value the ID of the enrolled payment a row belongs to, with no association declared in this
 * mapping.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_EnrolledMonthlyPayment")]
    public partial class EMR_EnrolledMonthlyPayment
    {
        [Column(IsPrimaryKey = true)] public string MonthlyPaymentID { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public decimal? Balance { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public decimal? EnrolledCount { get; set; }
        [Column] public decimal? EnrolledDiff { get; set; }
        [Column] public string EnrolledPaymentID { get; set; }
        [Column] public string LastAction { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        /// <summary>
        /// Month is a full DateTime?, so any day and time part stored in the column is kept as
        /// read.
        /// </summary>
        [Column] public DateTime? Month { get; set; }
    }
}
