/*
 * Maps market records and their view for LINQ to SQL. Zalmefen_Market is keyed by MarketID and
 * takes writes, while Zalmefen_MarketView has no key and is for reads. The second name column is
 * MakertName_Uni in both classes, and since the property name is the column name, queries must use
 * that spelling.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.Zalmefen.LINQs
{
    [Table(Name = "dbo.Zalmefen_Market")]
    public partial class Zalmefen_Market
    {
        [Column(IsPrimaryKey = true)] public string MarketID { get; set; }
        [Column] public string MarketName { get; set; }
        [Column] public string MakertName_Uni { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string LastAction { get; set; }
    }

    [Table(Name = "dbo.Zalmefen_MarketView")]
    public partial class Zalmefen_MarketView
    {
        [Column] public string MarketID { get; set; }
        [Column] public string MarketName { get; set; }
        [Column] public string MakertName_Uni { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public bool? Active { get; set; }
        /// <summary>
        /// CreatedOn is nullable, so view rows with a NULL CreatedOn still load.
        /// </summary>
        [Column] public DateTime? CreatedOn { get; set; }
    }
}
