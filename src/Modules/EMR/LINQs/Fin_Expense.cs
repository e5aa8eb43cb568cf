using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.Fin_Expense")]
    public partial class Fin_Expense
    {
        [Column(IsPrimaryKey = true)] public string ExpenseID { get; set; }
        [Column] public string ExpenseNo { get; set; }
        [Column] public string ExpenseCode { get; set; }
        [Column] public DateTime? ExpenseOn { get; set; }
        [Column] public string Description { get; set; }
        [Column] public string ExpenseSessionID { get; set; }
        [Column] public string OperatorID { get; set; }
        [Column] public string CustomerID { get; set; }
        [Column] public string SupplierID { get; set; }
        [Column] public string ExpenseStatus { get; set; }
        [Column] public string AdminNote { get; set; }
        [Column] public decimal? Seq { get; set; }
        [Column] public string Hashkeys { get; set; }
        [Column] public decimal? Amount { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string LastAction { get; set; }
    }
}
