/*
 * Reads rows of the dbo.EMR_IndentClaimRequestView view. No primary key is declared, so LINQ to
 * SQL treats the objects as read-only and does not track them.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_IndentClaimRequestView")]
    public partial class EMR_IndentClaimRequestView
    {
        [Column] public bool? Active { get; set; }
        [Column] public string Address { get; set; }
        [Column] public string ClinicTypeName { get; set; }
        [Column] public string CountryName { get; set; }
        [Column] public string CreatedByCode { get; set; }
        /// <summary>
        /// FromDate and ToDate are nullable, so a filter such as FromDate &lt;= d, run in SQL or in
        /// C#, leaves out rows where the column is NULL.
        /// </summary>
        [Column] public DateTime? FromDate { get; set; }
        /// <summary>
        /// Shares its name and string type with IndentClaimRequestID on both item classes. No
        /// association is declared, so any link between them is made by comparing these values in a
        /// query.
        /// </summary>
        [Column] public string IndentClaimRequestID { get; set; }
        [Column] public string IndentClaimRequestNo { get; set; }
        [Column] public DateTime? IndentClaimRequestOn { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public string StationCode { get; set; }
        [Column] public string StationName { get; set; }
        [Column] public string Status { get; set; }
        [Column] public DateTime? ToDate { get; set; }
        [Column] public decimal? TotalCost { get; set; }
        [Column] public string TownshipName { get; set; }
    }
}
