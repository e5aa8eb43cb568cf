/*
 * Maps dbo.Mst_CurrencyExchange to an editable LINQ to SQL entity keyed by CurrencyExchangeID,
 * with code, name, rate, active flag and audit columns.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.Mst_CurrencyExchange")]
    public partial class Mst_CurrencyExchange
    {
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string CurrencyExchangeCode { get; set; }
        [Column(IsPrimaryKey = true)] public string CurrencyExchangeID { get; set; }
        [Column] public string CurrencyExchangeName { get; set; }
        /// <summary>
        /// Nullable decimal; multiplying an amount by it gives null when no rate is stored, so 100m
        /// * rate is null, not 100.
        /// </summary>
        [Column] public decimal? CurrencyExchangeRate { get; set; }
        [Column] public string LastAction { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
    }
}
