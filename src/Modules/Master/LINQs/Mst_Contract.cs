using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.Master.LINQS
{
    [Table(Name = "dbo.Mst_Contract")]
    public partial class Mst_Contract
    {
    }

    [Table(Name = "dbo.Mst_ContractView")]
    public partial class Mst_ContractView
    {
        [Column] public string Clinic_ID { get; set; }
        [Column] public DateTime? Contract_StartDate { get; set; }
        [Column] public DateTime? Contract_EndDate { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string StationCode { get; set; }
        [Column] public string StationName { get; set; }
        [Column] public string TownshipCode { get; set; }
        [Column] public string TownshipName { get; set; }
        [Column] public string OfficeCode { get; set; }
        [Column] public string Payment_Method { get; set; }
        [Column] public string Acc_Holder_Name { get; set; }
        [Column] public string Acc_No { get; set; }
        [Column] public string Representative_Name { get; set; }
    }
}
