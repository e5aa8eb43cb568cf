/*
 * Maps the support-request table and its read-only view for LINQ to SQL. A support row refers to a
 * project by ProjectID and to a supporter by SupportByID. The view adds ProjectCode and
 * SupportName and drops most audit columns. SupportID is the key of the table class only, so
 * changes must go through TIC_Support.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.SYSTEM.LINQS
{
    [Table(Name = "dbo.TIC_Support")]
    public partial class TIC_Support
    {
        [Column(IsPrimaryKey = true)] public string SupportID { get; set; }
        [Column] public string SupportNo { get; set; }
        [Column] public DateTime? SupportDate { get; set; }
        [Column] public string ProjectID { get; set; }
        [Column] public string RequestByInfo { get; set; }
        [Column] public string SupportByID { get; set; }
        [Column] public string Module { get; set; }
        [Column] public string SupportType { get; set; }
        /// <summary>
        /// These are two separate nullable flags, and nothing in the mapping stops both or neither
        /// from being set.
        /// </summary>
        [Column] public bool? IsRemote { get; set; }
        [Column] public bool? IsSiteVisit { get; set; }
        /// <summary>
        /// This is a nullable 16-bit value, so it holds at most 32767, and it is null when the
        /// column is NULL.
        /// </summary>
        [Column] public short? Duration { get; set; }
        [Column] public string SupportDescription { get; set; }
        [Column] public string SupportStatus { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public string ApprovedBy { get; set; }
        /// <summary>
        /// ApprovedBy and ApprovedOn are each optional, and the mapping does not tie one to the
        /// other.
        /// </summary>
        [Column] public DateTime? ApprovedOn { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string LastAction { get; set; }
    }

    [Table(Name = "dbo.TIC_SupportView")]
    public partial class TIC_SupportView
    {
        [Column] public string SupportID { get; set; }
        [Column] public string SupportNo { get; set; }
        [Column] public DateTime? SupportDate { get; set; }
        [Column] public string ProjectID { get; set; }
        /// <summary>
        /// ProjectCode and SupportName exist only on the view, where they sit beside ProjectID and
        /// SupportByID.
        /// </summary>
        [Column] public string ProjectCode { get; set; }
        [Column] public string RequestByInfo { get; set; }
        [Column] public string SupportByID { get; set; }
        [Column] public string SupportName { get; set; }
        [Column] public string Module { get; set; }
        [Column] public string SupportType { get; set; }
        [Column] public bool? IsRemote { get; set; }
        [Column] public bool? IsSiteVisit { get; set; }
        [Column] public short? Duration { get; set; }
        [Column] public string SupportDescription { get; set; }
        [Column] public string SupportStatus { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public string ApprovedBy { get; set; }
        [Column] public DateTime? ApprovedOn { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
    }
}
