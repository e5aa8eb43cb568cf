/*
 * Maps rows of dbo.EMR_Insurance for LINQ to SQL: contact details, a discount field, a remark and
 * a status, plus the audit columns.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_Insurance")]
    public partial class EMR_Insurance
    {
        [Column] public bool? Active { get; set; }
        [Column] public string ContactEmail { get; set; }
        [Column] public string ContactInfo { get; set; }
        [Column] public string ContactPerson { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string DiscountMedicine { get; set; }
        [Column] public string InsuranceCode { get; set; }
        /// <summary>
        /// The only key, even though it sits mid-list; the order of properties has no effect, since
        /// each binds by name. The caller must set it before insert.
        /// </summary>
        [Column(IsPrimaryKey = true)] public string InsuranceID { get; set; }
        [Column] public string InsuranceName { get; set; }
        [Column] public string LastAction { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public string Status { get; set; }
    }
}
