/*
 * Maps the price table and its view for LINQ to SQL. Zalmefen_Price holds the market, category,
 * commodity and unit IDs together with the price. Zalmefen_PriceView repeats those IDs and adds a
 * name and a _Uni name for each one. It declares no key, so it serves reads only.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.Zalmefen.LINQs
{
    [Table(Name = "dbo.Zalmefen_Price")]
    public partial class Zalmefen_Price
    {
        [Column(IsPrimaryKey = true)] public string PriceID { get; set; }
        /// <summary>
        /// Date and Price are non-nullable, unlike CreatedOn and ModifiedOn, so their columns must
        /// hold a value on every row that is read.
        /// </summary>
        [Column] public DateTime Date { get; set; }
        [Column] public string MarketID { get; set; }
        /// <summary>
        /// Column sets no Name, so the property name is the column name. Renaming CategroyID here,
        /// or MakertName_Uni in the view, changes the column LINQ to SQL queries.
        /// </summary>
        [Column] public string CategroyID { get; set; }
        [Column] public string CommodityID { get; set; }
        [Column] public string UnitID { get; set; }
        [Column] public decimal Price { get; set; }
        [Column] public string UpDown { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string LastAction { get; set; }
    }

    [Table(Name = "dbo.Zalmefen_PriceView")]
    public partial class Zalmefen_PriceView
    {
        [Column] public string PriceID { get; set; }
        [Column] public DateTime Date { get; set; }
        [Column] public string MarketID { get; set; }
        [Column] public string MarketName { get; set; }
        [Column] public string MakertName_Uni { get; set; }
        [Column] public string CategroyID { get; set; }
        [Column] public string CategoryName { get; set; }
        [Column] public string CategoryName_Uni { get; set; }
        [Column] public string CommodityID { get; set; }
        [Column] public string CommodityName { get; set; }
        [Column] public string CommodityName_Uni { get; set; }
        [Column] public string UnitID { get; set; }
        [Column] public string UnitName { get; set; }
        [Column] public string UnitName_Uni { get; set; }
        [Column] public decimal Price { get; set; }
        [Column] public string UpDown { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public bool? Active { get; set; }
    }
}
