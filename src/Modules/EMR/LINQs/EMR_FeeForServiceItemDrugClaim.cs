using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_FeeForServiceItemDrugClaim")]
    public partial class EMR_FeeForServiceItemDrugClaim
    {
        [Column(IsPrimaryKey = true)] public string FeeForServiceItemID { get; set; }
        [Column] public string InvoiceID { get; set; }
        [Column] public bool? Active { get; set; }
    }
}
