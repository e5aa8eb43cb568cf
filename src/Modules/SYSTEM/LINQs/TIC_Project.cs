/*
 * Maps the project table and its read-only view for LINQ to SQL, with ProjectID as the key on the
 * table class only. The view adds CompanyName and Priority, which the table class does not have.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.SYSTEM.LINQS
{
    [Table(Name = "dbo.TIC_Project")]
    public partial class TIC_Project
    {
        [Column(IsPrimaryKey = true)] public string ProjectID { get; set; }
        [Column] public string ProjectCode { get; set; }
        [Column] public string ProjectTitle { get; set; }
        [Column] public DateTime? StartOn { get; set; }
        [Column] public DateTime? EndOn { get; set; }
        /// <summary>
        /// CompanyID is a plain string here, and the company's name is read through the view's
        /// CompanyName.
        /// </summary>
        [Column] public string CompanyID { get; set; }
        [Column] public string ProjectType { get; set; }
        [Column] public string ProjectStatus { get; set; }
        [Column] public string Description { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string LastAction { get; set; }
    }

    [Table(Name = "dbo.TIC_ProjectView")]
    public partial class TIC_ProjectView
    {
        [Column] public string ProjectID { get; set; }
        [Column] public string ProjectCode { get; set; }
        [Column] public string ProjectTitle { get; set; }
        /// <summary>
        /// StartOn and EndOn are non-nullable here but nullable on TIC_Project. Every row read
        /// through this view must therefore have both dates set for materialization to succeed.
        /// </summary>
        [Column] public DateTime StartOn { get; set; }
        [Column] public DateTime EndOn { get; set; }
        [Column] public string CompanyID { get; set; }
        [Column] public string CompanyName { get; set; }
        [Column] public string ProjectType { get; set; }
        [Column] public string ProjectStatus { get; set; }
        [Column] public string Description { get; set; }
        [Column] public string Remark { get; set; }
        /// <summary>
        /// Priority appears only on the view, and TIC_Project, which takes the writes, has no such
        /// property.
        /// </summary>
        [Column] public string Priority { get; set; }
        [Column] public bool? Active { get; set; }
    }
}
