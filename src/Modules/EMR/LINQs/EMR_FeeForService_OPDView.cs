/*
 * Query-only mapping of dbo.EMR_FeeForService_OPDView. Its columns are the same as those of
 * EMR_FeeForService_OG_OPDView, and AccountHolder and AccountNo of EMR_FeeForService_OPD are not
 * among them. Neither view marks a primary key, so LINQ to SQL reads them but does not write them.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_FeeForService_OPDView")]
    public partial class EMR_FeeForService_OPDView
    {
        [Column] public bool? Active { get; set; }
        [Column] public string Address { get; set; }
        [Column] public string ClinicTypeName { get; set; }
        [Column] public string CountryName { get; set; }
        [Column] public string CreatedByCode { get; set; }
        [Column] public string FeeForServiceID { get; set; }
        [Column] public string FeeForServiceNo { get; set; }
        [Column] public DateTime? FeeForServiceOn { get; set; }
        [Column] public DateTime? FromDate { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public string StationCode { get; set; }
        [Column] public string StationID { get; set; }
        [Column] public string StationName { get; set; }
        [Column] public string Status { get; set; }
        [Column] public DateTime? ToDate { get; set; }
        [Column] public decimal? TotalCost { get; set; }
        [Column] public string TownshipName { get; set; }
    }
}
