/*
 * Reads rows of dbo.EMR_InsuranceView. With no key declared, these objects can be queried but
 * never submitted back.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_InsuranceView")]
    public partial class EMR_InsuranceView
    {
        [Column] public bool? Active { get; set; }
        [Column] public string ContactEmail { get; set; }
        [Column] public string ContactInfo { get; set; }
        [Column] public string ContactPerson { get; set; }
        /// <summary>
        /// Unlike CreatedOn on EMR_Insurance, this property is non-nullable, so a NULL in this
        /// column makes LINQ to SQL throw while materializing the row.
        /// </summary>
        [Column] public DateTime CreatedOn { get; set; }
        [Column] public string DiscountMedicine { get; set; }
        [Column] public string InsuranceCode { get; set; }
        [Column] public string InsuranceID { get; set; }
        [Column] public string InsuranceName { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public string Status { get; set; }
    }
}
