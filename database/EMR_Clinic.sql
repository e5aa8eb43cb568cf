-- EMR clinics: stations and their users, locations, doctors, items and specialities; specialities and groups;
-- approval configuration, steps and approvals; schedules and appointments. Views of the Mst_ tables (Master.sql) used here.
CREATE TABLE dbo.EMR_Station (
    StationID nvarchar(50) NOT NULL PRIMARY KEY,
    Active bit NULL,
    Address nvarchar(500) NULL,
    CanPrintLeaveLetter bit NULL,
    ClinicType nvarchar(200) NULL,
    CountryID nvarchar(50) NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    EnrolledCount nvarchar(200) NULL,
    LastAction nvarchar(50) NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    PaymentMethod nvarchar(200) NULL,
    Remark nvarchar(500) NULL,
    StationCode nvarchar(50) NULL,
    StationName nvarchar(200) NULL,
    Status nvarchar(50) NULL,
    TownshipID nvarchar(50) NULL,
    Contract_Start nvarchar(50) NULL,
    Contract_End nvarchar(50) NULL,
    ProfileURL nvarchar(500) NULL
)
GO
CREATE TABLE dbo.EMR_StationUser (
    StationUserID nvarchar(50) NOT NULL PRIMARY KEY,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    LastAction nvarchar(50) NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    StationID nvarchar(50) NULL,
    UserID nvarchar(50) NULL
)
GO
CREATE TABLE dbo.EMR_StationLocation (
    StationLocationID nvarchar(50) NOT NULL PRIMARY KEY,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    IsStockInOutStore bit NULL,
    LastAction nvarchar(50) NULL,
    LocationID nvarchar(50) NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    StationID nvarchar(50) NULL
)
GO
CREATE TABLE dbo.EMR_StationDoctor (
    StationDoctorID nvarchar(50) NOT NULL PRIMARY KEY,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    DoctorID nvarchar(50) NULL,
    LastAction nvarchar(50) NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    StationID nvarchar(50) NULL
)
GO
CREATE TABLE dbo.EMR_StationItem (
    StationItemID nvarchar(50) NOT NULL PRIMARY KEY,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ItemID nvarchar(50) NULL,
    LastAction nvarchar(50) NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    StationID nvarchar(50) NULL
)
GO
CREATE TABLE dbo.EMR_StationSpeciality (
    StationSpecialityID nvarchar(50) NOT NULL PRIMARY KEY,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    LastAction nvarchar(50) NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    SpecialityID nvarchar(50) NULL,
    StationID nvarchar(50) NULL
)
GO
CREATE TABLE dbo.EMR_Speciality (
    SpecialityID nvarchar(50) NOT NULL PRIMARY KEY,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    Description nvarchar(500) NULL,
    FromLeaveDay decimal(18,2) NULL,
    LastAction nvarchar(50) NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    ShowSeq decimal(18,2) NULL,
    SpecialityCodeNo nvarchar(50) NULL,
    SpecialityGroupID nvarchar(50) NULL,
    SpecialityTitle nvarchar(200) NULL,
    SpecialityTitleMM nvarchar(200) NULL,
    Status nvarchar(50) NULL,
    ToLeaveDay decimal(18,2) NULL,
    isLeaveValidation bit NULL
)
GO
CREATE TABLE dbo.EMR_SpecialityGroup (
    SpecialityGroupID nvarchar(50) NOT NULL PRIMARY KEY,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    Description nvarchar(500) NULL,
    LastAction nvarchar(50) NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    ShowSeq decimal(18,2) NULL,
    SpecialityGroupName nvarchar(200) NULL,
    Status nvarchar(50) NULL
)
GO
CREATE TABLE dbo.EMR_DotorSpeciality (
    DoctorSpecialityID nvarchar(50) NOT NULL PRIMARY KEY,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    DoctorID nvarchar(50) NULL,
    LastAction nvarchar(50) NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    SpecialityID nvarchar(50) NULL
)
GO
CREATE TABLE dbo.EMR_AppConfig (
    AppConfigID nvarchar(50) NOT NULL PRIMARY KEY,
    Active bit NULL,
    AppConfigNo nvarchar(50) NULL,
    AppConfigSubType nvarchar(200) NULL,
    AppConfigType nvarchar(200) NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    LastAction nvarchar(50) NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    Remark nvarchar(500) NULL
)
GO
CREATE TABLE dbo.EMR_APPStep (
    ApprovalStepID nvarchar(50) NOT NULL PRIMARY KEY,
    Active bit NULL,
    AppConfigID nvarchar(50) NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    IsEnd bit NULL,
    LastAction nvarchar(50) NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    RoleID nvarchar(50) NULL,
    State decimal(18,2) NULL
)
GO
CREATE TABLE dbo.EMR_Approval (
    ApproveID nvarchar(50) NOT NULL PRIMARY KEY,
    APPConfigID nvarchar(50) NULL,
    Active bit NULL,
    AppUserID nvarchar(50) NULL,
    ApprovalStepID nvarchar(50) NULL,
    ApprovedOn datetime NULL,
    ApprovedRemark nvarchar(500) NULL,
    ApprovedStatus nvarchar(200) NULL,
    CorrentTask bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    LastAction nvarchar(50) NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    RefID nvarchar(50) NULL,
    RefType nvarchar(200) NULL,
    Remark nvarchar(500) NULL
)
GO
CREATE TABLE dbo.EMR_Schedule (
    ScheduleID nvarchar(50) NOT NULL PRIMARY KEY,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    DoctorID nvarchar(50) NULL,
    LastAction nvarchar(50) NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    Remark nvarchar(500) NULL,
    ScheduleNo nvarchar(50) NULL,
    SpecialityID nvarchar(50) NULL,
    StationID nvarchar(50) NULL,
    Status nvarchar(50) NULL
)
GO
CREATE TABLE dbo.EMR_ScheduleInfo (
    ScheduleInfoID nvarchar(50) NOT NULL PRIMARY KEY,
    Active bit NULL,
    Count int NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    Day nvarchar(200) NULL,
    EndTime datetime NULL,
    LastAction nvarchar(50) NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    ScheduleID nvarchar(50) NULL,
    ScheduleInfoNo nvarchar(50) NULL,
    StartTime datetime NULL
)
GO
CREATE TABLE dbo.EMR_Appointment (
    AppointmentID nvarchar(50) NOT NULL PRIMARY KEY,
    Active bit NULL,
    Address nvarchar(500) NULL,
    AppointmentDate datetime NULL,
    AppointmentNo nvarchar(50) NULL,
    AppointmentTime datetime NULL,
    ContactInfo nvarchar(200) NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    Date datetime NULL,
    Descritption nvarchar(500) NULL,
    DoctorID nvarchar(50) NULL,
    Email nvarchar(200) NULL,
    LastAction nvarchar(50) NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    PatientName nvarchar(200) NULL,
    PatientNo nvarchar(50) NULL,
    Reminder nvarchar(200) NULL,
    ScheduleID nvarchar(50) NULL,
    ScheduleInfoID nvarchar(50) NULL,
    SpecialityID nvarchar(50) NULL,
    StationID nvarchar(50) NULL,
    Status nvarchar(50) NULL,
    age int NULL,
    gender nvarchar(200) NULL
)
GO
CREATE VIEW dbo.EMR_StationView AS
SELECT s.StationID, s.StationCode, s.StationName, s.Remark, s.Address, s.CountryID, c.CountryName,
       s.TownshipID, t.TownshipName, s.ClinicType, s.ClinicType AS ClinicTypeID, ct.ClinicTypeName, ct.SeqNo,
       s.Status, s.PaymentMethod, s.EnrolledCount, s.Contract_Start, s.Contract_End, s.ProfileURL,
       s.CanPrintLeaveLetter, ct.IsSSBclinic,
       s.Active, s.CreatedBy, u.UserCode AS CreatedByCode, s.CreatedOn
