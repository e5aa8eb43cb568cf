/*
 * Maps commodity records and their view for LINQ to SQL. A commodity belongs to a category through
 * CategroyID, and the view carries both of that category's names beside it. Zalmefen_Commodity
 * holds the key for writes, and Zalmefen_CommodityView has none.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.Zalmefen.LINQs
{
    [Table(Name = "dbo.Zalmefen_Commodity")]
    public partial class Zalmefen_Commodity
    {
        [Column(IsPrimaryKey = true)] public string CommodityID { get; set; }
        [Column] public string CommodityName { get; set; }
        [Column] public string CommodityName_Uni { get; set; }
        /// <summary>
        /// No association is mapped, so reaching the category from the table class means a join on
        /// Zalmefen_Category.CategroyID.
        /// </summary>
        [Column] public string CategroyID { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string LastAction { get; set; }
    }

    [Table(Name = "dbo.Zalmefen_CommodityView")]
    public partial class Zalmefen_CommodityView
    {
        [Column] public string CommodityID { get; set; }
        [Column] public string CommodityName { get; set; }
        [Column] public string CommodityName_Uni { get; set; }
        [Column] public string CategroyID { get; set; }
        [Column] public string CategoryName { get; set; }
        [Column] public string CategoryName_Uni { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public bool? Active { get; set; }
        /// <summary>
        /// CreatedOn is nullable, so view rows with a NULL CreatedOn load without error.
        /// </summary>
        [Column] public DateTime? CreatedOn { get; set; }
    }
}
