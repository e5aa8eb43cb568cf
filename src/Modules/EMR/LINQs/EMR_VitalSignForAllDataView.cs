/*
 * Reads dbo.EMR_VitalSignForAllDataView, which repeats every EMR_VitalSign column and adds
 * VisitNo, PatientNo and PatientName. No member is a key, so the class is query-only, and LINQ to
 * SQL does not track its objects for changes.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_VitalSignForAllDataView")]
    public partial class EMR_VitalSignForAllDataView
    {
        [Column] public bool? Active { get; set; }
        [Column] public string VisitID { get; set; }
        /// <summary>
        /// VitalSignID is not declared a key here. Two queries yield distinct objects for the same
        /// row, and changes made to them are never written back.
        /// </summary>
        [Column] public string VitalSignID { get; set; }
        [Column] public string Status { get; set; }
        /// <summary>
        /// Measurements stay strings as in the table. A query comparing them compares text, so
        /// numeric filters must parse the values after loading.
        /// </summary>
        [Column] public string Weight { get; set; }
        [Column] public string Height { get; set; }
        [Column] public string BMI { get; set; }
        [Column] public string BSA { get; set; }
        [Column] public string Temperature { get; set; }
        [Column] public string Pulse { get; set; }
        [Column] public string Respiratory { get; set; }
        [Column] public string Systolic { get; set; }
        [Column] public string Diastolic { get; set; }
        [Column] public string Waist { get; set; }
        [Column] public string Oxygen { get; set; }
        [Column] public string Pain { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string LastAction { get; set; }
        [Column] public string ShortIndex { get; set; }
        [Column] public string MeanArterialPressure { get; set; }
        [Column] public string PulsePressure { get; set; }
        [Column] public string TypeID { get; set; }
        [Column] public string Height_ft { get; set; }
        [Column] public string Height_inches { get; set; }
        [Column] public DateTime? VitalSignOn { get; set; }
        [Column] public string VisitNo { get; set; }
        [Column] public string PatientNo { get; set; }
        [Column] public string PatientName { get; set; }
    }
}