FROM dbo.EMR_Station s
LEFT JOIN dbo.EMR_Country c ON c.CountryID = s.CountryID
LEFT JOIN dbo.Mst_Township t ON t.TownshipID = s.TownshipID
LEFT JOIN dbo.Mst_ClinicType ct ON ct.ClinicTypeID = s.ClinicType
LEFT JOIN dbo.SysUser u ON u.UserID = s.CreatedBy
GO
CREATE VIEW dbo.EMR_StationUserView AS
SELECT su.StationUserID, su.StationID, s.StationCode, s.StationName, s.Address, s.ClinicType AS ClinicTypeID, ct.ClinicTypeName, c.CountryName,
       su.UserID, us.UserName, us.DepartmentID, r.RoleName, su.Active, cu.UserCode AS CreatedByCode, su.CreatedOn
FROM dbo.EMR_StationUser su
LEFT JOIN dbo.EMR_Station s ON s.StationID = su.StationID
LEFT JOIN dbo.Mst_ClinicType ct ON ct.ClinicTypeID = s.ClinicType
LEFT JOIN dbo.EMR_Country c ON c.CountryID = s.CountryID
LEFT JOIN dbo.SysUser us ON us.UserID = su.UserID
LEFT JOIN dbo.SysUserRole r ON r.RoleID = us.RoleID
LEFT JOIN dbo.SysUser cu ON cu.UserID = su.CreatedBy
GO
CREATE VIEW dbo.EMR_StationLocationView AS
SELECT sl.StationLocationID, sl.StationID, s.StationCode, s.StationName, s.ClinicType AS ClinicTypeID, ct.ClinicTypeName, sl.LocationID, l.LocationCode, l.LocationName,
       l.LocationType, l.LocationGroup, l.Description, l.Status, sl.IsStockInOutStore, sl.Active,
       u.UserCode AS CreatedByCode, sl.CreatedOn
