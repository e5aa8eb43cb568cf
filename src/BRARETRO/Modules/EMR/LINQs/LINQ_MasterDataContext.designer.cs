#pragma warning disable 1591

namespace BRARETRO.Modules.EMR.LINQs
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Reflection;
	using System.Linq.Expressions;
	
	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="EMR_SS_SSB")]
	public partial class LINQ_MasterDataContext : System.Data.Linq.DataContext
	{
		
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    #endregion
		
		public LINQ_MasterDataContext() : 
				base(global::System.Configuration.ConfigurationManager.ConnectionStrings["EMR_SS_SingleConnectionString"].ConnectionString, mappingSource)
		{
			OnCreated();
		}
		
		public LINQ_MasterDataContext(string connection) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public LINQ_MasterDataContext(System.Data.IDbConnection connection) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public LINQ_MasterDataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public LINQ_MasterDataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public System.Data.Linq.Table<Mst_Brand> Mst_Brands
		{
			get
			{
				return this.GetTable<Mst_Brand>();
			}
		}
		
		public System.Data.Linq.Table<Mst_BrandView> Mst_BrandViews
		{
			get
			{
				return this.GetTable<Mst_BrandView>();
			}
		}
		
		public System.Data.Linq.Table<EMR_ItemBarcode> EMR_ItemBarcodes
		{
			get
			{
				return this.GetTable<EMR_ItemBarcode>();
			}
		}
		
		public System.Data.Linq.Table<EMR_ItemBarcodeView> EMR_ItemBarcodeViews
		{
			get
			{
				return this.GetTable<EMR_ItemBarcodeView>();
			}
		}
		
		public System.Data.Linq.Table<EMR_ItemUOM> EMR_ItemUOMs
		{
			get
			{
				return this.GetTable<EMR_ItemUOM>();
			}
		}
		
		public System.Data.Linq.Table<EMR_ItemUOMView> EMR_ItemUOMViews
		{
			get
			{
				return this.GetTable<EMR_ItemUOMView>();
			}
		}
		
		public System.Data.Linq.Table<EMR_ItemUOMConversion> EMR_ItemUOMConversions
		{
			get
			{
				return this.GetTable<EMR_ItemUOMConversion>();
			}
		}
		
		public System.Data.Linq.Table<EMR_ItemUOMConversionView> EMR_ItemUOMConversionViews
		{
			get
			{
				return this.GetTable<EMR_ItemUOMConversionView>();
			}
		}
		
		public System.Data.Linq.Table<Mst_Operator> Mst_Operators
		{
			get
			{
				return this.GetTable<Mst_Operator>();
			}
		}
		
		public System.Data.Linq.Table<Mst_OperatorView> Mst_OperatorViews
		{
			get
			{
				return this.GetTable<Mst_OperatorView>();
			}
		}
		
		public System.Data.Linq.Table<Sys_User> Sys_Users
		{
			get
			{
				return this.GetTable<Sys_User>();
			}
		}
		
		public System.Data.Linq.Table<Sys_UserView> Sys_UserViews
		{
			get
			{
				return this.GetTable<Sys_UserView>();
			}
		}
		
		public System.Data.Linq.Table<EMR_ItemPrice> EMR_ItemPrices
		{
			get
			{
				return this.GetTable<EMR_ItemPrice>();
			}
		}
		
		public System.Data.Linq.Table<EMR_ItemPriceView> EMR_ItemPriceViews
		{
			get
			{
				return this.GetTable<EMR_ItemPriceView>();
			}
		}
		
		public System.Data.Linq.Table<EMR_Insurance> EMR_Insurances
		{
			get
			{
				return this.GetTable<EMR_Insurance>();
			}
		}
		
		public System.Data.Linq.Table<EMR_InsuranceView> EMR_InsuranceViews
		{
			get
			{
				return this.GetTable<EMR_InsuranceView>();
			}
		}
		
		public System.Data.Linq.Table<Mst_ItemGroupView> Mst_ItemGroupViews
		{
			get
			{
				return this.GetTable<Mst_ItemGroupView>();
			}
		}
		
		public System.Data.Linq.Table<Mst_ItemGroup> Mst_ItemGroups
		{
			get
			{
				return this.GetTable<Mst_ItemGroup>();
			}
		}
		
		public System.Data.Linq.Table<EMR_SpecialityGroup> EMR_SpecialityGroups
		{
			get
			{
				return this.GetTable<EMR_SpecialityGroup>();
			}
		}
		
		public System.Data.Linq.Table<EMR_SpecialityGroupView> EMR_SpecialityGroupViews
		{
			get
			{
				return this.GetTable<EMR_SpecialityGroupView>();
			}
		}
		
		public System.Data.Linq.Table<EMR_AllergyType> EMR_AllergyTypes
		{
			get
			{
				return this.GetTable<EMR_AllergyType>();
			}
		}
		
		public System.Data.Linq.Table<EMR_AllergyTypeGroup> EMR_AllergyTypeGroups
		{
			get
			{
				return this.GetTable<EMR_AllergyTypeGroup>();
			}
		}
		
		public System.Data.Linq.Table<EMR_AllergyTypeGroupView> EMR_AllergyTypeGroupViews
		{
			get
			{
				return this.GetTable<EMR_AllergyTypeGroupView>();
			}
		}
		
		public System.Data.Linq.Table<EMR_AllergyTypeView> EMR_AllergyTypeViews
		{
			get
			{
				return this.GetTable<EMR_AllergyTypeView>();
			}
		}
		
		public System.Data.Linq.Table<Mst_CurrencyExchange> Mst_CurrencyExchanges
		{
			get
			{
				return this.GetTable<Mst_CurrencyExchange>();
			}
		}
		
		public System.Data.Linq.Table<Mst_CurrencyExchangeView> Mst_CurrencyExchangeViews
		{
			get
			{
				return this.GetTable<Mst_CurrencyExchangeView>();
			}
		}
		
		public System.Data.Linq.Table<Mst_Manufacturer> Mst_Manufacturers
		{
			get
			{
				return this.GetTable<Mst_Manufacturer>();
			}
		}
		
		public System.Data.Linq.Table<Mst_ManufacturerView> Mst_ManufacturerViews
		{
			get
			{
				return this.GetTable<Mst_ManufacturerView>();
			}
		}
		
		public System.Data.Linq.Table<Mst_SupplierView> Mst_SupplierViews
		{
			get
			{
				return this.GetTable<Mst_SupplierView>();
			}
		}
		
		public System.Data.Linq.Table<Mst_Supplier> Mst_Suppliers
		{
			get
			{
				return this.GetTable<Mst_Supplier>();
			}
		}
		
		public System.Data.Linq.Table<EMR_DotorSpeciality> EMR_DotorSpecialities
		{
			get
			{
				return this.GetTable<EMR_DotorSpeciality>();
			}
		}
		
		public System.Data.Linq.Table<EMR_DotorSpecialityView> EMR_DotorSpecialityViews
		{
			get
			{
				return this.GetTable<EMR_DotorSpecialityView>();
			}
		}
		
		public System.Data.Linq.Table<Mst_Country> Mst_Countries
		{
			get
			{
				return this.GetTable<Mst_Country>();
			}
		}
		
		public System.Data.Linq.Table<Mst_CountryView> Mst_CountryViews
		{
			get
			{
				return this.GetTable<Mst_CountryView>();
			}
		}
		
		public System.Data.Linq.Table<EMR_Speciality> EMR_Specialities
		{
			get
			{
				return this.GetTable<EMR_Speciality>();
			}
		}
		
		public System.Data.Linq.Table<EMR_SpecialityView> EMR_SpecialityViews
		{
			get
			{
				return this.GetTable<EMR_SpecialityView>();
			}
		}
		
		public System.Data.Linq.Table<Mst_Nationality> Mst_Nationalities
		{
			get
			{
				return this.GetTable<Mst_Nationality>();
			}
		}
		
		public System.Data.Linq.Table<Mst_NationalityView> Mst_NationalityViews
		{
			get
			{
				return this.GetTable<Mst_NationalityView>();
			}
		}
		
		public System.Data.Linq.Table<Mst_SpecialistType> Mst_SpecialistTypes
		{
			get
			{
				return this.GetTable<Mst_SpecialistType>();
			}
		}
		
		public System.Data.Linq.Table<Mst_SpecialistTypeView> Mst_SpecialistTypeViews
		{
			get
			{
				return this.GetTable<Mst_SpecialistTypeView>();
			}
		}
		
		public System.Data.Linq.Table<Mst_NRCState> Mst_NRCStates
		{
			get
			{
				return this.GetTable<Mst_NRCState>();
			}
		}
		
		public System.Data.Linq.Table<Mst_NRCTownship> Mst_NRCTownships
		{
			get
			{
				return this.GetTable<Mst_NRCTownship>();
			}
		}
		
		public System.Data.Linq.Table<Mst_Doctor> Mst_Doctors
		{
			get
			{
				return this.GetTable<Mst_Doctor>();
			}
		}
		
		public System.Data.Linq.Table<Mst_DoctorView> Mst_DoctorViews
		{
			get
			{
				return this.GetTable<Mst_DoctorView>();
			}
		}
		
		public System.Data.Linq.Table<EMR_ItemVIew> EMR_ItemVIews
		{
			get
			{
				return this.GetTable<EMR_ItemVIew>();
			}
		}
		
		public System.Data.Linq.Table<EMR_Item> EMR_Items
		{
			get
			{
				return this.GetTable<EMR_Item>();
			}
		}
		
		public System.Data.Linq.Table<Mst_ClinicType> Mst_ClinicTypes
		{
			get
			{
				return this.GetTable<Mst_ClinicType>();
			}
		}
		
		public System.Data.Linq.Table<Mst_ClinicTypeView> Mst_ClinicTypeViews
		{
			get
			{
				return this.GetTable<Mst_ClinicTypeView>();
			}
		}
		
		public System.Data.Linq.Table<Mst_Location> Mst_Locations
		{
			get
			{
				return this.GetTable<Mst_Location>();
			}
		}
		
		public System.Data.Linq.Table<Mst_LocationView> Mst_LocationViews
		{
			get
			{
				return this.GetTable<Mst_LocationView>();
			}
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.DashBoardClinicCount")]
		public ISingleResult<DashBoardClinicCountResult> DashBoardClinicCount([global::System.Data.Linq.Mapping.ParameterAttribute(Name="CountryID", DbType="NVarChar(100)")] string countryID)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), countryID);
			return ((ISingleResult<DashBoardClinicCountResult>)(result.ReturnValue));
		}
	}
}
#pragma warning restore 1591
