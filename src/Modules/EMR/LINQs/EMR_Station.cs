/*
 * Maps dbo.EMR_Station. Each row is a station with code, name, address, status, CountryID and
 * TownshipID strings, a leave-letter flag, and payment and clinic type text.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_Station")]
    public partial class EMR_Station
    {
        [Column(IsPrimaryKey = true)] public string StationID { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string Address { get; set; }
        /// <summary>
        /// CanPrintLeaveLetter is a nullable bool, so a query testing it for true skips NULL rows
        /// as well as false ones.
        /// </summary>
        [Column] public bool? CanPrintLeaveLetter { get; set; }
        [Column] public string ClinicType { get; set; }
        [Column] public string CountryID { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        /// <summary>
        /// EnrolledCount is text. It must be parsed before any arithmetic, and comparisons on it
        /// inside queries are string comparisons.
        /// </summary>
        [Column] public string EnrolledCount { get; set; }
        [Column] public string LastAction { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string PaymentMethod { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public string StationCode { get; set; }
        [Column] public string StationName { get; set; }
        [Column] public string Status { get; set; }
        [Column] public string TownshipID { get; set; }
    }
}
