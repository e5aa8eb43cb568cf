/*
 * Provides the LINQ to SQL DataContext for the Zalmefen module, exposing the Mst_, ORD_ and
 * Zalmefen_ types as Table<T> properties. Most types come in pairs, a table class and a matching
 * view class. It uses the same connection-string entry and database name as
 * LINQ_PortalDataContext. Because it is a separate context type, though, its tables cannot be
 * combined with portal tables in one LINQ query.
 */
#pragma warning disable 1591

namespace BRARETRO.Modules.Zalmefen.LINQs
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="EMR_SS_SSB")]
	public partial class LINQ_ZalmefenDataContext : System.Data.Linq.DataContext
	{
		/// <summary>
		/// Every instance shares this static field, so the attribute mapping for all these types is
		/// read once and then reused.
		/// </summary>
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();

		/// <summary>
		/// Each new context reads EMR_SS_SingleConnectionString from configuration. If the entry is
		/// missing, this constructor throws a NullReferenceException before the base constructor
		/// runs.
		/// </summary>
		public LINQ_ZalmefenDataContext() :
				base(global::System.Configuration.ConfigurationManager.ConnectionStrings["EMR_SS_SingleConnectionString"].ConnectionString, mappingSource)
		{
		}

		/// <summary>
		/// Every property calls GetTable on access instead of keeping the table in a field. The
		/// returned Table&lt;T&gt; turns a query into SQL only when the query is enumerated.
		/// </summary>
		public Table<Mst_Brand> Mst_Brands { get { return this.GetTable<Mst_Brand>(); } }
		public Table<Mst_BrandView> Mst_BrandViews { get { return this.GetTable<Mst_BrandView>(); } }
		public Table<Mst_Car> Mst_Cars { get { return this.GetTable<Mst_Car>(); } }
		public Table<Mst_CarView> Mst_CarViews { get { return this.GetTable<Mst_CarView>(); } }
		/// <summary>
		/// Property names are pluralized from the class names, for example Mst_City becomes
		/// Mst_Cities, so search by class name when looking for a table.
		/// </summary>
		public Table<Mst_City> Mst_Cities { get { return this.GetTable<Mst_City>(); } }
		public Table<Mst_CityView> Mst_CityViews { get { return this.GetTable<Mst_CityView>(); } }
		public Table<Mst_Country> Mst_Countries { get { return this.GetTable<Mst_Country>(); } }
		public Table<Mst_CountryView> Mst_CountryViews { get { return this.GetTable<Mst_CountryView>(); } }
		public Table<Mst_Customer> Mst_Customers { get { return this.GetTable<Mst_Customer>(); } }
		public Table<Mst_CustomerView> Mst_CustomerViews { get { return this.GetTable<Mst_CustomerView>(); } }
		public Table<Mst_Item> Mst_Items { get { return this.GetTable<Mst_Item>(); } }
		public Table<Mst_ItemView> Mst_ItemViews { get { return this.GetTable<Mst_ItemView>(); } }
		public Table<Mst_ItemGroup> Mst_ItemGroups { get { return this.GetTable<Mst_ItemGroup>(); } }
		public Table<Mst_ItemGroupView> Mst_ItemGroupViews { get { return this.GetTable<Mst_ItemGroupView>(); } }
		public Table<Mst_SalePerson> Mst_SalePersons { get { return this.GetTable<Mst_SalePerson>(); } }
		public Table<Mst_SalePersonView> Mst_SalePersonViews { get { return this.GetTable<Mst_SalePersonView>(); } }
		public Table<Mst_Township> Mst_Townships { get { return this.GetTable<Mst_Township>(); } }
		public Table<Mst_TownshipView> Mst_TownshipViews { get { return this.GetTable<Mst_TownshipView>(); } }
		/// <summary>
		/// Tables from the Mst_, ORD_ and Zalmefen_ groups share this one context, so a single
		/// query may join across all three.
		/// </summary>
		public Table<ORD_Favourite> ORD_Favourites { get { return this.GetTable<ORD_Favourite>(); } }
		public Table<ORD_FavouriteView> ORD_FavouriteViews { get { return this.GetTable<ORD_FavouriteView>(); } }
		public Table<ORD_Leader> ORD_Leaders { get { return this.GetTable<ORD_Leader>(); } }
		public Table<ORD_LeaderView> ORD_LeaderViews { get { return this.GetTable<ORD_LeaderView>(); } }
		public Table<ORD_Order> ORD_Orders { get { return this.GetTable<ORD_Order>(); } }
		public Table<ORD_OrderView> ORD_OrderViews { get { return this.GetTable<ORD_OrderView>(); } }
		public Table<ORD_OrderItem> ORD_OrderItems { get { return this.GetTable<ORD_OrderItem>(); } }
		public Table<ORD_OrderItemView> ORD_OrderItemViews { get { return this.GetTable<ORD_OrderItemView>(); } }
		/// <summary>
		/// ORD_Sale is the only type in this context exposed without a companion view property.
		/// </summary>
		public Table<ORD_Sale> ORD_Sales { get { return this.GetTable<ORD_Sale>(); } }
		public Table<ORD_SaleInvoice> ORD_SaleInvoices { get { return this.GetTable<ORD_SaleInvoice>(); } }
		public Table<ORD_SaleInvoiceView> ORD_SaleInvoiceViews { get { return this.GetTable<ORD_SaleInvoiceView>(); } }
		public Table<ORD_SaleInvoiceItem> ORD_SaleInvoiceItems { get { return this.GetTable<ORD_SaleInvoiceItem>(); } }
		public Table<ORD_SaleInvoiceItemView> ORD_SaleInvoiceItemViews { get { return this.GetTable<ORD_SaleInvoiceItemView>(); } }
		public Table<ORD_Warehouse> ORD_Warehouses { get { return this.GetTable<ORD_Warehouse>(); } }
		public Table<ORD_WarehouseView> ORD_WarehouseViews { get { return this.GetTable<ORD_WarehouseView>(); } }
		/// <summary>
		/// Zalmefen_Ads pairs the class Zalmefen_Ad with the view class Zalmefen_AdsView. Because
		/// the view class is not simply the entity name plus View, check both names when adding or
		/// looking up a table.
		/// </summary>
		public Table<Zalmefen_Ad> Zalmefen_Ads { get { return this.GetTable<Zalmefen_Ad>(); } }
		public Table<Zalmefen_AdsView> Zalmefen_AdsViews { get { return this.GetTable<Zalmefen_AdsView>(); } }
		public Table<Zalmefen_Category> Zalmefen_Categories { get { return this.GetTable<Zalmefen_Category>(); } }
		public Table<Zalmefen_CategoryView> Zalmefen_CategoryViews { get { return this.GetTable<Zalmefen_CategoryView>(); } }
		public Table<Zalmefen_Commodity> Zalmefen_Commodities { get { return this.GetTable<Zalmefen_Commodity>(); } }
		public Table<Zalmefen_CommodityView> Zalmefen_CommodityViews { get { return this.GetTable<Zalmefen_CommodityView>(); } }
		public Table<Zalmefen_Faq> Zalmefen_Faqs { get { return this.GetTable<Zalmefen_Faq>(); } }
		public Table<Zalmefen_FaqView> Zalmefen_FaqViews { get { return this.GetTable<Zalmefen_FaqView>(); } }
		public Table<Zalmefen_Market> Zalmefen_Markets { get { return this.GetTable<Zalmefen_Market>(); } }
		public Table<Zalmefen_MarketView> Zalmefen_MarketViews { get { return this.GetTable<Zalmefen_MarketView>(); } }
		/// <summary>
		/// The same naming split applies here, with entity class Zalmefen_New and view class
		/// Zalmefen_NewsView.
		/// </summary>
		public Table<Zalmefen_New> Zalmefen_News { get { return this.GetTable<Zalmefen_New>(); } }
		public Table<Zalmefen_NewsView> Zalmefen_NewsViews { get { return this.GetTable<Zalmefen_NewsView>(); } }
		public Table<Zalmefen_NewsCategory> Zalmefen_NewsCategories { get { return this.GetTable<Zalmefen_NewsCategory>(); } }
		public Table<Zalmefen_NewsCategoryView> Zalmefen_NewsCategoryViews { get { return this.GetTable<Zalmefen_NewsCategoryView>(); } }
		/// <summary>
		/// Entities loaded through one context instance are tracked only by that instance. Changes
		/// to them are written by that instance's SubmitChanges and not by another context's.
		/// </summary>
		public Table<Zalmefen_Notification> Zalmefen_Notifications { get { return this.GetTable<Zalmefen_Notification>(); } }
		public Table<Zalmefen_NotificationView> Zalmefen_NotificationViews { get { return this.GetTable<Zalmefen_NotificationView>(); } }
		public Table<Zalmefen_Price> Zalmefen_Prices { get { return this.GetTable<Zalmefen_Price>(); } }
		public Table<Zalmefen_PriceView> Zalmefen_PriceViews { get { return this.GetTable<Zalmefen_PriceView>(); } }
		/// <summary>
		/// Zalmefen_Prizes and Zalmefen_Prices differ by one letter, so check the type argument
		/// when picking one.
		/// </summary>
		public Table<Zalmefen_Prize> Zalmefen_Prizes { get { return this.GetTable<Zalmefen_Prize>(); } }
		public Table<Zalmefen_PrizeView> Zalmefen_PrizeViews { get { return this.GetTable<Zalmefen_PrizeView>(); } }
		public Table<Zalmefen_Question> Zalmefen_Questions { get { return this.GetTable<Zalmefen_Question>(); } }
		public Table<Zalmefen_QuestionView> Zalmefen_QuestionViews { get { return this.GetTable<Zalmefen_QuestionView>(); } }
		public Table<Zalmefen_Survey> Zalmefen_Surveys { get { return this.GetTable<Zalmefen_Survey>(); } }
		public Table<Zalmefen_SurveyView> Zalmefen_SurveyViews { get { return this.GetTable<Zalmefen_SurveyView>(); } }
		public Table<Zalmefen_SurveyAnswer> Zalmefen_SurveyAnswers { get { return this.GetTable<Zalmefen_SurveyAnswer>(); } }
		public Table<Zalmefen_SurveyAnswerView> Zalmefen_SurveyAnswerViews { get { return this.GetTable<Zalmefen_SurveyAnswerView>(); } }
		/// <summary>
		/// This is the last pair. Any new table added to this context needs its property here and a
		/// class with a Table attribute that GetTable can map.
		/// </summary>
		public Table<Zalmefen_Unit> Zalmefen_Units { get { return this.GetTable<Zalmefen_Unit>(); } }
		public Table<Zalmefen_UnitView> Zalmefen_UnitViews { get { return this.GetTable<Zalmefen_UnitView>(); } }
	}
}
#pragma warning restore 1591
