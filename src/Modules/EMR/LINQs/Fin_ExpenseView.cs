/*
 * Read-only LINQ to SQL mapping of dbo.Fin_ExpenseView. It has no primary key, so rows can be
 * queried but not inserted, updated or deleted through it.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.Fin_ExpenseView")]
    public partial class Fin_ExpenseView
    {
        [Column] public string ExpenseID { get; set; }
        [Column] public string ExpenseNo { get; set; }
        [Column] public string ExpenseCode { get; set; }
        [Column] public DateTime? ExpenseOn { get; set; }
        [Column] public string Description { get; set; }
        /// <summary>
        /// SessionTitle, OperatorName and SupplierName arrive as text columns of the view, so
        /// listing expenses with these names needs no join to the session or supplier rows.
        /// </summary>
        [Column] public string SessionTitle { get; set; }
        [Column] public string OperatorName { get; set; }
        [Column] public string CustomerID { get; set; }
        [Column] public string SupplierName { get; set; }
        [Column] public string ExpenseStatus { get; set; }
        [Column] public decimal? Amount { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string CreatedByCode { get; set; }
    }
}
