-- SYSTEM module: users, departments, roles, programs and the rights of each role, change log.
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
    Active bit NULL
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
    Active bit NULL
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
