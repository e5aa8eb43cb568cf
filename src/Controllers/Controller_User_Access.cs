/*
 * Decides whether a user may take a CRUD action on a program by joining the user's role to that
 * role's program rights. An inactive user or program, or an unknown program code, yields no row
 * and so false.
 */
using System.Linq;
using BRARETRO.Modules.SYSTEM.LINQS;

namespace BRARETRO.Controllers
{
    public class Controller_User_Access
    {
        // Answers from the user's role: the program with that code and the role's Sys_UserRoleProgram row.
        public static bool CheckProgramAccess(string program_code, string user_id, string action)
        {
            LINQ_SYSTEMDataContext dob = new LINQ_SYSTEMDataContext();

            // FirstOrDefault reads just one rights row, so if a role has several rows for the same
            // program, only the first one decides.
            var rights = (from u in dob.SysUsers
                          join r in dob.Sys_UserRolePrograms on u.RoleID equals r.RoleID
                          join p in dob.SysPrograms on r.ProgramID equals p.SysProgramID
                          where u.UserID == user_id && u.Active == true && p.ProgramCode == program_code && p.Active == true
                          select r).FirstOrDefault();

            if (rights == null) return false;

            // Action names are case-sensitive. Any other text, e.g. "Read", is denied, and so is a
            // null flag, because each test is == true.
            switch (action)
            {
                case "read": return rights.AllowView == true;
                case "create": return rights.AllowCreate == true;
                case "update": return rights.AllowUpdate == true;
                case "delete": return rights.AllowDelete == true;
                default: return false;
            }
        }
    }
}
