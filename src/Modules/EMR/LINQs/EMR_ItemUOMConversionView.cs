/*
 * Reads dbo.EMR_ItemUOMConversionView rows: the conversion columns plus item name, item number,
 * creator code and, for each side, a unit ID and label. With no key, the rows are read-only.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_ItemUOMConversionView")]
    public partial class EMR_ItemUOMConversionView
    {
        [Column] public bool? Active { get; set; }
        [Column] public decimal? Conversion { get; set; }
        [Column] public string CreatedByCode { get; set; }
        [Column] public string FromUOM { get; set; }
        [Column] public string ItemID { get; set; }
        [Column] public string ItemName { get; set; }
        [Column] public string ItemNo { get; set; }
        [Column] public string ItemUOMCovID { get; set; }
        [Column] public string Name { get; set; }
        [Column] public decimal? ShowSeq { get; set; }
        [Column] public string Status { get; set; }
        [Column] public string ToUOM { get; set; }
        [Column] public string fromUOMID { get; set; }
        [Column] public string fromUOMlabel { get; set; }
        [Column] public string toUOMID { get; set; }
        /// <summary>
        /// The property binds to a column named toUOMlabe, exactly as written. Renaming the
        /// property without setting Name on the attribute would bind it to a different column name.
        /// </summary>
        [Column] public string toUOMlabe { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
    }
}
