#pragma warning disable 1591

namespace BRARETRO.Modules.SYSTEM.LINQS
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="EMR_SS_SSB")]
	public partial class LINQ_SYSTEMDataContext : System.Data.Linq.DataContext
	{
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();

		public LINQ_SYSTEMDataContext() :
				base(global::System.Configuration.ConfigurationManager.ConnectionStrings["EMR_SS_SingleConnectionString"].ConnectionString, mappingSource)
		{
		}

		public Table<SysUser> SysUsers { get { return this.GetTable<SysUser>(); } }
		public Table<SysUserView> SysUserViews { get { return this.GetTable<SysUserView>(); } }
		public Table<SysUserDepartmentView> SysUserDepartmentViews { get { return this.GetTable<SysUserDepartmentView>(); } }
		public Table<SysUserRole> SysUserRoles { get { return this.GetTable<SysUserRole>(); } }
		public Table<Sys_UserRoleProgram> Sys_UserRolePrograms { get { return this.GetTable<Sys_UserRoleProgram>(); } }
		public Table<SysProgram> SysPrograms { get { return this.GetTable<SysProgram>(); } }
		public Table<SysUpdateLog> SysUpdateLogs { get { return this.GetTable<SysUpdateLog>(); } }
		public Table<SysRunningNo> SysRunningNos { get { return this.GetTable<SysRunningNo>(); } }
		public Table<SysRunningView> SysRunningViews { get { return this.GetTable<SysRunningView>(); } }
	}
}
#pragma warning restore 1591
