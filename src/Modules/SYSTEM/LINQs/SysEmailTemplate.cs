/*
 * Maps the SysEmailTemplate table and the SysEmailTemplateView view for LINQ to SQL. Templates are
 * stored and edited through the table class, keyed on EmailTemplateID, which holds a number,
 * title, status, body, remark and the audit columns. The view exposes the same content columns
 * without audit fields or a key, so it is only read.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.SYSTEM.LINQS
{
    [Table(Name = "dbo.SysEmailTemplate")]
    public partial class SysEmailTemplate
    {
        [Column(IsPrimaryKey = true)] public string EmailTemplateID { get; set; }
        [Column] public string EmailTemplateNo { get; set; }
        [Column] public string Title { get; set; }
        /// <summary>
        /// Status is plain text, so comparisons against it depend on the exact stored spelling.
        /// </summary>
        [Column] public string Status { get; set; }
        [Column] public string EmailBody { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string LastAction { get; set; }
    }

    [Table(Name = "dbo.SysEmailTemplateView")]
    public partial class SysEmailTemplateView
    {
        [Column] public string EmailTemplateID { get; set; }
        [Column] public string EmailTemplateNo { get; set; }
        [Column] public string Title { get; set; }
        [Column] public string Status { get; set; }
        [Column] public string EmailBody { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public bool? Active { get; set; }
    }
}
