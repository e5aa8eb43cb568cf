// TEMPORARY (issue 6): placeholders for what issues 4 (Master) and 5 (EMR master data) own, so that this
// branch builds and runs before they land on main. Delete each piece when its owner lands on main.
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    public partial class Mst_Brand { }
    public partial class Mst_BrandView { }
    public partial class EMR_ItemBarcode { }
    public partial class EMR_ItemBarcodeView { }
    public partial class EMR_ItemUOM { }
    public partial class EMR_ItemUOMView { }
    public partial class EMR_ItemUOMConversion { }
    public partial class EMR_ItemUOMConversionView { }
    public partial class Mst_Operator { }
    public partial class Mst_OperatorView { }
    public partial class EMR_ItemPrice { }
    public partial class EMR_ItemPriceView { }
    public partial class EMR_Insurance { }
    public partial class EMR_InsuranceView { }
    public partial class Mst_ItemGroup { }
    public partial class Mst_ItemGroupView { }
    public partial class EMR_AllergyType { }
    public partial class EMR_AllergyTypeGroup { }
    public partial class EMR_AllergyTypeGroupView { }
    public partial class EMR_AllergyTypeView { }
    public partial class Mst_CurrencyExchange { }
    public partial class Mst_CurrencyExchangeView { }
    public partial class Mst_Manufacturer { }
    public partial class Mst_ManufacturerView { }
    public partial class Mst_Supplier { }
    public partial class Mst_SupplierView { }
    public partial class Mst_Country { }
    public partial class Mst_CountryView { }
    public partial class Mst_Nationality { }
    public partial class Mst_NationalityView { }
    public partial class Mst_NRCState { }
    public partial class Mst_NRCTownship { }
    [Table(Name = "dbo.SysUserView")] public partial class Sys_UserView { [Column] public string UserID { get; set; } [Column] public string RoleName { get; set; } [Column] public bool? Active { get; set; } [Column] public string UserName { get; set; } }
    [Table(Name = "dbo.SysUser")] public partial class Sys_User { [Column(IsPrimaryKey = true)] public string UserID { get; set; } [Column] public string DepartmentID { get; set; } [Column] public bool? Active { get; set; } }
    [Table(Name = "dbo.EMR_Item")] public partial class EMR_Item { [Column(IsPrimaryKey = true)] public string ItemID { get; set; } [Column] public string ItemType { get; set; } [Column] public string ClinicTypeID { get; set; } [Column] public bool? Active { get; set; } }
    [Table(Name = "dbo.EMR_ItemVIew")] public partial class EMR_ItemVIew { [Column] public string ItemID { get; set; } [Column] public string ItemType { get; set; } [Column] public string ClinicTypeID { get; set; } [Column] public bool? Active { get; set; } [Column] public string ItemName { get; set; } }
    public partial class EMR_PatientLetter { [Column(IsPrimaryKey = true)] public string LetterID { get; set; } [Column] public bool? Active { get; set; } [Column] public string APPConfigID { get; set; } }
    public partial class EMR_CountryView { [Column] public string CountryID { get; set; } [Column] public string CountryName { get; set; } [Column] public bool? Active { get; set; } }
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
