/*
 * Gives typed LINQ to SQL access to the master-data tables and views of one database. Each
 * constructor hands DataContext a connection, taken from configuration, a string or an existing
 * IDbConnection, plus a mapping source, and then calls OnCreated. Each property returns the
 * Table<T> for one mapped entity type. Queries on those tables run as SQL only when enumerated.
 * Inserts, updates and deletes queued on them are written only when SubmitChanges is called on the
 * same context instance, so one operation's reads and writes must share one context.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.Configuration;

namespace BRARETRO.Modules.Master.LINQS
{
	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="EMR_SS_SSB")]
	public partial class LINQ_MasterDataContext : System.Data.Linq.DataContext
	{
		/// <summary>
		/// Mapping metadata is read from the attributes on the entity classes. This single static
		/// instance is shared by every context built through the three constructors that take no
		/// mapping source of their own.
		/// </summary>
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();
		
		/// <summary>
		/// Partial hook that each constructor calls as its last step, after the base context
		/// exists, so another part of this partial class can add setup. With no implementation the
		/// calls do nothing.
		/// </summary>
		partial void OnCreated();
		
		/// <summary>
		/// Reads the connection string named "EMR_SS_SingleConnectionString" from application
		/// configuration. If that entry is absent, the indexer yields null and reading
		/// ConnectionString throws before the base constructor runs.
		/// </summary>
		public LINQ_MasterDataContext() : 
				base(ConfigurationManager.ConnectionStrings["EMR_SS_SingleConnectionString"].ConnectionString, mappingSource)
		{
			OnCreated();
		}
		
		public LINQ_MasterDataContext(string connection) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		/// <summary>
		/// Uses a connection the caller already owns, for example to share one connection or
		/// transaction with other data code.
		/// </summary>
		public LINQ_MasterDataContext(System.Data.IDbConnection connection) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		/// <summary>
		/// This parameter hides the static mappingSource field, so the caller's mapping is used
		/// instead of the attribute mapping.
		/// </summary>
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
		
		/// <summary>
		/// GetTable returns the context's table object for the type. Nothing is queried until the
		/// result is enumerated, and change tracking for rows loaded through it belongs to this
		/// context.
		/// </summary>
		public System.Data.Linq.Table<Mst_Brand> Mst_Brands
		{
			get
			{
				return this.GetTable<Mst_Brand>();
			}
		}
		
		/// <summary>
		/// Each base table type has a matching View type here, except TownshipOffice and
		/// TravelClaimSetting, which have only a base table.
		/// </summary>
		public System.Data.Linq.Table<Mst_BrandView> Mst_BrandViews
		{
			get
			{
				return this.GetTable<Mst_BrandView>();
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
		
		public System.Data.Linq.Table<Mst_Currency> Mst_Currencies
		{
			get
			{
				return this.GetTable<Mst_Currency>();
			}
		}
		
		public System.Data.Linq.Table<Mst_CurrencyView> Mst_CurrencyViews
		{
			get
			{
				return this.GetTable<Mst_CurrencyView>();
			}
		}
		
		public System.Data.Linq.Table<Mst_ItemGroup> Mst_ItemGroups
		{
			get
			{
				return this.GetTable<Mst_ItemGroup>();
			}
		}
		
		public System.Data.Linq.Table<Mst_ItemGroupView> Mst_ItemGroupViews
		{
			get
			{
				return this.GetTable<Mst_ItemGroupView>();
			}
		}
		
		public System.Data.Linq.Table<Mst_Store> Mst_Stores
		{
			get
			{
				return this.GetTable<Mst_Store>();
			}
		}
		
		public System.Data.Linq.Table<Mst_StoreView> Mst_StoreViews
		{
			get
			{
				return this.GetTable<Mst_StoreView>();
			}
		}
		
		public System.Data.Linq.Table<Mst_Supplier> Mst_Suppliers
		{
			get
			{
				return this.GetTable<Mst_Supplier>();
			}
		}
		
		public System.Data.Linq.Table<Mst_SupplierView> Mst_SupplierViews
		{
			get
			{
				return this.GetTable<Mst_SupplierView>();
			}
		}
		
		public System.Data.Linq.Table<Mst_Item> Mst_Items
		{
			get
			{
				return this.GetTable<Mst_Item>();
			}
		}
		
		public System.Data.Linq.Table<Mst_ItemView> Mst_ItemViews
		{
			get
			{
				return this.GetTable<Mst_ItemView>();
			}
		}
		
		public System.Data.Linq.Table<Mst_ItemUnit> Mst_ItemUnits
		{
			get
			{
				return this.GetTable<Mst_ItemUnit>();
			}
		}
		
		public System.Data.Linq.Table<Mst_ItemUnitView> Mst_ItemUnitViews
		{
			get
			{
				return this.GetTable<Mst_ItemUnitView>();
			}
		}
		
		public System.Data.Linq.Table<Mst_Customer> Mst_Customers
		{
			get
			{
				return this.GetTable<Mst_Customer>();
			}
		}
		
		public System.Data.Linq.Table<Mst_CustomerView> Mst_CustomerViews
		{
			get
			{
				return this.GetTable<Mst_CustomerView>();
			}
		}
		
		public System.Data.Linq.Table<Mst_Car> Mst_Cars
		{
			get
			{
				return this.GetTable<Mst_Car>();
			}
		}
		
		public System.Data.Linq.Table<Mst_CarView> Mst_CarViews
		{
			get
			{
				return this.GetTable<Mst_CarView>();
			}
		}
		
		public System.Data.Linq.Table<Mst_Stage> Mst_Stages
		{
			get
			{
				return this.GetTable<Mst_Stage>();
			}
		}
		
		public System.Data.Linq.Table<Mst_StageView> Mst_StageViews
		{
			get
			{
				return this.GetTable<Mst_StageView>();
			}
		}
		
		public System.Data.Linq.Table<Mst_City> Mst_Cities
		{
			get
			{
				return this.GetTable<Mst_City>();
			}
		}
		
		public System.Data.Linq.Table<Mst_CityView> Mst_CityViews
		{
			get
			{
				return this.GetTable<Mst_CityView>();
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
		
		/// <summary>
		/// Only Mst_TownshipOffice is exposed, with no view counterpart.
		/// </summary>
		public System.Data.Linq.Table<Mst_TownshipOffice> Mst_TownshipOffices
		{
			get
			{
				return this.GetTable<Mst_TownshipOffice>();
			}
		}
		
		public System.Data.Linq.Table<Mst_Contract> Mst_Contracts
		{
			get
			{
				return this.GetTable<Mst_Contract>();
			}
		}
		
		public System.Data.Linq.Table<Mst_ContractView> Mst_ContractViews
		{
			get
			{
				return this.GetTable<Mst_ContractView>();
			}
		}
		
		public System.Data.Linq.Table<Mst_Township> Mst_Townships
		{
			get
			{
				return this.GetTable<Mst_Township>();
			}
		}
		
		public System.Data.Linq.Table<Mst_TownshipView> Mst_TownshipViews
		{
			get
			{
				return this.GetTable<Mst_TownshipView>();
			}
		}
		
		/// <summary>
		/// Like TownshipOffice, this type has no view property.
		/// </summary>
		public System.Data.Linq.Table<Mst_TravelClaimSetting> Mst_TravelClaimSettings
		{
			get
			{
				return this.GetTable<Mst_TravelClaimSetting>();
			}
		}
	}
}
