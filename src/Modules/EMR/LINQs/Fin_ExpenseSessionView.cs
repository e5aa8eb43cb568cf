/*
 * Read-only projection of dbo.Fin_ExpenseSessionView. No primary key is mapped, so the DataContext
 * can query these objects but cannot submit changes for them, and it does not track them by
 * identity.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.Fin_ExpenseSessionView")]
    public partial class Fin_ExpenseSessionView
    {
        [Column] public string ExpenseSessionID { get; set; }
        [Column] public string SessionTitle { get; set; }
        [Column] public string ExpenseCode { get; set; }
        [Column] public string Description { get; set; }
        [Column] public string AccountCode { get; set; }
        [Column] public decimal? Seq { get; set; }
        [Column] public string SearchWords { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string CreatedByCode { get; set; }
    }
}
