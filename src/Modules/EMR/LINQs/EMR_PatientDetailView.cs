/*
 * Maps rows of dbo.EMR_PatientDetailView for LINQ to SQL: a subset of the patient detail columns
 * plus InsuranceName, NationalityName and CreatedByCode. No member is a primary key, so LINQ to
 * SQL only reads these rows and keeps no identity for them.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_PatientDetailView")]
    public partial class EMR_PatientDetailView
    {
        [Column] public string MRDType { get; set; }
        [Column] public string Guardian { get; set; }
        [Column] public DateTime? DateOfBirth { get; set; }
        [Column] public bool? BuddhistDate { get; set; }
        [Column] public string EmployerCodeNo { get; set; }
        [Column] public string Establishment { get; set; }
        [Column] public string AddressNo { get; set; }
        [Column] public string EstablishmentAddress { get; set; }
        [Column] public string EmployerPhoneNo { get; set; }
        [Column] public string PerSSINo { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string PatientNo { get; set; }
        [Column] public string PatientID { get; set; }
        [Column] public string MobileNo { get; set; }
        [Column] public string FatherName { get; set; }
        [Column] public string Building { get; set; }
        [Column] public string Road { get; set; }
        [Column] public string Area { get; set; }
        [Column] public string State { get; set; }
        [Column] public string Occupation { get; set; }
        [Column] public string ProfileURL { get; set; }
        [Column] public string Gender { get; set; }
        [Column] public string FirstName { get; set; }
        [Column] public string PatientName { get; set; }
        [Column] public string PatientType { get; set; }
        [Column] public string NationalID { get; set; }
        [Column] public string InsuranceID { get; set; }
        /// <summary>
        /// Comes from the view alongside InsuranceID, so reading a patient's insurance name needs
        /// no extra join in the query.
        /// </summary>
        [Column] public string InsuranceName { get; set; }
        [Column] public string RegisterBy { get; set; }
        [Column] public string Email { get; set; }
        [Column] public string CreatedByCode { get; set; }
        /// <summary>
        /// Non-nullable DateTime, unlike CreatedOn in EMR_PatientDetail. Any view row with a null
        /// here cannot be read into this class by LINQ to SQL.
        /// </summary>
        [Column] public DateTime CreatedOn { get; set; }
        [Column] public string City { get; set; }
        [Column] public DateTime? RegistrationOn { get; set; }
        /// <summary>
        /// Mapped as NationalityName; only the properties listed in this class are read from the
        /// view.
        /// </summary>
        [Column] public string NationalityName { get; set; }
    }
}
