/*
 * Read-only LINQ to SQL mapping of dbo.INV_StockExceptionView, giving date, type, status and
 * requester name for each StockExceptionID; without a primary key it allows queries but no
 * inserts, updates or deletes.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.INV_StockExceptionView")]
    public partial class INV_StockExceptionView
    {
        [Column] public DateTime? Date { get; set; }
        [Column] public string ExceptionType { get; set; }
        [Column] public string RequestByName { get; set; }
        [Column] public DateTime? RequestOn { get; set; }
        [Column] public string Status { get; set; }
        [Column] public string StockExceptionID { get; set; }
        [Column] public string UserName { get; set; }
        [Column] public bool? Active { get; set; }
    }
}
