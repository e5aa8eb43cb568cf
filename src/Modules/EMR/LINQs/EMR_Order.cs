/*
 * Maps rows of table dbo.EMR_Order for LINQ to SQL, with OrderID as the key used for change
 * tracking and updates. Each property maps to the column it is named after.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_Order")]
    public partial class EMR_Order
    {
        /// <summary>
        /// Key string: within one DataContext, rows with equal OrderID are returned as the same
        /// tracked object.
        /// </summary>
        [Column(IsPrimaryKey = true)] public string OrderID { get; set; }
        [Column] public string OrderNo { get; set; }
        [Column] public string PatientID { get; set; }
        [Column] public DateTime? StartOn { get; set; }
        [Column] public string OrderStatus { get; set; }
        [Column] public string ReferenceType { get; set; }
        [Column] public string ReferenceID { get; set; }
        [Column] public bool? PrintLeaveLetter { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string LastAction { get; set; }
    }
}
