/*
 * Maps the prize table and its view for LINQ to SQL. Each prize row holds a coupon number and
 * entry time with a mobile ID, a name, a phone and the prize text.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.Zalmefen.LINQs
{
    [Table(Name = "dbo.Zalmefen_Prize")]
    public partial class Zalmefen_Prize
    {
        /// <summary>
        /// This is the key for LINQ to SQL change tracking. The view below declares none, so only
        /// Zalmefen_Prize can be written through a DataContext.
        /// </summary>
        [Column(IsPrimaryKey = true)] public string PrizeID { get; set; }
        [Column] public string CouponNumber { get; set; }
        /// <summary>
        /// EntryDateTime is nullable, so a row without an entry time reads as null instead of
        /// throwing.
        /// </summary>
        [Column] public DateTime? EntryDateTime { get; set; }
        [Column] public string MobileID { get; set; }
        [Column] public string Name { get; set; }
        [Column] public string Phone { get; set; }
        [Column] public string Prize { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string LastAction { get; set; }
    }

    [Table(Name = "dbo.Zalmefen_PrizeView")]
    public partial class Zalmefen_PrizeView
    {
        [Column] public string PrizeID { get; set; }
        [Column] public string CouponNumber { get; set; }
        [Column] public DateTime? EntryDateTime { get; set; }
        [Column] public string MobileID { get; set; }
        [Column] public string Name { get; set; }
        [Column] public string Phone { get; set; }
        [Column] public string Prize { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public bool? Active { get; set; }
    }
}
