/*
 * Maps rows of table dbo.EMR_PatientDetail for LINQ to SQL, one property per same-named column,
 * keyed by PatientID. A single row holds a patient's identity, names, birth date, address and
 * contact, registration, employer and insurance fields. The class only carries values, so any
 * checks on them happen before the DataContext submits.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_PatientDetail")]
    public partial class EMR_PatientDetail
    {
        /// <summary>
        /// Primary key with no IsDbGenerated flag, so the value must be set before insert; it stays
        /// the row's identity in the DataContext.
        /// </summary>
        [Column(IsPrimaryKey = true)] public string PatientID { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string AddressNo { get; set; }
        [Column] public string Building { get; set; }
        [Column] public string Lane { get; set; }
        [Column] public string City { get; set; }
        [Column] public string Country { get; set; }
        [Column] public string NationalID { get; set; }
        [Column] public string Nationality { get; set; }
        [Column] public string Religion { get; set; }
        [Column] public string Occupation { get; set; }
        [Column] public string PerSSINo { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string LastAction { get; set; }
        [Column] public string PatientNo { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string MRDType { get; set; }
        [Column] public string FirstName { get; set; }
        [Column] public string MiddleName { get; set; }
        [Column] public string LastName { get; set; }
        [Column] public string Guardian { get; set; }
        [Column] public string Gender { get; set; }
        /// <summary>
        /// DateOfBirth sits beside the separate DOB_DD, DOB_MM and DOB_YYYY strings and the
        /// IsDOBApproximate and BuddhistDate flags. This class does not keep them in step, so code
        /// that changes one must update the others.
        /// </summary>
        [Column] public DateTime? DateOfBirth { get; set; }
        [Column] public bool? IsDOBApproximate { get; set; }
        [Column] public bool? BuddhistDate { get; set; }
        [Column] public string DOB_DD { get; set; }
        [Column] public string DOB_MM { get; set; }
        [Column] public string DOB_YYYY { get; set; }
        [Column] public bool? IsVIP { get; set; }
        [Column] public string VIPPatientType { get; set; }
        [Column] public bool? IsAnonymous { get; set; }
        /// <summary>
        /// Property names are the column names, so Tilte and the similarly spelled names below must
        /// keep this spelling to keep matching their columns.
        /// </summary>
        [Column] public string Tilte { get; set; }
        [Column] public string BloodGroup { get; set; }
        [Column] public string IDType { get; set; }
        [Column] public string PreferredLanguage { get; set; }
        [Column] public bool? InterpreterRequired { get; set; }
        [Column] public string PatientType { get; set; }
        /// <summary>
        /// Nullable. In a LINQ to SQL query, a null here matches neither IsRetire == true nor
        /// IsRetire == false.
        /// </summary>
        [Column] public bool? IsRetire { get; set; }
        [Column] public string Road { get; set; }
        [Column] public string Area { get; set; }
        [Column] public string District { get; set; }
        [Column] public bool? DistrictEdit { get; set; }
        [Column] public string State { get; set; }
        [Column] public string ZipCode { get; set; }
        [Column] public string ResidentailPhone { get; set; }
        [Column] public string MobileNo { get; set; }
        [Column] public string Email { get; set; }
        [Column] public string ReceivedHostpitalNews { get; set; }
        [Column] public string InsuranceID { get; set; }
        [Column] public DateTime? RegistrationOn { get; set; }
        [Column] public string RegisterBy { get; set; }
        [Column] public string LocationID { get; set; }
        [Column] public string RegisterationStatus { get; set; }
        [Column] public string FatherName { get; set; }
        [Column] public string Establishment { get; set; }
        [Column] public string EstablishmentAddress { get; set; }
        [Column] public string EmployerPhoneNo { get; set; }
        [Column] public string EmployerCodeNo { get; set; }
        /// <summary>
        /// PatientName is its own column next to FirstName, MiddleName and LastName; nothing here
        /// builds it from them.
        /// </summary>
        [Column] public string PatientName { get; set; }
        [Column] public DateTime? AciveFrom { get; set; }
        [Column] public string NameMyanmar { get; set; }
        [Column] public string ProfileURL { get; set; }
    }
}
