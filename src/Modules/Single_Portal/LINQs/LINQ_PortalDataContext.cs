/*
 * Provides the LINQ to SQL DataContext for the portal module, exposing news items and news groups,
 * each as a table and as a view.
 */
#pragma warning disable 1591

namespace BRARETRO.Modules.Single_Portal.LINQs
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="EMR_SS_SSB")]
	public partial class LINQ_PortalDataContext : System.Data.Linq.DataContext
	{
		/// <summary>
		/// Static, so all instances share one AttributeMappingSource and the mapping is built once.
		/// </summary>
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();

		/// <summary>
		/// Reads the connection string on each construction. If the entry is absent, the indexer
		/// returns null and this line throws.
		/// </summary>
		public LINQ_PortalDataContext() :
				base(global::System.Configuration.ConfigurationManager.ConnectionStrings["EMR_SS_SingleConnectionString"].ConnectionString, mappingSource)
		{
		}

		public Table<POR_New> POR_News { get { return this.GetTable<POR_New>(); } }
		public Table<POR_NewsView> POR_NewsViews { get { return this.GetTable<POR_NewsView>(); } }
		public Table<POR_NewsGroup> POR_NewsGroups { get { return this.GetTable<POR_NewsGroup>(); } }
		public Table<POR_NewsGroupView> POR_NewsGroupViews { get { return this.GetTable<POR_NewsGroupView>(); } }
	}
}
#pragma warning restore 1591
