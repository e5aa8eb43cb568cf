/*
 * Maps dbo.INV_StockException to an editable LINQ to SQL entity whose key is StockExceptionID.
 * Every other column is a string or a nullable value type, so a null in the database loads without
 * error.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.INV_StockException")]
    public partial class INV_StockException
    {
        /// <summary>
        /// This key drives identity tracking and the WHERE clause of updates and deletes. It is not
        /// marked as generated by the database, so it must be assigned and unique before
        /// InsertOnSubmit.
        /// </summary>
        [Column(IsPrimaryKey = true)] public string StockExceptionID { get; set; }
        [Column] public DateTime? Date { get; set; }
        [Column] public string Description { get; set; }
        [Column] public string ExceptionNo { get; set; }
        [Column] public string ExceptionType { get; set; }
        [Column] public string FromLocation { get; set; }
        [Column] public string FromStation { get; set; }
        [Column] public string RequestBy { get; set; }
        [Column] public DateTime? RequestOn { get; set; }
        [Column] public string Status { get; set; }
        [Column] public string StatusBy { get; set; }
        [Column] public DateTime? StatusOn { get; set; }
        [Column] public string ToLocation { get; set; }
        [Column] public string ToStation { get; set; }
        [Column] public string UserName { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string LastAction { get; set; }
    }
}
