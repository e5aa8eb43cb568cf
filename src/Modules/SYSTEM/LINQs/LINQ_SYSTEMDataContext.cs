#pragma warning disable 1591

namespace BRARETRO.Modules.SYSTEM.LINQS
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="EMR_SS_SSB")]
	public partial class LINQ_SYSTEMDataContext : System.Data.Linq.DataContext
	{
		/// <summary>
		/// Static so the attribute mapping is built once and reused by every instance, instead of
		/// being rebuilt by reflection on each construction.
		/// </summary>
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();

		/// <summary>
		/// If no connection string has this name, the indexer returns null and reading
		/// ConnectionString throws NullReferenceException.
		/// </summary>
		public LINQ_SYSTEMDataContext() :
				base(global::System.Configuration.ConfigurationManager.ConnectionStrings["EMR_SS_SingleConnectionString"].ConnectionString, mappingSource)
		{
		}

		/// <summary>
		/// Each property calls GetTable&lt;T&gt; on access. The view-backed types have no key, so
		/// InsertOnSubmit, DeleteOnSubmit and updates through them throw; use them for queries
		/// only.
		/// </summary>
		public Table<SysUser> SysUsers { get { return this.GetTable<SysUser>(); } }
		public Table<SysUserView> SysUserViews { get { return this.GetTable<SysUserView>(); } }
		public Table<SysUserDepartmentView> SysUserDepartmentViews { get { return this.GetTable<SysUserDepartmentView>(); } }
		public Table<SysUserRole> SysUserRoles { get { return this.GetTable<SysUserRole>(); } }
		public Table<Sys_UserRoleProgram> Sys_UserRolePrograms { get { return this.GetTable<Sys_UserRoleProgram>(); } }
		public Table<SysProgram> SysPrograms { get { return this.GetTable<SysProgram>(); } }
		public Table<SysUpdateLog> SysUpdateLogs { get { return this.GetTable<SysUpdateLog>(); } }
		public Table<SysRunningNo> SysRunningNos { get { return this.GetTable<SysRunningNo>(); } }
		public Table<SysRunningView> SysRunningViews { get { return this.GetTable<SysRunningView>(); } }
		public Table<SysCompany> SysCompanies { get { return this.GetTable<SysCompany>(); } }
		public Table<SysCompanyView> SysCompanyViews { get { return this.GetTable<SysCompanyView>(); } }
		public Table<SysSetting> SysSettings { get { return this.GetTable<SysSetting>(); } }
		public Table<SysProgramView> SysProgramViews { get { return this.GetTable<SysProgramView>(); } }
		public Table<SysProgramGroup> SysProgramGroups { get { return this.GetTable<SysProgramGroup>(); } }
		public Table<SysProgramGroupView> SysProgramGroupViews { get { return this.GetTable<SysProgramGroupView>(); } }
		public Table<SysUserRoleView> SysUserRoleViews { get { return this.GetTable<SysUserRoleView>(); } }
		public Table<Sys_Menu> Sys_Menus { get { return this.GetTable<Sys_Menu>(); } }
		public Table<Sys_MenuView> Sys_MenuViews { get { return this.GetTable<Sys_MenuView>(); } }
		public Table<Sys_UserRole_Menu> Sys_UserRole_Menus { get { return this.GetTable<Sys_UserRole_Menu>(); } }
		public Table<SysEmailTemplate> SysEmailTemplates { get { return this.GetTable<SysEmailTemplate>(); } }
		public Table<SysEmailTemplateView> SysEmailTemplateViews { get { return this.GetTable<SysEmailTemplateView>(); } }
		public Table<SysUserPosition> SysUserPositions { get { return this.GetTable<SysUserPosition>(); } }
		public Table<SysUserPositionView> SysUserPositionViews { get { return this.GetTable<SysUserPositionView>(); } }
		public Table<SysImage> SysImages { get { return this.GetTable<SysImage>(); } }
		public Table<TIC_ActivityType> TIC_ActivityTypes { get { return this.GetTable<TIC_ActivityType>(); } }
		public Table<TIC_ActivityTypeView> TIC_ActivityTypeViews { get { return this.GetTable<TIC_ActivityTypeView>(); } }
		public Table<TIC_KnowledgeBase> TIC_KnowledgeBases { get { return this.GetTable<TIC_KnowledgeBase>(); } }
		public Table<TIC_KnowledgeBaseView> TIC_KnowledgeBaseViews { get { return this.GetTable<TIC_KnowledgeBaseView>(); } }
		public Table<TIC_KnowledgeBaseGroup> TIC_KnowledgeBaseGroups { get { return this.GetTable<TIC_KnowledgeBaseGroup>(); } }
		public Table<TIC_KnowledgeBaseGroupView> TIC_KnowledgeBaseGroupViews { get { return this.GetTable<TIC_KnowledgeBaseGroupView>(); } }
		public Table<TIC_Project> TIC_Projects { get { return this.GetTable<TIC_Project>(); } }
		public Table<TIC_ProjectView> TIC_ProjectViews { get { return this.GetTable<TIC_ProjectView>(); } }
		public Table<TIC_Support> TIC_Supports { get { return this.GetTable<TIC_Support>(); } }
		public Table<TIC_SupportView> TIC_SupportViews { get { return this.GetTable<TIC_SupportView>(); } }

		[Function(Name="dbo.SYS_GetProgramRole")]
		public ISingleResult<SYS_GetProgramRoleResult> SYS_GetProgramRole([Parameter(DbType="NVarChar(50)")] string roleid)
		{
			// ExecuteMethodCall reads this method's [Function] and [Parameter] attributes through
			// GetCurrentMethod, so the call must stay directly inside the method it describes.
			// roleid is sent as NVarChar(50), and rows are matched to SYS_GetProgramRoleResult by
			// column name. The ISingleResult can be enumerated only once, so call ToList before
			// reusing the rows.
			IExecuteResult result = this.ExecuteMethodCall(this, ((System.Reflection.MethodInfo)(System.Reflection.MethodInfo.GetCurrentMethod())), roleid);
			return ((ISingleResult<SYS_GetProgramRoleResult>)(result.ReturnValue));
		}

		[Function(Name="dbo.SYS_GetMenuRole")]
		public ISingleResult<SYS_GetMenuRoleResult> SYS_GetMenuRole([Parameter(DbType="NVarChar(50)")] string roleid)
		{
			// Same call shape as above, returning SYS_GetMenuRoleResult rows. Several of that
			// class's properties are non-nullable, so the procedure must return non-null values
			// there or reading the row throws.
			IExecuteResult result = this.ExecuteMethodCall(this, ((System.Reflection.MethodInfo)(System.Reflection.MethodInfo.GetCurrentMethod())), roleid);
			return ((ISingleResult<SYS_GetMenuRoleResult>)(result.ReturnValue));
		}
	}
}
#pragma warning restore 1591
