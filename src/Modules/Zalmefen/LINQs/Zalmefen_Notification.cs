/*
 * Maps the notification table and its view for LINQ to SQL, with each property bound to the column
 * of the same name. The view class repeats the table's data columns and drops the audit fields.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.Zalmefen.LINQs
{
    [Table(Name = "dbo.Zalmefen_Notification")]
    public partial class Zalmefen_Notification
    {
        [Column(IsPrimaryKey = true)] public string NotificationID { get; set; }
        [Column] public string UserName { get; set; }
        [Column] public DateTime? Date { get; set; }
        [Column] public string Title { get; set; }
        [Column] public string Contents { get; set; }
        /// <summary>
        /// IsDelete is a plain bool, so LINQ to SQL cannot read a NULL from its column into it.
        /// Active beside it is nullable and can.
        /// </summary>
        [Column] public bool IsDelete { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string LastAction { get; set; }
    }

    [Table(Name = "dbo.Zalmefen_NotificationView")]
    public partial class Zalmefen_NotificationView
    {
        [Column] public string NotificationID { get; set; }
        [Column] public string UserName { get; set; }
        [Column] public DateTime? Date { get; set; }
        [Column] public string Title { get; set; }
        [Column] public string Contents { get; set; }
        [Column] public bool IsDelete { get; set; }
        [Column] public bool? Active { get; set; }
    }
}
