/*
 * Holds one part of a partial controller class, adding a single static program code string.
 */
using System.Runtime.CompilerServices;
using System.Web;
using Microsoft.CSharp.RuntimeBinder;
using System.Security.Cryptography;
using System.Data.Linq;


namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMR_PatientLetter
    { 
        /// <summary>
        /// Static and not readonly, so any code in this class can reassign it, and every instance
        /// sees the change.
        /// </summary>
        private static string AccessProgramCode = "MASTER";
    }
}
