/*
 * Row shape with no Table attribute, filled by column name from a result set. requestedDate is
 * non-nullable, so a NULL there makes the row fail to load.
 */
using System;
using System.Data.Linq.Mapping;
namespace BRARETRO.Modules.EMR.LINQs
{
    public partial class spGetEnrolledListResult
    {
        [Column] public string clinicName { get; set; }
        [Column] public string enrolledpaymentno { get; set; }
        [Column] public string medicalReimbursementType { get; set; }
        [Column] public string paymentnoCode { get; set; }
        [Column] public decimal? reimbursementAmount { get; set; }
        [Column] public DateTime requestedDate { get; set; }
    }
}
