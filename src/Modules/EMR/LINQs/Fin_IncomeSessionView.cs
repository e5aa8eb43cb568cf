/*
 * Read-only LINQ to SQL mapping of dbo.Fin_IncomeSessionView. With no primary key, the DataContext
 * can query these objects but tracks no identity and refuses inserts, updates and deletes.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.Fin_IncomeSessionView")]
    public partial class Fin_IncomeSessionView
    {
        [Column] public string IncomeSessionID { get; set; }
        [Column] public string SessionTitle { get; set; }
        [Column] public string IncomeCode { get; set; }
        [Column] public string Description { get; set; }
        [Column] public string AccountCode { get; set; }
        [Column] public decimal? Seq { get; set; }
        [Column] public string SearchWord { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string CreatedByCode { get; set; }
    }
}
