/*
 * Declares a LINQ to SQL data context for the EMR_SS_Single database that exposes five typed table
 * properties. Queries built on them run only when enumerated, and SubmitChanges writes the changes
 * that this instance tracks.
 */
namespace BRARETRO.Modules.EMR.LINQs
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	// The SSB registration tables that the data transfer (Controller_DataIntegration) copies into the patient records.
	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="EMR_SS_Single")]
	public partial class LINQ_DataIntegrationDataContext : System.Data.Linq.DataContext
	{
		/// <summary>
		/// This field is static and shared by every instance, so the attribute mapping is read once
		/// and reused for each new context.
		/// </summary>
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();
		
		/// <summary>
		/// Reads the EMR_SS_SingleConnectionString configuration entry; if the entry is missing,
		/// the indexer yields null and construction throws.
		/// </summary>
		public LINQ_DataIntegrationDataContext() : 
				base(global::System.Configuration.ConfigurationManager.ConnectionStrings["EMR_SS_SingleConnectionString"].ConnectionString, mappingSource)
		{
		}
		
		public System.Data.Linq.Table<employeeRegistration> employeeRegistrations
		{
			get
			{
				return this.GetTable<employeeRegistration>();
			}
		}
		
		public System.Data.Linq.Table<employerRegistration> employerRegistrations
		{
			get
			{
				return this.GetTable<employerRegistration>();
			}
		}
		
		public System.Data.Linq.Table<employmentHistory> employmentHistories
		{
			get
			{
				return this.GetTable<employmentHistory>();
			}
		}
		
		public System.Data.Linq.Table<stateRegion> stateRegions
		{
			get
			{
				return this.GetTable<stateRegion>();
			}
		}
		
		public System.Data.Linq.Table<township> townships
		{
			get
			{
				return this.GetTable<township>();
			}
		}
	}
}