FROM dbo.EMR_StationLocation sl
LEFT JOIN dbo.EMR_Station s ON s.StationID = sl.StationID
LEFT JOIN dbo.Mst_ClinicType ct ON ct.ClinicTypeID = s.ClinicType
LEFT JOIN dbo.Mst_Location l ON l.LocationID = sl.LocationID
LEFT JOIN dbo.SysUser u ON u.UserID = sl.CreatedBy
GO
CREATE VIEW dbo.EMR_StationDoctorView AS
SELECT sd.StationDoctorID, sd.StationID, s.StationCode, s.StationName, sd.DoctorID, d.DoctorNo, d.Title, d.DoctorName,
       d.DoctorNameEnglish, d.Type, d.ContactInfo, d.Email, d.EmergencyContact, d.MedicalLicenseNo, d.LicenseExpireDate,
       sd.Active, u.UserCode AS CreatedByCode, sd.CreatedOn
FROM dbo.EMR_StationDoctor sd
LEFT JOIN dbo.EMR_Station s ON s.StationID = sd.StationID
LEFT JOIN dbo.Mst_Doctor d ON d.DoctorID = sd.DoctorID
LEFT JOIN dbo.SysUser u ON u.UserID = sd.CreatedBy
GO
CREATE VIEW dbo.EMR_StationItemView AS
SELECT si.StationItemID, si.StationID, si.ItemID, i.ItemName, si.Active
FROM dbo.EMR_StationItem si
LEFT JOIN dbo.EMR_Item i ON i.ItemID = si.ItemID
GO
CREATE VIEW dbo.EMR_StationSpecialityView AS
SELECT ss.StationSpecialityID, ss.StationID, s.StationCode, ss.SpecialityID, sp.SpecialityCodeNo, sp.SpecialityTitle,
       sp.SpecialityTitleMM, g.SpecialityGroupName, sp.Description, sp.ShowSeq, sp.Status, ss.Active,
       u.UserCode AS CreatedByCode, ss.CreatedOn
