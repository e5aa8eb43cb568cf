/*
 * Maps favourite records and their view for LINQ to SQL. Each favourite carries a MobileID, a
 * type, a title, a URL and an ItemID, and the view adds ItemName for that item. ORD_Favourite has
 * the key and takes writes, and ORD_FavouriteView is read-only.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.Zalmefen.LINQs
{
    [Table(Name = "dbo.ORD_Favourite")]
    public partial class ORD_Favourite
    {
        [Column(IsPrimaryKey = true)] public string FavouriteID { get; set; }
        /// <summary>
        /// Date is nullable, so favourites without a Date still load.
        /// </summary>
        [Column] public DateTime? Date { get; set; }
        [Column] public string MobileID { get; set; }
        [Column] public string Type { get; set; }
        [Column] public string Title { get; set; }
        [Column] public string URL { get; set; }
        /// <summary>
        /// No association is mapped, so reaching the item means a join on Mst_Item.ItemID.
        /// </summary>
        [Column] public string ItemID { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string LastAction { get; set; }
    }

    [Table(Name = "dbo.ORD_FavouriteView")]
    public partial class ORD_FavouriteView
    {
        [Column] public string FavouriteID { get; set; }
        [Column] public DateTime? Date { get; set; }
        [Column] public string MobileID { get; set; }
        [Column] public string Type { get; set; }
        [Column] public string Title { get; set; }
        [Column] public string URL { get; set; }
        [Column] public string ItemID { get; set; }
        [Column] public string ItemName { get; set; }
        [Column] public bool? Active { get; set; }
    }
}
