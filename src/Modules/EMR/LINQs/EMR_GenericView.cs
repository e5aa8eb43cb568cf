/*
 * Query-only mapping of dbo.EMR_GenericView. GenericID is a plain column here, not a key, so LINQ
 * to SQL reads these rows but cannot submit changes.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_GenericView")]
    public partial class EMR_GenericView
    {
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedByCode { get; set; }
        [Column] public string Description { get; set; }
        [Column] public string GenericID { get; set; }
        [Column] public string GenericName { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
    }
}
