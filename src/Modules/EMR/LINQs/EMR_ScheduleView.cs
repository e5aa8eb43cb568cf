/*
 * Reads dbo.EMR_ScheduleView rows, pairing each schedule's columns with DoctorName,
 * SpecialityTitle and StationName. With no key member, the class cannot be inserted, updated or
 * deleted through LINQ to SQL.
 */
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_ScheduleView")]
    public partial class EMR_ScheduleView
    {
        [Column] public string ScheduleID { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedByCode { get; set; }
        [Column] public string DoctorID { get; set; }
        [Column] public string DoctorName { get; set; }
        [Column] public string Remark { get; set; }
        /// <summary>
        /// ScheduleNo is text, so ordering by it compares characters, not numbers: "10" sorts
        /// before "9".
        /// </summary>
        [Column] public string ScheduleNo { get; set; }
        [Column] public string SpecialityID { get; set; }
        [Column] public string SpecialityTitle { get; set; }
        [Column] public string StationID { get; set; }
        [Column] public string StationName { get; set; }
        [Column] public string Status { get; set; }
    }
}
