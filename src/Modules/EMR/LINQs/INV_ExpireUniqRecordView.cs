/*
 * Read-only LINQ to SQL mapping of dbo.INV_ExpireUniqRecordView, yielding pairs of NewItemID and
 * ExpireDate.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.INV_ExpireUniqRecordView")]
    public partial class INV_ExpireUniqRecordView
    {
        [Column] public DateTime? ExpireDate { get; set; }
        [Column] public string NewItemID { get; set; }
    }
}