FROM dbo.EMR_StationSpeciality ss
LEFT JOIN dbo.EMR_Station s ON s.StationID = ss.StationID
LEFT JOIN dbo.EMR_Speciality sp ON sp.SpecialityID = ss.SpecialityID
LEFT JOIN dbo.EMR_SpecialityGroup g ON g.SpecialityGroupID = sp.SpecialityGroupID
LEFT JOIN dbo.SysUser u ON u.UserID = ss.CreatedBy
GO
CREATE VIEW dbo.EMR_SpecialityView AS
SELECT sp.SpecialityID, sp.SpecialityCodeNo, sp.SpecialityTitle, sp.SpecialityTitleMM, sp.SpecialityGroupID,
       g.SpecialityGroupName, sp.Description, sp.ShowSeq, sp.Status, sp.Active, u.UserCode AS CreatedByCode
FROM dbo.EMR_Speciality sp
LEFT JOIN dbo.EMR_SpecialityGroup g ON g.SpecialityGroupID = sp.SpecialityGroupID
LEFT JOIN dbo.SysUser u ON u.UserID = sp.CreatedBy
GO
CREATE VIEW dbo.EMR_SpecialityGroupView AS
SELECT g.SpecialityGroupID, g.SpecialityGroupName, g.Description, g.ShowSeq, g.Status, g.Active,
       u.UserCode AS CreatedByCode, g.CreatedOn
FROM dbo.EMR_SpecialityGroup g
LEFT JOIN dbo.SysUser u ON u.UserID = g.CreatedBy
GO
CREATE VIEW dbo.EMR_DotorSpecialityView AS
SELECT ds.DoctorSpecialityID, ds.DoctorID, ds.SpecialityID, sp.SpecialityTitle, ds.Active, ds.CreatedOn
FROM dbo.EMR_DotorSpeciality ds
LEFT JOIN dbo.EMR_Speciality sp ON sp.SpecialityID = ds.SpecialityID
GO
CREATE VIEW dbo.EMR_AppConfigView AS
SELECT a.AppConfigID, a.AppConfigNo, a.AppConfigType, a.AppConfigSubType, a.Remark, a.Active,
       u.UserCode AS CreatedByCode, a.CreatedOn
FROM dbo.EMR_AppConfig a
LEFT JOIN dbo.SysUser u ON u.UserID = a.CreatedBy
GO
CREATE VIEW dbo.EMR_APPStepView AS
SELECT st.ApprovalStepID, st.AppConfigID, a.AppConfigType, a.AppConfigSubType, a.Remark, st.RoleID,
       r.RoleName AS ApprovalUserRoleName, st.State, st.IsEnd, st.Active, st.CreatedOn
FROM dbo.EMR_APPStep st
LEFT JOIN dbo.EMR_AppConfig a ON a.AppConfigID = st.AppConfigID
LEFT JOIN dbo.SysUserRole r ON r.RoleID = st.RoleID
GO
CREATE VIEW dbo.EMR_ApprovalView AS
SELECT ap.ApproveID, ap.APPConfigID, ap.RefID, st.State, st.IsEnd, st.RoleID, ap.CorrentTask, ap.ApprovedStatus, ap.Active
FROM dbo.EMR_Approval ap
LEFT JOIN dbo.EMR_APPStep st ON st.ApprovalStepID = ap.ApprovalStepID
GO
CREATE VIEW dbo.EMR_ScheduleView AS
SELECT sc.ScheduleID, sc.ScheduleNo, sc.StationID, s.StationName, sc.SpecialityID, sp.SpecialityTitle, sc.DoctorID,
       d.DoctorName, sc.Remark, sc.Status, sc.Active, u.UserCode AS CreatedByCode
FROM dbo.EMR_Schedule sc
LEFT JOIN dbo.EMR_Station s ON s.StationID = sc.StationID
LEFT JOIN dbo.EMR_Speciality sp ON sp.SpecialityID = sc.SpecialityID
LEFT JOIN dbo.Mst_Doctor d ON d.DoctorID = sc.DoctorID
LEFT JOIN dbo.SysUser u ON u.UserID = sc.CreatedBy
GO
CREATE VIEW dbo.EMR_ScheduleInfoView AS
SELECT si.ScheduleInfoID, si.ScheduleInfoNo, si.ScheduleID, sc.StationID, s.StationName, sc.SpecialityID,
       sp.SpecialityTitleMM, sc.DoctorID, d.DoctorName, d.DoctorNameEnglish, si.Day, si.StartTime, si.EndTime,
       si.Count, sc.Status, si.Active, si.CreatedOn
