/*
 * Maps dbo.Mst_Currency, keyed on CurrencyID, and the key-less dbo.Mst_CurrencyView, which carries
 * the same descriptive columns without audit fields. Only the table type can be written through
 * LINQ to SQL.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.Master.LINQS
{
    [Table(Name = "dbo.Mst_Currency")]
    public partial class Mst_Currency
    {
        [Column(IsPrimaryKey = true)] public string CurrencyID { get; set; }
        [Column] public string CurrencyCode { get; set; }
        [Column] public string CurrencyName { get; set; }
        /// <summary>
        /// CurrencySign is a plain string column next to CurrencyCode, and this type does not check
        /// its length or content.
        /// </summary>
        [Column] public string CurrencySign { get; set; }
        [Column] public string Description { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string LastAction { get; set; }
    }

    [Table(Name = "dbo.Mst_CurrencyView")]
    public partial class Mst_CurrencyView
    {
        [Column] public string CurrencyID { get; set; }
        [Column] public string CurrencyCode { get; set; }
        [Column] public string CurrencyName { get; set; }
        [Column] public string CurrencySign { get; set; }
        [Column] public string Description { get; set; }
        [Column] public bool? Active { get; set; }
    }
}
