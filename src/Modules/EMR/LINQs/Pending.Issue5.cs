// TEMPORARY (issue 5): placeholders for what issue 6 (EMR clinics) owns, so that this branch builds and runs
// before it lands on main. Delete each piece when issue 6 lands on main. Also the stock balance of issue 10 (inventory).
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Reflection;

namespace BRARETRO.Modules.EMR.LINQs
{
    public partial class DashBoardClinicCountResult { }
    public partial class EMR_DotorSpeciality { }
    public partial class EMR_DotorSpecialityView { }
    public partial class EMR_Speciality { }
    public partial class EMR_SpecialityView { }
    public partial class EMR_SpecialityGroup { }
    public partial class EMR_SpecialityGroupView { }
    [Table(Name = "dbo.Mst_ClinicType")]
    public partial class Mst_ClinicType
    {
        [Column(IsPrimaryKey = true)] public string ClinicTypeID { get; set; }
        [Column] public string ClinicTypeName { get; set; }
        [Column] public bool? Active { get; set; }
    }
    public partial class EMR_StationUserView
    {
        [Column] public string StationID { get; set; }
        [Column] public string UserID { get; set; }
        [Column] public bool Active { get; set; }
    }
    public partial class EMR_StationView
    {
        [Column] public string StationID { get; set; }
        [Column] public string StationName { get; set; }
        [Column] public string ClinicTypeID { get; set; }
        [Column] public string ClinicTypeName { get; set; }
        [Column] public string CountryID { get; set; }
        [Column] public bool? Active { get; set; }
    }
    public partial class EMR_StationItem
    {
        [Column(IsPrimaryKey = true)] public string StationItemID { get; set; }
        [Column] public string ItemID { get; set; }
        [Column] public string StationID { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string LastAction { get; set; }
    }
    // issue 10 (inventory)
    public partial class LINQ_INVDataContext : DataContext
    {
        public LINQ_INVDataContext() : base(System.Configuration.ConfigurationManager.ConnectionStrings["EMR_SS_SingleConnectionString"].ConnectionString) { }
        [Function(Name = "dbo.INV_Stock_BalanceCheck")]
        public ISingleResult<INV_Stock_BalanceCheckResult> INV_Stock_BalanceCheck([Parameter(DbType = "Date")] DateTime? fromdate, [Parameter(DbType = "NVarChar(50)")] string itemid, [Parameter(DbType = "NVarChar(50)")] string locationid)
        {
            return (ISingleResult<INV_Stock_BalanceCheckResult>)ExecuteMethodCall(this, (MethodInfo)MethodBase.GetCurrentMethod(), fromdate, itemid, locationid).ReturnValue;
        }
    }
    public partial class INV_Stock_BalanceCheckResult
    {
        [Column] public decimal Opening { get; set; }
    }
    public partial class Mst_ClinicTypeView { }
    public partial class Mst_Doctor { }
    public partial class Mst_DoctorView { }
    public partial class Mst_Location { }
    public partial class Mst_LocationView { }
    public partial class Mst_SpecialistType { }
    public partial class Mst_SpecialistTypeView { }
}
namespace BRARETRO.Modules.EMR.Controllers
{
    // The stations and clinic types of a user with no station (as the administrator): what issue 6's controller answers for it.
    public partial class Controller_EMR_Station
    {
        public static List<string> GetClinicTypeList(string UserID) { return new List<string> { "" }; }
        public static string IsCapitationCA(string UserID) { return "false"; }
        public static List<string> GetStation(string UserID) { return new List<string>(); }
    }
}
