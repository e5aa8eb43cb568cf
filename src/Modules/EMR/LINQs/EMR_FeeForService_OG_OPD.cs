/*
 * Maps rows of dbo.EMR_FeeForService_OG_OPD, keyed by FeeForServiceID, for reading and writing
 * through a DataContext. It has the same columns as EMR_FeeForService_OPD except AccountHolder and
 * AccountNo, which this table does not map.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_FeeForService_OG_OPD")]
    public partial class EMR_FeeForService_OG_OPD
    {
        [Column(IsPrimaryKey = true)] public string FeeForServiceID { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string FeeForServiceNo { get; set; }
        [Column] public DateTime? FeeForServiceOn { get; set; }
        [Column] public DateTime? FromDate { get; set; }
        [Column] public string LastAction { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public string StationID { get; set; }
        [Column] public string Status { get; set; }
        [Column] public DateTime? ToDate { get; set; }
        /// <summary>
        /// TotalCost is read and written as a plain nullable column; the mapping does not compute
        /// it from item rows.
        /// </summary>
        [Column] public decimal? TotalCost { get; set; }
    }
}
