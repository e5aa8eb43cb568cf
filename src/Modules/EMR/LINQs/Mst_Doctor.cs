/*
 * Maps dbo.Mst_Doctor to an editable LINQ to SQL entity keyed by DoctorID, holding names, number,
 * contact, license, qualification and speciality details plus audit columns. Every column besides
 * the key is a string, a nullable date or a nullable flag, so an absent value loads as null.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.Mst_Doctor")]
    public partial class Mst_Doctor
    {
        [Column(IsPrimaryKey = true)] public string DoctorID { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string Address { get; set; }
        [Column] public string ContactInfo { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public DateTime? DateOfBirth { get; set; }
        [Column] public string DoctorName { get; set; }
        [Column] public string DoctorNameEnglish { get; set; }
        [Column] public string DoctorNo { get; set; }
        [Column] public string Email { get; set; }
        [Column] public string EmergencyContact { get; set; }
        [Column] public string Gender { get; set; }
        [Column] public string LastAction { get; set; }
        /// <summary>
        /// Nullable: a doctor with no stored expiry date reads as null, and a comparison such as
        /// LicenseExpireDate &lt; DateTime.Today is then false, not true.
        /// </summary>
        [Column] public DateTime? LicenseExpireDate { get; set; }
        [Column] public string MedicalLicenseNo { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string Qualification { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public string Speciality { get; set; }
        [Column] public string Title { get; set; }
        [Column] public string Type { get; set; }
    }
}
