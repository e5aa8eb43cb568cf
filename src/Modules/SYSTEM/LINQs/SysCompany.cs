/*
 * Maps the SysCompany table and the SysCompanyView view for LINQ to SQL. The table class is keyed
 * on CompanyID. It holds the company's code, name, brand and contact text, a Tax value, default
 * email client, port, addresses and password, web links and a logo id, plus the audit columns. The
 * view class repeats the data columns without audit fields or a key. That lets it be queried but
 * not saved.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.SYSTEM.LINQS
{
    [Table(Name = "dbo.SysCompany")]
    public partial class SysCompany
    {
        [Column(IsPrimaryKey = true)] public string CompanyID { get; set; }
        [Column] public string CompanyCode { get; set; }
        [Column] public string CompanyName { get; set; }
        [Column] public string BrandInfo { get; set; }
        [Column] public string ContactInformation { get; set; }
        /// <summary>
        /// Tax is decimal?, so lifted arithmetic returns null when the column is NULL. For example,
        /// 100m * Tax gives null, not 100.
        /// </summary>
        [Column] public decimal? Tax { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public string DefaultEmailClient { get; set; }
        /// <summary>
        /// DefaultEmailClientPort is int?, so a company with no port reads back as null. Code
        /// needing a number must supply one.
        /// </summary>
        [Column] public int? DefaultEmailClientPort { get; set; }
        [Column] public string DefaultEmailAddress { get; set; }
        [Column] public string DefaultEmailCCAddress { get; set; }
        [Column] public string DefaultEmailPassword { get; set; }
        [Column] public string DefaultFacebook { get; set; }
        [Column] public string DefaultWebsite { get; set; }
        [Column] public string LogoPhotoId { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string LastAction { get; set; }
    }

    [Table(Name = "dbo.SysCompanyView")]
    public partial class SysCompanyView
    {
        [Column] public string CompanyID { get; set; }
        [Column] public string CompanyCode { get; set; }
        [Column] public string CompanyName { get; set; }
        [Column] public string BrandInfo { get; set; }
        [Column] public string ContactInformation { get; set; }
        [Column] public decimal? Tax { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public string DefaultEmailClient { get; set; }
        [Column] public int? DefaultEmailClientPort { get; set; }
        [Column] public string DefaultEmailAddress { get; set; }
        [Column] public string DefaultEmailCCAddress { get; set; }
        [Column] public string DefaultEmailPassword { get; set; }
        [Column] public string DefaultFacebook { get; set; }
        [Column] public string DefaultWebsite { get; set; }
        [Column] public string LogoPhotoId { get; set; }
    }
}
