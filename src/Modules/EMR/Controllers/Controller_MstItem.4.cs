/*
 * Gives Controller_MstItem an empty constructor, a static access program code of "MASTER" shared
 * across all instances, and a nested AmountModel holding a clinic type name.
 */
using BRARETRO.Modules.EMR.LINQs;
using System.Collections.Concurrent;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_MstItem
    {
        public Controller_MstItem()
        {

        }

        private static string AccessProgramCode = "MASTER";

        public class AmountModel
        {
            public string ClinicTypeName;
        }
    }
}
