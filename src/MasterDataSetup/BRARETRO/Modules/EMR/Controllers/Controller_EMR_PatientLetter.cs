using System.Runtime.CompilerServices;
using BRARETRO.Models;
using System.Web;
using System.Web.Http;
using BRARETRO.Classes;
using BRARETRO.Code.Core;
using Microsoft.CSharp.RuntimeBinder;
using System.Web.Http.Results;
using EXCEL = Microsoft.Office.Interop.Excel;
using System.Security.Cryptography;
using BRARETRO.Resources;
using System.Data.Linq;


namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMR_PatientLetter
    { 
        private static string AccessProgramCode = "MASTER";
    }
}
