/*
 * Maps ad records and their view for LINQ to SQL. The Table attribute binds the class Zalmefen_Ad
 * to dbo.Zalmefen_Ads, so the class name need not match the table name. Zalmefen_Ad holds the key
 * for writes, and Zalmefen_AdsView is read-only.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.Zalmefen.LINQs
{
    [Table(Name = "dbo.Zalmefen_Ads")]
    public partial class Zalmefen_Ad
    {
        [Column(IsPrimaryKey = true)] public string AdsID { get; set; }
        [Column] public string CoverPhoto { get; set; }
        /// <summary>
        /// PostDateTime is nullable, so ads without a PostDateTime still load.
        /// </summary>
        [Column] public DateTime? PostDateTime { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string LastAction { get; set; }
    }

    [Table(Name = "dbo.Zalmefen_AdsView")]
    public partial class Zalmefen_AdsView
    {
        [Column] public string AdsID { get; set; }
        [Column] public string CoverPhoto { get; set; }
        [Column] public DateTime? PostDateTime { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public bool? Active { get; set; }
    }
}
