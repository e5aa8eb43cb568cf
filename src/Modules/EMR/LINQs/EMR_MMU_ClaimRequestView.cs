/*
 * Reads dbo.EMR_MMU_ClaimRequestView rows: every header column except CreatedBy, ModifiedBy,
 * ModifiedOn and LastAction, plus station code and name, address, township, country and clinic
 * type. With no key, the rows are read-only.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_MMU_ClaimRequestView")]
    public partial class EMR_MMU_ClaimRequestView
    {
        [Column] public string AccountHolder { get; set; }
        [Column] public string AccountNo { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string Address { get; set; }
        [Column] public string ClinicTypeName { get; set; }
        [Column] public string CountryName { get; set; }
        [Column] public string CreatedByCode { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public DateTime? FromDate { get; set; }
        [Column] public string MMU_ClaimRequestID { get; set; }
        [Column] public string MMU_ClaimRequestNo { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public DateTime? RequestOn { get; set; }
        [Column] public string StationCode { get; set; }
        /// <summary>
        /// Unlike the lab and indent claim views, this one keeps StationID next to StationCode and
        /// StationName, so rows can be filtered on the ID.
        /// </summary>
        [Column] public string StationID { get; set; }
        [Column] public string StationName { get; set; }
        [Column] public string Status { get; set; }
        [Column] public DateTime? ToDate { get; set; }
        [Column] public decimal? TotalCost { get; set; }
        [Column] public string TownshipName { get; set; }
    }
}
