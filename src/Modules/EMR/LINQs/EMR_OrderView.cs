/*
 * Maps rows of dbo.EMR_OrderView for LINQ to SQL, combining the order columns of EMR_Order with
 * patient, visit, doctor and location fields. With no primary key member, its rows are read-only
 * to LINQ to SQL and carry no identity tracking.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_OrderView")]
    public partial class EMR_OrderView
    {
        [Column] public string OrderID { get; set; }
        [Column] public string OrderNo { get; set; }
        [Column] public string PatientID { get; set; }
        [Column] public DateTime? StartOn { get; set; }
        [Column] public string OrderStatus { get; set; }
        [Column] public string ReferenceType { get; set; }
        [Column] public string ReferenceID { get; set; }
        [Column] public bool? PrintLeaveLetter { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string PatientName { get; set; }
        [Column] public string PatientNo { get; set; }
        [Column] public string FirstName { get; set; }
        [Column] public string PerSSINo { get; set; }
        [Column] public string VisitNo { get; set; }
        [Column] public string DoctorName { get; set; }
        [Column] public string LocationID { get; set; }
        /// <summary>
        /// Nullable flag. In a LINQ to SQL query, rows holding null match neither IsRetire == true
        /// nor IsRetire == false.
        /// </summary>
        [Column] public bool? IsRetire { get; set; }
    }
}
