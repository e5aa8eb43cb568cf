/*
 * Read shape for dbo.Mst_OperatorView. It mirrors Mst_Operator without the modified and
 * last-action columns, with CreatedByCode in place of CreatedBy. No primary key is marked, so it
 * is query-only.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.Mst_OperatorView")]
    public partial class Mst_OperatorView
    {
        [Column] public bool? Active { get; set; }
        [Column] public string Address { get; set; }
        [Column] public string ContactInfo { get; set; }
        [Column] public string CreatedByCode { get; set; }
        /// <summary>
        /// Non-nullable here though nullable on Mst_Operator, so a NULL value makes loading the row
        /// throw.
        /// </summary>
        [Column] public DateTime CreatedOn { get; set; }
        [Column] public string Email { get; set; }
        [Column] public string EmergencyContact { get; set; }
        [Column] public bool? Gender { get; set; }
        [Column] public string OperatorCode { get; set; }
        [Column] public string OperatorID { get; set; }
        [Column] public string OperatorName { get; set; }
        [Column] public string OperatorType { get; set; }
        [Column] public string Qualification { get; set; }
        [Column] public string Speciality { get; set; }
        [Column] public string Status { get; set; }
        [Column] public string Title { get; set; }
    }
}
