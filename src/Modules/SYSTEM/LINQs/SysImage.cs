/*
 * Maps the SysImage table for LINQ to SQL, keyed on ImageID, linking an image name and path to a
 * RefID with an Active flag and ModifiedOn time.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.SYSTEM.LINQS
{
    [Table(Name = "dbo.SysImage")]
    public partial class SysImage
    {
        [Column(IsPrimaryKey = true)] public string ImageID { get; set; }
        [Column] public string RefID { get; set; }
        [Column] public string ImageName { get; set; }
        [Column] public string ImagePath { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
    }
}
