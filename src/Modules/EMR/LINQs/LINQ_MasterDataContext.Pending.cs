// TEMPORARY (issue 6): placeholders for what issues 4 (Master) and 5 (EMR master data) own, so that this
// branch builds and runs before they land on main. Delete each piece when its owner lands on main.
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    public partial class EMR_PatientLetter { [Column(IsPrimaryKey = true)] public string LetterID { get; set; } [Column] public bool? Active { get; set; } [Column] public string APPConfigID { get; set; } }
}
namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMR_PatientLetter
    {
        public static string GiveApprovaltoLeaveLetter(string status, string letterID, string RequestID, string remark, string status1) { return ""; }
    }
}
namespace BRARETRO.Modules.Master.LINQS
{
    [Table(Name = "dbo.Mst_TownshipView")] public partial class Mst_TownshipView { [Column] public string TownshipID { get; set; } [Column] public string TownshipCode { get; set; } [Column] public bool? Active { get; set; } }
    [Table(Name = "dbo.Mst_TownshipOffice")] public partial class Mst_TownshipOffice { [Column(IsPrimaryKey = true)] public string TownshipID { get; set; } [Column] public string TownshipCode { get; set; } }
    public partial class LINQ_MasterDataContext : DataContext
    {
        public LINQ_MasterDataContext() : base(System.Configuration.ConfigurationManager.ConnectionStrings["EMR_SS_SingleConnectionString"].ConnectionString) { }
        public Table<Mst_TownshipView> Mst_TownshipViews { get { return GetTable<Mst_TownshipView>(); } }
        public Table<Mst_TownshipOffice> Mst_TownshipOffices { get { return GetTable<Mst_TownshipOffice>(); } }
    }
}
