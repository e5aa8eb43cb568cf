/*
 * Maps rows of dbo.INV_MRVIew onto this class for LINQ to SQL queries, filling each property from
 * the column of the same name. No property is marked as primary key, so LINQ to SQL does not track
 * the identity of these rows. It also refuses to insert, update or delete them through
 * SubmitChanges.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.INV_MRVIew")]
    public partial class INV_MRVIew
    {
        [Column] public string ApprovedBy { get; set; }
        [Column] public string ApprovedRemark { get; set; }
        [Column] public string AprrovedByUser { get; set; }
        [Column] public string CreatedByCode { get; set; }
        [Column] public DateTime? MRDate { get; set; }
        [Column] public string MRID { get; set; }
        [Column] public string MRNo { get; set; }
        [Column] public string MRStatus { get; set; }
        [Column] public string MRType { get; set; }
        [Column] public string RequestByID { get; set; }
        [Column] public string RequestByUser { get; set; }
        [Column] public string RequestToID { get; set; }
        [Column] public string RequestToUser { get; set; }
        [Column] public string StationID { get; set; }
        [Column] public string StationName { get; set; }
        [Column] public string SuperApprovedBy { get; set; }
        [Column] public string SuperApprovedByUser { get; set; }
        /// <summary>
        /// Three-state flag: a query filter such as Active == true skips rows where the column is
        /// null.
        /// </summary>
        [Column] public bool? Active { get; set; }
    }
}
