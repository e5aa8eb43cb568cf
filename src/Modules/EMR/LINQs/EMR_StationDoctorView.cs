/*
 * Reads dbo.EMR_StationDoctorView. Each station-doctor link comes with the doctor's names, number,
 * contact and license fields and the station's code and name. With no key member it is read-only
 * to LINQ to SQL.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_StationDoctorView")]
    public partial class EMR_StationDoctorView
    {
        [Column] public string StationDoctorID { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string ContactInfo { get; set; }
        [Column] public string CreatedByCode { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string DoctorID { get; set; }
        [Column] public string DoctorName { get; set; }
        [Column] public string DoctorNameEnglish { get; set; }
        [Column] public string DoctorNo { get; set; }
        [Column] public string Email { get; set; }
        [Column] public string EmergencyContact { get; set; }
        /// <summary>
        /// LicenseExpireDate is nullable. Comparing it with a date in a query leaves NULL rows out
        /// of both the earlier and the later side.
        /// </summary>
        [Column] public DateTime? LicenseExpireDate { get; set; }
        [Column] public string MedicalLicenseNo { get; set; }
        [Column] public string StationCode { get; set; }
        [Column] public string StationID { get; set; }
        [Column] public string StationName { get; set; }
        [Column] public string Title { get; set; }
        [Column] public string Type { get; set; }
    }
}
