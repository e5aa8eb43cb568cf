/*
 * Maps FAQ entries and their view for LINQ to SQL. Each entry stores its category, crop, question
 * and answer twice, once in a plain column and once in a matching _Uni column, along with the user
 * who entered it and a Publish flag. Zalmefen_Faq has the key and takes writes. Zalmefen_FaqView
 * carries the same fields without the audit columns, for reads.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.Zalmefen.LINQs
{
    [Table(Name = "dbo.Zalmefen_Faq")]
    public partial class Zalmefen_Faq
    {
        [Column(IsPrimaryKey = true)] public string FaqID { get; set; }
        [Column] public string Category { get; set; }
        [Column] public string Category_Uni { get; set; }
        [Column] public string Crop { get; set; }
        [Column] public string Crop_Uni { get; set; }
        [Column] public string Question { get; set; }
        [Column] public string Question_Uni { get; set; }
        [Column] public string Answer { get; set; }
        [Column] public string Answer_Uni { get; set; }
        /// <summary>
        /// UserID is a non-nullable int, so a NULL in the database throws on load, and an unset
        /// value inserts as 0.
        /// </summary>
        [Column] public int UserID { get; set; }
        [Column] public string UserName { get; set; }
        [Column] public DateTime? EntryDateTime { get; set; }
        /// <summary>
        /// Publish is a plain bool beside the nullable Active, so the two flags are independent: a
        /// row can be Active yet unpublished, and Publish cannot hold NULL.
        /// </summary>
        [Column] public bool Publish { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string LastAction { get; set; }
    }

    [Table(Name = "dbo.Zalmefen_FaqView")]
    public partial class Zalmefen_FaqView
    {
        [Column] public string FaqID { get; set; }
        [Column] public string Category { get; set; }
        [Column] public string Category_Uni { get; set; }
        [Column] public string Crop { get; set; }
        [Column] public string Crop_Uni { get; set; }
        [Column] public string Question { get; set; }
        [Column] public string Question_Uni { get; set; }
        [Column] public string Answer { get; set; }
        [Column] public string Answer_Uni { get; set; }
        [Column] public int UserID { get; set; }
        [Column] public string UserName { get; set; }
        [Column] public DateTime? EntryDateTime { get; set; }
        [Column] public bool Publish { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public bool? Active { get; set; }
    }
}
