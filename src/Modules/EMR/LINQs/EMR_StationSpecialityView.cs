/*
 * Reads dbo.EMR_StationSpecialityView: station speciality links with the speciality's titles, code
 * number, group name, description and ShowSeq, plus StationCode. It has no key member, so it
 * supports reads only.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_StationSpecialityView")]
    public partial class EMR_StationSpecialityView
    {
        [Column] public string StationSpecialityID { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedByCode { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string Description { get; set; }
        /// <summary>
        /// ShowSeq is a decimal rather than an integer, so a value like 1.5 orders between 1 and 2.
        /// </summary>
        [Column] public decimal? ShowSeq { get; set; }
        [Column] public string SpecialityCodeNo { get; set; }
        [Column] public string SpecialityGroupName { get; set; }
        [Column] public string SpecialityID { get; set; }
        [Column] public string SpecialityTitle { get; set; }
        [Column] public string SpecialityTitleMM { get; set; }
        [Column] public string StationCode { get; set; }
        [Column] public string StationID { get; set; }
        [Column] public string Status { get; set; }
    }
}
