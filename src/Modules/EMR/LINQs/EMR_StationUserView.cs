using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_StationUserView")]
    public partial class EMR_StationUserView
    {
        [Column] public string StationUserID { get; set; }
        [Column] public bool Active { get; set; }
        [Column] public string Address { get; set; }
        [Column] public string ClinicTypeName { get; set; }
        [Column] public string CountryName { get; set; }
        [Column] public string CreatedByCode { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string DepartmentID { get; set; }
        [Column] public string RoleName { get; set; }
        [Column] public string StationCode { get; set; }
        [Column] public string StationID { get; set; }
        [Column] public string StationName { get; set; }
        [Column] public string UserID { get; set; }
        [Column] public string UserName { get; set; }
    }
}
