/*
 * Read-only LINQ to SQL mapping of dbo.Mst_BrandView, with the brand columns minus the audit
 * fields; having no primary key, it cannot be submitted.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.Mst_BrandView")]
    public partial class Mst_BrandView
    {
        [Column] public bool? Active { get; set; }
        [Column] public string BrandCode { get; set; }
        [Column] public string BrandID { get; set; }
        [Column] public string BrandName { get; set; }
        [Column] public string Description { get; set; }
    }
}