FROM dbo.EMR_ScheduleInfo si
LEFT JOIN dbo.EMR_Schedule sc ON sc.ScheduleID = si.ScheduleID
LEFT JOIN dbo.EMR_Station s ON s.StationID = sc.StationID
LEFT JOIN dbo.EMR_Speciality sp ON sp.SpecialityID = sc.SpecialityID
LEFT JOIN dbo.Mst_Doctor d ON d.DoctorID = sc.DoctorID
GO
CREATE VIEW dbo.EMR_AppointmentView AS
SELECT a.AppointmentID, a.AppointmentNo, a.ScheduleID, sc.ScheduleNo, a.ScheduleInfoID, a.StationID, s.StationName,
       a.SpecialityID, sp.SpecialityTitleMM, a.DoctorID, d.DoctorName, d.DoctorNameEnglish, a.PatientNo, a.PatientName,
       a.age, a.gender, a.Address, a.ContactInfo, a.Email, a.Descritption, a.Reminder, a.Date, a.AppointmentDate,
       a.AppointmentTime, a.Status, a.Active, a.CreatedOn
FROM dbo.EMR_Appointment a
LEFT JOIN dbo.EMR_Schedule sc ON sc.ScheduleID = a.ScheduleID
LEFT JOIN dbo.EMR_Station s ON s.StationID = a.StationID
LEFT JOIN dbo.EMR_Speciality sp ON sp.SpecialityID = a.SpecialityID
LEFT JOIN dbo.Mst_Doctor d ON d.DoctorID = a.DoctorID
GO
CREATE VIEW dbo.Mst_LocationView AS
SELECT l.LocationID, l.LocationCode, l.LocationName, l.LocationType, l.LocationGroup, l.Description, l.Status,
       l.IsTranferWard, l.TownshipID, l.Active, l.CreatedBy, u.UserCode AS CreatedByCode, l.CreatedOn
FROM dbo.Mst_Location l
LEFT JOIN dbo.SysUser u ON u.UserID = l.CreatedBy
GO
CREATE VIEW dbo.Mst_DoctorView AS
SELECT d.DoctorID, d.DoctorNo, d.Title, d.DoctorName, d.DoctorNameEnglish, d.Type, d.ContactInfo, d.Email,
       d.MedicalLicenseNo, d.LicenseExpireDate, d.Remark, d.Active, u.UserCode AS CreatedByCode, d.CreatedOn
FROM dbo.Mst_Doctor d
LEFT JOIN dbo.SysUser u ON u.UserID = d.CreatedBy
GO
CREATE VIEW dbo.Mst_ClinicTypeView AS
SELECT ct.ClinicTypeID, ct.ClinicTypeNo, ct.ClinicTypeName, ct.IsSSBclinic, ct.ConsultationFee, ct.OGOPDFee, ct.SeqNo,
       ct.Active, u.UserCode AS CreatedByCode, ct.CreatedOn
FROM dbo.Mst_ClinicType ct
LEFT JOIN dbo.SysUser u ON u.UserID = ct.CreatedBy
GO
CREATE VIEW dbo.Mst_SpecialistTypeView AS
SELECT st.SpecialistTypeID, st.SpecialistTypeNo, st.SpecialistTypeName, st.isDoctor, st.isNurse, st.Active,
       u.UserCode AS CreatedByCode, st.CreatedOn
FROM dbo.Mst_SpecialistType st
LEFT JOIN dbo.SysUser u ON u.UserID = st.CreatedBy
GO
CREATE PROCEDURE dbo.DashBoardClinicCount @CountryID nvarchar(100) AS
SELECT ct.ClinicTypeName, COUNT(*) AS Column1
FROM dbo.EMR_Station s
INNER JOIN dbo.Mst_ClinicType ct ON ct.ClinicTypeID = s.ClinicType
WHERE s.Active = 1 AND s.CountryID = @CountryID
GROUP BY ct.ClinicTypeName
GO
