// TEMPORARY (issue 6): placeholders for what issue 7 (EMR patients) owns, so that this branch builds and runs
// before it lands on main. Delete each piece when issue 7 lands on main.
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
