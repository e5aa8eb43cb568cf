-- SYSTEM module: users, departments, roles, programs and the rights of each role, change log,
-- running numbers, company, settings, program groups, menus, e-mail templates, positions, images,
-- activity types, knowledge base, projects and supports.
CREATE TABLE dbo.SysUserDepartment (
    DepartmentID nvarchar(50) NOT NULL PRIMARY KEY,
    DepartmentCode nvarchar(50) NULL,
    DepartmentName nvarchar(200) NULL,
    Note nvarchar(500) NULL,
    Active bit NULL
)
GO
CREATE TABLE dbo.SysUserRole (
    RoleID nvarchar(50) NOT NULL PRIMARY KEY,
    RoleCode nvarchar(50) NULL,
    RoleName nvarchar(200) NULL,
    RoleMenu nvarchar(max) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE TABLE dbo.SysUser (
    UserID nvarchar(50) NOT NULL PRIMARY KEY,
    UserCode nvarchar(50) NULL,
    UserName nvarchar(200) NULL,
    Password nvarchar(200) NULL,
    DepartmentID nvarchar(50) NULL,
    StationID nvarchar(50) NULL,
    RoleID nvarchar(50) NULL,
    Email nvarchar(200) NULL,
    Note nvarchar(500) NULL,
    Address nvarchar(500) NULL,
    NRC nvarchar(100) NULL,
    LastLogin datetime NULL,
    EnableTouch bit NULL,
    LandingPage nvarchar(200) NULL,
    AllowBlackList bit NULL,
    AllowArrival bit NULL,
    AllowDeparture bit NULL,
    AllowInterpol bit NULL,
    AllowCenter bit NULL,
    IsLogIn bit NULL,
    DeviceType nvarchar(50) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE TABLE dbo.SysProgram (
    SysProgramID nvarchar(50) NOT NULL PRIMARY KEY,
    ProgramCode nvarchar(50) NULL,
    ProgramName nvarchar(200) NULL,
    SystemGroupID nvarchar(50) NULL,
    Note nvarchar(500) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE TABLE dbo.Sys_UserRoleProgram (
    RoleProgramID nvarchar(50) NOT NULL PRIMARY KEY,
    RoleID nvarchar(50) NULL,
    ProgramID nvarchar(50) NULL,
    AllowView bit NULL,
    AllowCreate bit NULL,
    AllowUpdate bit NULL,
    AllowDelete bit NULL
)
GO
CREATE TABLE dbo.SysUpdateLog (
    LogID nvarchar(50) NOT NULL PRIMARY KEY,
    RecordID nvarchar(50) NULL,
    TableName nvarchar(100) NULL,
    ColumnName nvarchar(100) NULL,
    OldValue nvarchar(max) NULL,
    NewValue nvarchar(max) NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL
)
GO
CREATE TABLE dbo.SysCompany (
    CompanyID nvarchar(50) NOT NULL PRIMARY KEY,
    CompanyCode nvarchar(50) NULL,
    CompanyName nvarchar(200) NULL,
    BrandInfo nvarchar(500) NULL,
    ContactInformation nvarchar(500) NULL,
    Tax decimal(18,2) NULL,
    Remark nvarchar(500) NULL,
    DefaultEmailClient nvarchar(200) NULL,
    DefaultEmailClientPort int NULL,
    DefaultEmailAddress nvarchar(200) NULL,
    DefaultEmailCCAddress nvarchar(200) NULL,
    DefaultEmailPassword nvarchar(200) NULL,
    DefaultFacebook nvarchar(200) NULL,
    DefaultWebsite nvarchar(200) NULL,
    LogoPhotoId nvarchar(50) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE TABLE dbo.SysSetting (
    SettingID nvarchar(50) NOT NULL PRIMARY KEY,
    CloseDate datetime NULL,
    SoftwareName nvarchar(200) NULL,
    Version decimal(18,2) NULL,
    UpdatePath nvarchar(500) NULL,
    DBBackupLocation nvarchar(500) NULL,
    DBBackupDatabaseName nvarchar(200) NULL,
    DBBackupConnectionString nvarchar(500) NULL,
    WarningRowCount decimal(18,2) NULL,
    WarningDBSize decimal(18,2) NULL,
    ActualRowCount decimal(18,2) NULL,
    ActualDBSize decimal(18,2) NULL,
    ForceUpdate bit NULL,
    EnableUpdate bit NULL,
    IsDBSizeLimit bit NULL,
    IsRowSizeLimit bit NULL,
    IsCloseDateLimit bit NULL,
    UseCloudService bit NULL,
    ExcelUpload24HourFormat bit NULL
)
GO
CREATE TABLE dbo.SysProgramGroup (
    SystemGroupID nvarchar(50) NOT NULL PRIMARY KEY,
    GroupCode nvarchar(50) NULL,
    GroupName nvarchar(200) NULL,
    GroupSeq int NULL,
    AllowUse bit NULL,
    Note nvarchar(500) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE TABLE dbo.Sys_Menu (
    SysMenuID nvarchar(50) NOT NULL PRIMARY KEY,
    MenuName nvarchar(200) NULL,
    SubMenuName nvarchar(200) NULL,
    MenuLogo nvarchar(200) NULL,
    MenuCode nvarchar(100) NULL,
    MenuHearderCode nvarchar(100) NULL,
    LinkPage nvarchar(500) NULL,
    LinkDetailPage nvarchar(500) NULL,
    HeaderMenuID nvarchar(50) NULL,
    Seq int NULL,
    Description nvarchar(500) NULL,
    IsHeader bit NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE TABLE dbo.Sys_UserRole_Menu (
    UserRoleMenuID nvarchar(50) NOT NULL PRIMARY KEY,
    UserRoleID nvarchar(50) NULL,
    SysMenuID nvarchar(50) NULL,
    AllowView bit NULL
)
GO
CREATE TABLE dbo.SysEmailTemplate (
    EmailTemplateID nvarchar(50) NOT NULL PRIMARY KEY,
    EmailTemplateNo nvarchar(50) NULL,
    Title nvarchar(200) NULL,
    Status nvarchar(50) NULL,
    EmailBody nvarchar(max) NULL,
    Remark nvarchar(500) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE TABLE dbo.SysUserPosition (
    PositionID nvarchar(50) NOT NULL PRIMARY KEY,
    PositionName nvarchar(200) NULL,
    PositionCode nvarchar(50) NULL,
    Description nvarchar(500) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE TABLE dbo.SysImage (
    ImageID nvarchar(50) NOT NULL PRIMARY KEY,
    RefID nvarchar(50) NULL,
    ImageName nvarchar(500) NULL,
    ImagePath nvarchar(500) NULL,
    Active bit NULL,
    ModifiedOn datetime NULL
)
GO
CREATE TABLE dbo.TIC_ActivityType (
    ActivityTypeID nvarchar(50) NOT NULL PRIMARY KEY,
    ActivityTypeLabel nvarchar(200) NULL,
    ActivityTypeCode nvarchar(50) NULL,
    Remark nvarchar(500) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE TABLE dbo.TIC_KnowledgeBaseGroup (
    KnowledgeGroupID nvarchar(50) NOT NULL PRIMARY KEY,
    GroupName nvarchar(200) NULL,
    GroupCode nvarchar(50) NULL,
    Remark nvarchar(500) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE TABLE dbo.TIC_KnowledgeBase (
    KnowledgeID nvarchar(50) NOT NULL PRIMARY KEY,
    KnowledgeNo nvarchar(50) NULL,
    KnowledgeGroupID nvarchar(50) NULL,
    Title nvarchar(200) NULL,
    Status nvarchar(50) NULL,
    Information nvarchar(max) NULL,
    PreparedBy nvarchar(50) NULL,
    PreparedOn datetime NULL,
    Remark nvarchar(500) NULL,
    ApprovedBy nvarchar(50) NULL,
    ApprovedOn datetime NULL,
    SearchKeywords nvarchar(500) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE TABLE dbo.TIC_Project (
    ProjectID nvarchar(50) NOT NULL PRIMARY KEY,
    ProjectCode nvarchar(50) NULL,
    ProjectTitle nvarchar(200) NULL,
    StartOn datetime NULL,
    EndOn datetime NULL,
    CompanyID nvarchar(50) NULL,
    ProjectType nvarchar(100) NULL,
    ProjectStatus nvarchar(100) NULL,
    Priority nvarchar(50) NULL,
    Description nvarchar(max) NULL,
    Remark nvarchar(500) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE TABLE dbo.TIC_Support (
    SupportID nvarchar(50) NOT NULL PRIMARY KEY,
    SupportNo nvarchar(50) NULL,
    SupportDate datetime NULL,
    ProjectID nvarchar(50) NULL,
    RequestByInfo nvarchar(500) NULL,
    SupportByID nvarchar(50) NULL,
    Module nvarchar(200) NULL,
    SupportType nvarchar(100) NULL,
    IsRemote bit NULL,
    IsSiteVisit bit NULL,
    Duration smallint NULL,
    SupportDescription nvarchar(max) NULL,
    SupportStatus nvarchar(100) NULL,
    Remark nvarchar(500) NULL,
    ApprovedBy nvarchar(50) NULL,
    ApprovedOn datetime NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE VIEW dbo.SysUserDepartmentView AS
SELECT d.DepartmentID, d.DepartmentCode, d.DepartmentName, d.Note, d.Active
FROM dbo.SysUserDepartment d
GO
CREATE VIEW dbo.SysUserView AS
SELECT u.UserID, u.UserCode, u.UserName, u.DepartmentID, d.DepartmentName, u.StationID, s.StationName,
       u.RoleID, r.RoleName, u.Email, u.Note, u.Address, u.NRC, u.Active
FROM dbo.SysUser u
LEFT JOIN dbo.SysUserDepartment d ON d.DepartmentID = u.DepartmentID
LEFT JOIN dbo.SysUserRole r ON r.RoleID = u.RoleID
LEFT JOIN dbo.EMR_Station s ON s.StationID = u.StationID
GO
CREATE TABLE dbo.SysRunningNo (
    RunningNoID nvarchar(50) NOT NULL PRIMARY KEY,
    RunningNoCode nvarchar(100) NULL,
    RunningPrefix nvarchar(50) NULL,
    RunningSequenceWord nvarchar(50) NULL,
    RunningSequence int NULL,
    RunningSequneceLength int NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE VIEW dbo.SysRunningView AS
SELECT r.RunningNoID, r.RunningNoCode, r.RunningPrefix, r.RunningSequenceWord, r.RunningSequence, r.RunningSequneceLength, r.Active
FROM dbo.SysRunningNo r
GO
CREATE VIEW dbo.SysUserRoleView AS
SELECT r.RoleID, r.RoleCode, r.RoleName, r.Active
FROM dbo.SysUserRole r
GO
CREATE VIEW dbo.SysProgramView AS
SELECT p.SysProgramID, p.ProgramCode, p.ProgramName, p.SystemGroupID, g.GroupName, p.Note, p.Active, p.ModifiedOn
FROM dbo.SysProgram p
LEFT JOIN dbo.SysProgramGroup g ON g.SystemGroupID = p.SystemGroupID
GO
CREATE VIEW dbo.SysProgramGroupView AS
SELECT g.SystemGroupID, g.GroupCode, g.GroupName, g.GroupSeq, g.AllowUse, g.Note, g.Active
FROM dbo.SysProgramGroup g
GO
CREATE VIEW dbo.SysCompanyView AS
SELECT c.CompanyID, c.CompanyCode, c.CompanyName, c.BrandInfo, c.ContactInformation, c.Tax, c.Remark,
       c.DefaultEmailClient, c.DefaultEmailClientPort, c.DefaultEmailAddress, c.DefaultEmailCCAddress, c.DefaultEmailPassword,
       c.DefaultFacebook, c.DefaultWebsite, c.LogoPhotoId
FROM dbo.SysCompany c
GO
CREATE VIEW dbo.Sys_MenuView AS
SELECT m.SysMenuID, m.MenuName, m.SubMenuName, m.MenuLogo, m.MenuCode, m.MenuHearderCode, m.LinkPage, m.HeaderMenuID,
       m.Seq, m.Description, m.IsHeader, h.MenuName AS MenuGroupName, ISNULL(h.Seq, m.Seq) AS MenuGroupSeq, m.Active
FROM dbo.Sys_Menu m
LEFT JOIN dbo.Sys_Menu h ON h.SysMenuID = m.HeaderMenuID
GO
CREATE VIEW dbo.SysEmailTemplateView AS
SELECT e.EmailTemplateID, e.EmailTemplateNo, e.Title, e.Status, e.EmailBody, e.Remark, e.Active
FROM dbo.SysEmailTemplate e
GO
CREATE VIEW dbo.SysUserPositionView AS
SELECT p.PositionID, p.PositionName, p.PositionCode, p.Description, p.Active
FROM dbo.SysUserPosition p
GO
CREATE VIEW dbo.TIC_ActivityTypeView AS
SELECT a.ActivityTypeID, a.ActivityTypeLabel, a.ActivityTypeCode, a.Remark, a.Active
FROM dbo.TIC_ActivityType a
GO
CREATE VIEW dbo.TIC_KnowledgeBaseGroupView AS
SELECT g.KnowledgeGroupID, g.GroupName, g.GroupCode, g.Remark, g.Active
FROM dbo.TIC_KnowledgeBaseGroup g
GO
CREATE VIEW dbo.TIC_KnowledgeBaseView AS
SELECT k.KnowledgeID, k.KnowledgeNo, k.KnowledgeGroupID, g.GroupName, k.Title, k.Status, k.Information,
       k.PreparedBy, pu.UserName AS PreparedByName, k.PreparedOn, k.Remark,
       k.ApprovedBy, au.UserName AS ApprovedByName, k.ApprovedOn, k.SearchKeywords, k.Active, k.CreatedOn
FROM dbo.TIC_KnowledgeBase k
LEFT JOIN dbo.TIC_KnowledgeBaseGroup g ON g.KnowledgeGroupID = k.KnowledgeGroupID
LEFT JOIN dbo.SysUser pu ON pu.UserID = k.PreparedBy
LEFT JOIN dbo.SysUser au ON au.UserID = k.ApprovedBy
GO
CREATE VIEW dbo.TIC_ProjectView AS
SELECT p.ProjectID, p.ProjectCode, p.ProjectTitle, p.StartOn, p.EndOn, p.CompanyID, c.CompanyName,
       p.ProjectType, p.ProjectStatus, p.Description, p.Remark, p.Priority, p.Active
FROM dbo.TIC_Project p
LEFT JOIN dbo.SysCompany c ON c.CompanyID = p.CompanyID
GO
CREATE VIEW dbo.TIC_SupportView AS
SELECT s.SupportID, s.SupportNo, s.SupportDate, s.ProjectID, p.ProjectCode, s.RequestByInfo, s.SupportByID,
       u.UserName AS SupportName, s.Module, s.SupportType, s.IsRemote, s.IsSiteVisit, s.Duration,
       s.SupportDescription, s.SupportStatus, s.Remark, s.ApprovedBy, s.ApprovedOn, s.Active, s.CreatedOn
FROM dbo.TIC_Support s
LEFT JOIN dbo.TIC_Project p ON p.ProjectID = s.ProjectID
LEFT JOIN dbo.SysUser u ON u.UserID = s.SupportByID
GO
CREATE PROCEDURE dbo.SYS_GetProgramRole @roleid nvarchar(50) AS
SELECT p.SysProgramID, p.ProgramCode, p.ProgramName, g.GroupName,
       CAST(ISNULL(r.AllowView, 0) AS bit) AS AllowView, CAST(ISNULL(r.AllowCreate, 0) AS bit) AS AllowCreate,
       CAST(ISNULL(r.AllowUpdate, 0) AS bit) AS AllowUpdate, CAST(ISNULL(r.AllowDelete, 0) AS bit) AS AllowDelete
FROM dbo.SysProgram p
LEFT JOIN dbo.SysProgramGroup g ON g.SystemGroupID = p.SystemGroupID
LEFT JOIN dbo.Sys_UserRoleProgram r ON r.ProgramID = p.SysProgramID AND r.RoleID = @roleid
WHERE p.Active = 1
ORDER BY g.GroupSeq, p.ProgramName
GO
CREATE PROCEDURE dbo.SYS_GetMenuRole @roleid nvarchar(50) AS
SELECT m.SysMenuID, m.MenuName, m.SubMenuName, m.MenuLogo, m.MenuCode, m.MenuHearderCode, m.LinkPage AS linkPage,
       m.HeaderMenuID, ISNULL(m.Seq, 0) AS Seq, ISNULL(h.Seq, ISNULL(m.Seq, 0)) AS HSeq,
       CAST(ISNULL(m.IsHeader, 0) AS bit) AS IsHeader, CAST(ISNULL(rm.AllowView, 0) AS bit) AS AllowView
FROM dbo.Sys_Menu m
LEFT JOIN dbo.Sys_Menu h ON h.SysMenuID = m.HeaderMenuID
LEFT JOIN dbo.Sys_UserRole_Menu rm ON rm.SysMenuID = m.SysMenuID AND rm.UserRoleID = @roleid
WHERE m.Active = 1
GO
