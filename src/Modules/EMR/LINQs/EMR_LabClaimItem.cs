using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_LabClaimItem")]
    public partial class EMR_LabClaimItem
    {
        [Column(IsPrimaryKey = true)] public string LabClaimItemID { get; set; }
        [Column] public string InvoiceID { get; set; }
        [Column] public bool? Active { get; set; }
    }
}
