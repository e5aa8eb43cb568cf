/*
 * Read-only LINQ to SQL mapping of dbo.Mst_CurrencyExchangeView, with the same code, name and rate
 * columns plus CreatedByCode and CreatedOn; no primary key is declared, so it supports queries
 * only.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.Mst_CurrencyExchangeView")]
    public partial class Mst_CurrencyExchangeView
    {
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedByCode { get; set; }
        [Column] public string CurrencyExchangeCode { get; set; }
        [Column] public string CurrencyExchangeID { get; set; }
        [Column] public string CurrencyExchangeName { get; set; }
        [Column] public decimal? CurrencyExchangeRate { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
    }
}
