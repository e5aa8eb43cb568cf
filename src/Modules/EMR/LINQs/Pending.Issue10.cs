// TEMPORARY (issue 10): placeholders for what issue 7 (EMR patients) owns, so that this branch builds before they land on main; the columns as their
// branches map them. Delete each piece when its owner lands on main.
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMR_PatientLetter
    {
        public static string GenerateLetterNo(string letterTypeID) { return BRARETRO.Controllers.Controller_RunningNo.GetNewRunningCode(letterTypeID, ""); }
    }
    public partial class ContController_EMR_Patient_ID
    {
        public static string GetPatientInfoByPatientNo(string PatientNo, string RequestID, string LocationID) { return "Success~" + PatientNo; }
    }
}
