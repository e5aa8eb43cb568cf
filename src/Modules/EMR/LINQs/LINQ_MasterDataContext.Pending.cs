// TEMPORARY (issue 6): placeholders for the LINQ_MasterDataContext entity classes that issue 5 (EMR master data)
// owns, so that this branch builds before issue 5 lands on main. Delete this file when merging main with issue 5 in.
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
    public partial class Sys_User { }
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
    public partial class EMR_Item { }
    public partial class Sys_UserView { }
    public partial class EMR_ItemVIew { }
}
