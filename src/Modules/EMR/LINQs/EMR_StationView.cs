/*
 * Reads dbo.EMR_StationView. It carries every EMR_Station column except LastAction, ModifiedBy and
 * ModifiedOn. Alongside these it adds country, township and clinic type names, contract start and
 * end, SeqNo, ProfileURL and the IsSSBclinic flag. No member is a key, so LINQ to SQL allows only
 * queries and does not track these objects for changes.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_StationView")]
    public partial class EMR_StationView
    {
        [Column] public string StationID { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string Address { get; set; }
        [Column] public bool? CanPrintLeaveLetter { get; set; }
        [Column] public string ClinicType { get; set; }
        [Column] public string ClinicTypeID { get; set; }
        [Column] public string ClinicTypeName { get; set; }
        /// <summary>
        /// Contract_Start and Contract_End are strings, not dates. Comparing them orders by
        /// characters, which gives date order only for text in a fixed, sortable format.
        /// </summary>
        [Column] public string Contract_End { get; set; }
        [Column] public string Contract_Start { get; set; }
        [Column] public string CountryID { get; set; }
        [Column] public string CountryName { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public string CreatedByCode { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string EnrolledCount { get; set; }
        [Column] public bool? IsSSBclinic { get; set; }
        [Column] public string PaymentMethod { get; set; }
        [Column] public string ProfileURL { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public int? SeqNo { get; set; }
        [Column] public string StationCode { get; set; }
        [Column] public string StationName { get; set; }
        [Column] public string Status { get; set; }
        [Column] public string TownshipID { get; set; }
        [Column] public string TownshipName { get; set; }
    }
}
