/*
 * Reads dbo.EMR_VisitForAllDataView, a wide row per visit. Beside the visit's own columns it puts
 * patient identity, address and contact columns; doctor name and number; invoice and order IDs
 * with invoice status and date; and titles and code numbers for the three speciality IDs. No
 * member is a key, so the class is read-only to LINQ to SQL and its objects are not
 * identity-tracked.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_VisitForAllDataView")]
    public partial class EMR_VisitForAllDataView
    {
        /// <summary>
        /// CreatedOn is a non-nullable DateTime, so a NULL in the view makes LINQ to SQL throw
        /// while materializing the row.
        /// </summary>
        [Column] public DateTime CreatedOn { get; set; }
        [Column] public string InvoiceNo { get; set; }
        [Column] public DateTime? DateOfBirth { get; set; }
        [Column] public DateTime? InvoiceDate { get; set; }
        [Column] public string InvoiceStatus { get; set; }
        [Column] public string DoctorNo { get; set; }
        [Column] public string EmergencyContact { get; set; }
        /// <summary>
        /// VisitID is not declared a key here, so nothing in this mapping keeps it unique across
        /// returned rows.
        /// </summary>
        [Column] public string VisitID { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string VisitNo { get; set; }
        [Column] public string PatientID { get; set; }
        [Column] public string PatientNo { get; set; }
        [Column] public string PerSSINo { get; set; }
        [Column] public string PatientName { get; set; }
        [Column] public string FirstName { get; set; }
        [Column] public string Gender { get; set; }
        [Column] public string Road { get; set; }
        [Column] public string Area { get; set; }
        [Column] public string State { get; set; }
        [Column] public string Building { get; set; }
        [Column] public string MobileNo { get; set; }
        [Column] public string DoctorName { get; set; }
        [Column] public string OrderID { get; set; }
        [Column] public string InvoiceID { get; set; }
        [Column] public string VisitRecordStatus { get; set; }
        [Column] public string SpecialityID { get; set; }
        [Column] public string SpecialityTitle { get; set; }
        [Column] public string SpecialityCodeNo { get; set; }
        [Column] public string Sec_SpecialityID { get; set; }
        [Column] public string Sec_SpecialityTitle { get; set; }
        [Column] public string Sec_SpecialityCodeNo { get; set; }
        [Column] public string Ter_SpecialityID { get; set; }
        [Column] public string Ter_SpecialityTitle { get; set; }
        [Column] public string Ter_SpecialityCodeNo { get; set; }
        /// <summary>
        /// IsRetire is a nullable bool, so filtering on == false in a query excludes NULL rows.
        /// </summary>
        [Column] public bool? IsRetire { get; set; }
        [Column] public string VisitType { get; set; }
        [Column] public DateTime? VisitOn { get; set; }
        [Column] public string ProfileURL { get; set; }
        [Column] public string LocationID { get; set; }
    }
}
