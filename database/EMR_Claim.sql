-- EMR claims: claim requests of each kind (capitation, MMU, indent, OG/OPD, fee for service drug/OPD/OG-OPD, lab) with
-- their items naming the invoices they claim for; capitation items; HSA3 letters; enrolled and monthly payments.
CREATE TABLE dbo.EMR_ClaimRequestItem (
    ClaimRequestItemID nvarchar(50) NOT NULL PRIMARY KEY,
    ClaimRequestID nvarchar(50) NULL,
    InvoiceID nvarchar(50) NULL,
    TotalCost decimal(18,2) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE TABLE dbo.EMR_ClaimRequest (
    ClaimRequestID nvarchar(50) NOT NULL PRIMARY KEY,
    AccountHolder nvarchar(500) NULL,
    AccountNo nvarchar(50) NULL,
    Active bit NULL,
    ClaimRequestNo nvarchar(50) NULL,
    ClaimRequestOn datetime NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    FromDate datetime NULL,
    LastAction nvarchar(50) NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    Remark nvarchar(500) NULL,
    StationID nvarchar(50) NULL,
    Status nvarchar(50) NULL,
    ToDate datetime NULL,
    TotalCost decimal(18,2) NULL
)
GO
CREATE TABLE dbo.EMR_MMU_ClaimRequest (
    MMU_ClaimRequestID nvarchar(50) NOT NULL PRIMARY KEY,
    AccountHolder nvarchar(500) NULL,
    AccountNo nvarchar(50) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    FromDate datetime NULL,
    LastAction nvarchar(50) NULL,
    MMU_ClaimRequestNo nvarchar(50) NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    Remark nvarchar(500) NULL,
    RequestOn datetime NULL,
    StationID nvarchar(50) NULL,
    Status nvarchar(50) NULL,
    ToDate datetime NULL,
    TotalCost decimal(18,2) NULL
)
GO
CREATE TABLE dbo.EMR_MMU_ClaimRequestItem (
    MMU_ClaimRequestItemID nvarchar(50) NOT NULL PRIMARY KEY,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    InvoiceID nvarchar(50) NULL,
    LastAction nvarchar(50) NULL,
    MMU_ClaimRequestID nvarchar(50) NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    TotalCost decimal(18,2) NULL
)
GO
CREATE TABLE dbo.EMR_IndentClaimRequest (
    IndentClaimRequestID nvarchar(50) NOT NULL PRIMARY KEY,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    FromDate datetime NULL,
    IndentClaimRequestNo nvarchar(50) NULL,
    IndentClaimRequestOn datetime NULL,
    LastAction nvarchar(50) NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    Remark nvarchar(500) NULL,
    StationID nvarchar(50) NULL,
    Status nvarchar(50) NULL,
    ToDate datetime NULL,
    TotalCost decimal(18,2) NULL
)
GO
CREATE TABLE dbo.EMR_IndentClaimRequestItem (
    IndentClaimRequestItemID nvarchar(50) NOT NULL PRIMARY KEY,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    IndentClaimRequestID nvarchar(50) NULL,
    IssueItemID nvarchar(50) NULL,
    LastAction nvarchar(50) NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    TotalCost decimal(18,2) NULL
)
GO
CREATE TABLE dbo.EMR_Capitation_OG_OPD (
    CapOGOPDID nvarchar(50) NOT NULL PRIMARY KEY,
    Active bit NULL,
    CapOGOPDClaimOn datetime NULL,
    CapOGOPDNo nvarchar(50) NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    FromDate datetime NULL,
    LastAction nvarchar(50) NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    Remark nvarchar(500) NULL,
    StationID nvarchar(50) NULL,
    Status nvarchar(50) NULL,
    ToDate datetime NULL,
    TotalCost decimal(18,2) NULL
)
GO
CREATE TABLE dbo.EMR_Capitation_OG_OPDItem (
    CapOGOPDItemID nvarchar(50) NOT NULL PRIMARY KEY,
    Active bit NULL,
    CapOGOPDID nvarchar(50) NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    InvoiceID nvarchar(50) NULL,
    LastAction nvarchar(50) NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    TotalCost decimal(18,2) NULL
)
GO
CREATE TABLE dbo.EMR_CapitationItem (
    CapitationItemID nvarchar(50) NOT NULL PRIMARY KEY,
    Active bit NULL,
    CapitationItemName nvarchar(500) NULL,
    CapitationItemNo nvarchar(50) NULL,
    CapitationItemPrice decimal(18,2) NULL,
    CapitationItemUnit nvarchar(500) NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    LastAction nvarchar(50) NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL
)
GO
CREATE TABLE dbo.EMR_StationCapitationItem (
    StationCapitationItemID nvarchar(50) NOT NULL PRIMARY KEY,
    Active bit NULL,
    CapitationItemID nvarchar(50) NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    LastAction nvarchar(50) NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    StationID nvarchar(50) NULL
)
GO
CREATE TABLE dbo.EMR_FeeForServiceDrugClaim (
    FeeForServiceID nvarchar(50) NOT NULL PRIMARY KEY,
    AccountHolder nvarchar(500) NULL,
    AccountNo nvarchar(50) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    FeeForServiceNo nvarchar(50) NULL,
    FeeForServiceOn datetime NULL,
    FromDate datetime NULL,
    LastAction nvarchar(50) NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    Remark nvarchar(500) NULL,
    StationID nvarchar(50) NULL,
    Status nvarchar(50) NULL,
    ToDate datetime NULL,
    TotalCost decimal(18,2) NULL
)
GO
CREATE TABLE dbo.EMR_FeeForServiceItemDrugClaim (
    FeeForServiceItemID nvarchar(50) NOT NULL PRIMARY KEY,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    FeeForServiceID nvarchar(50) NULL,
    InvoiceID nvarchar(50) NULL,
    LastAction nvarchar(50) NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    TotalCost decimal(18,2) NULL
)
GO
CREATE TABLE dbo.EMR_FeeForService_OPD (
    FeeForServiceID nvarchar(50) NOT NULL PRIMARY KEY,
    AccountHolder nvarchar(500) NULL,
    AccountNo nvarchar(50) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    FeeForServiceNo nvarchar(50) NULL,
    FeeForServiceOn datetime NULL,
    FromDate datetime NULL,
    LastAction nvarchar(50) NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    Remark nvarchar(500) NULL,
    StationID nvarchar(50) NULL,
    Status nvarchar(50) NULL,
    ToDate datetime NULL,
    TotalCost decimal(18,2) NULL
)
GO
CREATE TABLE dbo.EMR_FeeForService_OPDItem (
    FeeForServiceItemID nvarchar(50) NOT NULL PRIMARY KEY,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    FeeForServiceID nvarchar(50) NULL,
    InvoiceID nvarchar(50) NULL,
    LastAction nvarchar(50) NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    TotalCost decimal(18,2) NULL
)
GO
CREATE TABLE dbo.EMR_FeeForService_OG_OPD (
    FeeForServiceID nvarchar(50) NOT NULL PRIMARY KEY,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    FeeForServiceNo nvarchar(50) NULL,
    FeeForServiceOn datetime NULL,
    FromDate datetime NULL,
    LastAction nvarchar(50) NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    Remark nvarchar(500) NULL,
    StationID nvarchar(50) NULL,
    Status nvarchar(50) NULL,
    ToDate datetime NULL,
    TotalCost decimal(18,2) NULL
)
GO
CREATE TABLE dbo.EMR_FeeForService_OG_OPDItem (
    FeeForServiceItemID nvarchar(50) NOT NULL PRIMARY KEY,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    FeeForServiceID nvarchar(50) NULL,
    InvoiceID nvarchar(50) NULL,
    LastAction nvarchar(50) NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    TotalCost decimal(18,2) NULL
)
GO
CREATE TABLE dbo.EMR_LabClaim (
    LabClaimID nvarchar(50) NOT NULL PRIMARY KEY,
    AccountHolder nvarchar(500) NULL,
    AccountNo nvarchar(50) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    FromDate datetime NULL,
    LabClaimNo nvarchar(50) NULL,
    LabClaimOn datetime NULL,
    LastAction nvarchar(50) NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    Remark nvarchar(500) NULL,
    StationID nvarchar(50) NULL,
    Status nvarchar(50) NULL,
    ToDate datetime NULL,
    TotalCost decimal(18,2) NULL
)
GO
CREATE TABLE dbo.EMR_LabClaimItem (
    LabClaimItemID nvarchar(50) NOT NULL PRIMARY KEY,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    InvoiceID nvarchar(50) NULL,
    LabClaimID nvarchar(50) NULL,
    LastAction nvarchar(50) NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    TotalCost decimal(18,2) NULL
)
GO
CREATE TABLE dbo.EMR_HSA3 (
    LetterID nvarchar(50) NOT NULL PRIMARY KEY,
    VisitID nvarchar(50) NULL,
    LetterTypeID nvarchar(50) NULL,
    LetterNo nvarchar(50) NULL,
    Status nvarchar(50) NULL,
    ApprovedByID nvarchar(50) NULL,
    ApprovedOn datetime NULL,
    ApprovalRemark nvarchar(1000) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL,
    DateofAccident datetime NULL,
    ClaimantStatement nvarchar(400) NULL,
    NatureofInjury nvarchar(400) NULL,
    BriefClinicalFinding nvarchar(400) NULL,
    ClinicPercentage int NULL,
    ClinicPercentageWord nvarchar(100) NULL,
    ClinicConfirmDate datetime NULL,
    HOPercentage int NULL,
    HOPercentageWord nvarchar(100) NULL,
    HOConfirmDate datetime NULL,
    StatementOn datetime NULL,
    DisablementTypeClinic nvarchar(100) NULL,
    DisablementTypeHO nvarchar(100) NULL
)
GO
CREATE TABLE dbo.EMR_EnrolledMonthlyPayment (
    MonthlyPaymentID nvarchar(50) NOT NULL PRIMARY KEY,
    Active bit NULL,
    Balance decimal(18,2) NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    EnrolledCount decimal(18,2) NULL,
    EnrolledDiff decimal(18,2) NULL,
    EnrolledPaymentID nvarchar(50) NULL,
    LastAction nvarchar(50) NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    Month datetime NULL
)
GO
CREATE TABLE dbo.EMR_Monthly_Enroll (
    Monthly_Enroll_ID nvarchar(50) NOT NULL PRIMARY KEY,
    Active bit NULL,
    ClinicID nvarchar(50) NULL,
    ClinicName nvarchar(500) NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    EEName nvarchar(500) NULL,
    EESSN nvarchar(50) NULL,
    ERName nvarchar(500) NULL,
    ERSSN nvarchar(50) NULL,
    From_Date datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    Month_Name nvarchar(500) NULL,
    To_Date datetime NULL
)
GO
CREATE TABLE dbo.EMR_EnrolledPayment (
    EnrolledPaymentID nvarchar(50) NOT NULL PRIMARY KEY,
    EnrolledPaymentNo nvarchar(50) NULL,
    ClinicID nvarchar(50) NULL,
    EnrolledPerson decimal(18,0) NULL,
    BudgetYear date NULL,
    BudgetPerPerson decimal(18,2) NULL,
    SFPercentBudget decimal(18,2) NULL,
    TFPercentBudget decimal(18,2) NULL,
    TotalBudget decimal(18,2) NULL,
    FinalPayment decimal(18,2) NULL,
    TotalMonthlyBalance decimal(18,2) NULL,
    Remark nvarchar(MAX) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL,
    FromDate_First datetime NULL,
    ToDate_First datetime NULL,
    Status_First nvarchar(50) NULL,
    Code_First nvarchar(50) NULL,
    FromDate_Second datetime NULL,
    ToDate_Second datetime NULL,
    Status_Second nvarchar(50) NULL,
    Code_Second nvarchar(50) NULL,
    FromDate_Third datetime NULL,
    ToDate_Third datetime NULL,
    Status_Third nvarchar(50) NULL,
    Code_Third nvarchar(50) NULL,
    FromDate_Fourth datetime NULL,
    ToDate_Fourth datetime NULL,
    Status_Fourth nvarchar(50) NULL,
    Code_Fourth nvarchar(50) NULL,
    FromDate_Last datetime NULL,
    ToDate_Last datetime NULL,
    Status_Last nvarchar(50) NULL,
    Code_Last nvarchar(50) NULL
)
GO
CREATE VIEW dbo.EMR_ClaimRequestView AS
SELECT h.ClaimRequestID, h.AccountHolder, h.AccountNo, h.Active, h.ClaimRequestNo, h.ClaimRequestOn, h.CreatedBy, h.CreatedOn, h.FromDate, h.LastAction, h.ModifiedBy, h.ModifiedOn, h.Remark, h.StationID, h.Status, h.ToDate, h.TotalCost, s.Address, s.ClinicTypeName, s.CountryName, u.UserCode AS CreatedByCode, s.StationCode, s.StationName, s.TownshipName
FROM dbo.EMR_ClaimRequest h
LEFT JOIN dbo.EMR_StationView s ON s.StationID = h.StationID
LEFT JOIN dbo.SysUser u ON u.UserID = h.CreatedBy
GO
CREATE VIEW dbo.EMR_ClaimRequestItemView AS
SELECT i.ClaimRequestItemID, i.ClaimRequestID, i.InvoiceID, i.TotalCost, i.Active, i.CreatedBy, i.CreatedOn, i.ModifiedBy, i.ModifiedOn, i.LastAction, u.UserCode AS CreatedByCode, iv.InvoiceDate, iv.InvoiceNo, iv.PatientName, iv.PatientNo, iv.PerSSINo
FROM dbo.EMR_ClaimRequestItem i
LEFT JOIN dbo.EMR_InvoiceView iv ON iv.InvoiceID = i.InvoiceID
LEFT JOIN dbo.SysUser u ON u.UserID = i.CreatedBy
GO
CREATE VIEW dbo.EMR_MMU_ClaimRequestView AS
SELECT h.MMU_ClaimRequestID, h.AccountHolder, h.AccountNo, h.Active, h.CreatedBy, h.CreatedOn, h.FromDate, h.LastAction, h.MMU_ClaimRequestNo, h.ModifiedBy, h.ModifiedOn, h.Remark, h.RequestOn, h.StationID, h.Status, h.ToDate, h.TotalCost, s.Address, s.ClinicTypeName, s.CountryName, u.UserCode AS CreatedByCode, s.StationCode, s.StationName, s.TownshipName
FROM dbo.EMR_MMU_ClaimRequest h
LEFT JOIN dbo.EMR_StationView s ON s.StationID = h.StationID
LEFT JOIN dbo.SysUser u ON u.UserID = h.CreatedBy
GO
CREATE VIEW dbo.EMR_MMU_ClaimRequestItemView AS
SELECT i.MMU_ClaimRequestItemID, i.Active, i.CreatedBy, i.CreatedOn, i.InvoiceID, i.LastAction, i.MMU_ClaimRequestID, i.ModifiedBy, i.ModifiedOn, i.TotalCost, iv.ConsultationFee, u.UserCode AS CreatedByCode, iv.InvoiceDate, iv.InvoiceNo, iv.PatientName, iv.PatientNo, iv.PerSSINo
FROM dbo.EMR_MMU_ClaimRequestItem i
LEFT JOIN dbo.EMR_InvoiceView iv ON iv.InvoiceID = i.InvoiceID
LEFT JOIN dbo.SysUser u ON u.UserID = i.CreatedBy
GO
CREATE VIEW dbo.EMR_IndentClaimRequestView AS
SELECT h.IndentClaimRequestID, h.Active, h.CreatedBy, h.CreatedOn, h.FromDate, h.IndentClaimRequestNo, h.IndentClaimRequestOn, h.LastAction, h.ModifiedBy, h.ModifiedOn, h.Remark, h.StationID, h.Status, h.ToDate, h.TotalCost, s.Address, s.ClinicTypeName, s.CountryName, u.UserCode AS CreatedByCode, s.StationCode, s.StationName, s.TownshipName
FROM dbo.EMR_IndentClaimRequest h
LEFT JOIN dbo.EMR_StationView s ON s.StationID = h.StationID
LEFT JOIN dbo.SysUser u ON u.UserID = h.CreatedBy
GO
CREATE VIEW dbo.EMR_Capitation_OG_OPDView AS
SELECT h.CapOGOPDID, h.Active, h.CapOGOPDClaimOn, h.CapOGOPDNo, h.CreatedBy, h.CreatedOn, h.FromDate, h.LastAction, h.ModifiedBy, h.ModifiedOn, h.Remark, h.StationID, h.Status, h.ToDate, h.TotalCost, s.Address, s.ClinicTypeName, s.CountryName, u.UserCode AS CreatedByCode, s.StationCode, s.StationName, s.TownshipName
FROM dbo.EMR_Capitation_OG_OPD h
LEFT JOIN dbo.EMR_StationView s ON s.StationID = h.StationID
LEFT JOIN dbo.SysUser u ON u.UserID = h.CreatedBy
GO
CREATE VIEW dbo.EMR_Capitation_OG_OPDItemView AS
SELECT i.CapOGOPDItemID, i.Active, i.CapOGOPDID, i.CreatedBy, i.CreatedOn, i.InvoiceID, i.LastAction, i.ModifiedBy, i.ModifiedOn, i.TotalCost, u.UserCode AS CreatedByCode, iv.InvoiceDate, iv.InvoiceNo, iv.PatientName, iv.PatientNo, iv.PerSSINo, v.ProcedureType, iv.ServiceType
FROM dbo.EMR_Capitation_OG_OPDItem i
LEFT JOIN dbo.EMR_InvoiceView iv ON iv.InvoiceID = i.InvoiceID
LEFT JOIN dbo.EMR_Visit v ON v.VisitID = iv.VisitID
LEFT JOIN dbo.SysUser u ON u.UserID = i.CreatedBy
GO
CREATE VIEW dbo.EMR_FeeForServiceDrugClaimView AS
SELECT h.FeeForServiceID, h.AccountHolder, h.AccountNo, h.Active, h.CreatedBy, h.CreatedOn, h.FeeForServiceNo, h.FeeForServiceOn, h.FromDate, h.LastAction, h.ModifiedBy, h.ModifiedOn, h.Remark, h.StationID, h.Status, h.ToDate, h.TotalCost, s.Address, s.ClinicTypeName, s.CountryName, u.UserCode AS CreatedByCode, s.StationCode, s.StationName, s.TownshipName
FROM dbo.EMR_FeeForServiceDrugClaim h
LEFT JOIN dbo.EMR_StationView s ON s.StationID = h.StationID
LEFT JOIN dbo.SysUser u ON u.UserID = h.CreatedBy
GO
CREATE VIEW dbo.EMR_FeeForServiceDrugClaimItemView AS
SELECT i.FeeForServiceItemID, i.Active, i.CreatedBy, i.CreatedOn, i.FeeForServiceID, i.InvoiceID, i.LastAction, i.ModifiedBy, i.ModifiedOn, i.TotalCost, u.UserCode AS CreatedByCode, iv.InvoiceDate, iv.InvoiceNo, iv.PatientName, iv.PatientNo, iv.PerSSINo
FROM dbo.EMR_FeeForServiceItemDrugClaim i
LEFT JOIN dbo.EMR_InvoiceView iv ON iv.InvoiceID = i.InvoiceID
LEFT JOIN dbo.SysUser u ON u.UserID = i.CreatedBy
GO
CREATE VIEW dbo.EMR_FeeForService_OPDView AS
SELECT h.FeeForServiceID, h.AccountHolder, h.AccountNo, h.Active, h.CreatedBy, h.CreatedOn, h.FeeForServiceNo, h.FeeForServiceOn, h.FromDate, h.LastAction, h.ModifiedBy, h.ModifiedOn, h.Remark, h.StationID, h.Status, h.ToDate, h.TotalCost, s.Address, s.ClinicTypeName, s.CountryName, u.UserCode AS CreatedByCode, s.StationCode, s.StationName, s.TownshipName
FROM dbo.EMR_FeeForService_OPD h
LEFT JOIN dbo.EMR_StationView s ON s.StationID = h.StationID
LEFT JOIN dbo.SysUser u ON u.UserID = h.CreatedBy
GO
CREATE VIEW dbo.EMR_FeeForService_OPDItemView AS
SELECT i.FeeForServiceItemID, i.Active, i.CreatedBy, i.CreatedOn, i.FeeForServiceID, i.InvoiceID, i.LastAction, i.ModifiedBy, i.ModifiedOn, i.TotalCost, iv.ConsultationFee, u.UserCode AS CreatedByCode, iv.InvoiceDate, iv.InvoiceNo, iv.PatientName, iv.PatientNo, iv.PerSSINo
FROM dbo.EMR_FeeForService_OPDItem i
LEFT JOIN dbo.EMR_InvoiceView iv ON iv.InvoiceID = i.InvoiceID
LEFT JOIN dbo.SysUser u ON u.UserID = i.CreatedBy
GO
CREATE VIEW dbo.EMR_FeeForService_OG_OPDView AS
SELECT h.FeeForServiceID, h.Active, h.CreatedBy, h.CreatedOn, h.FeeForServiceNo, h.FeeForServiceOn, h.FromDate, h.LastAction, h.ModifiedBy, h.ModifiedOn, h.Remark, h.StationID, h.Status, h.ToDate, h.TotalCost, s.Address, s.ClinicTypeName, s.CountryName, u.UserCode AS CreatedByCode, s.StationCode, s.StationName, s.TownshipName
FROM dbo.EMR_FeeForService_OG_OPD h
LEFT JOIN dbo.EMR_StationView s ON s.StationID = h.StationID
LEFT JOIN dbo.SysUser u ON u.UserID = h.CreatedBy
GO
CREATE VIEW dbo.EMR_FeeForService_OG_OPDItemView AS
SELECT i.FeeForServiceItemID, i.Active, i.CreatedBy, i.CreatedOn, i.FeeForServiceID, i.InvoiceID, i.LastAction, i.ModifiedBy, i.ModifiedOn, i.TotalCost, u.UserCode AS CreatedByCode, iv.InvoiceDate, iv.InvoiceNo, iv.PatientName, iv.PatientNo, iv.PerSSINo, v.ProcedureType, iv.ServiceType
FROM dbo.EMR_FeeForService_OG_OPDItem i
LEFT JOIN dbo.EMR_InvoiceView iv ON iv.InvoiceID = i.InvoiceID
LEFT JOIN dbo.EMR_Visit v ON v.VisitID = iv.VisitID
LEFT JOIN dbo.SysUser u ON u.UserID = i.CreatedBy
GO
CREATE VIEW dbo.EMR_LabClaimView AS
SELECT h.LabClaimID, h.AccountHolder, h.AccountNo, h.Active, h.CreatedBy, h.CreatedOn, h.FromDate, h.LabClaimNo, h.LabClaimOn, h.LastAction, h.ModifiedBy, h.ModifiedOn, h.Remark, h.StationID, h.Status, h.ToDate, h.TotalCost, s.Address, s.ClinicTypeName, s.CountryName, u.UserCode AS CreatedByCode, s.StationCode, s.StationName, s.TownshipName
FROM dbo.EMR_LabClaim h
LEFT JOIN dbo.EMR_StationView s ON s.StationID = h.StationID
LEFT JOIN dbo.SysUser u ON u.UserID = h.CreatedBy
GO
CREATE VIEW dbo.EMR_LabClaimItemView AS
SELECT i.LabClaimItemID, i.Active, i.CreatedBy, i.CreatedOn, i.InvoiceID, i.LabClaimID, i.LastAction, i.ModifiedBy, i.ModifiedOn, i.TotalCost, u.UserCode AS CreatedByCode, iv.InvoiceDate, iv.InvoiceNo, h.LabClaimNo, iv.PatientName, iv.PatientNo, iv.PerSSINo, iv.VisitNo
FROM dbo.EMR_LabClaimItem i
LEFT JOIN dbo.EMR_InvoiceView iv ON iv.InvoiceID = i.InvoiceID
LEFT JOIN dbo.EMR_LabClaim h ON h.LabClaimID = i.LabClaimID
LEFT JOIN dbo.SysUser u ON u.UserID = i.CreatedBy
GO
CREATE VIEW dbo.EMR_IndentClaimRequestItemView AS
SELECT i.IndentClaimRequestItemID, i.IndentClaimRequestID, i.IssueItemID, i.TotalCost, i.Active, i.CreatedBy, i.CreatedOn,
       si.ItemName, si.UomLabel, si.Price, si.TotalInQty, si.StockInNo, u.UserCode AS CreatedByCode
FROM dbo.EMR_IndentClaimRequestItem i
LEFT JOIN dbo.INV_StockInItemView si ON si.StockInItemID = i.IssueItemID
LEFT JOIN dbo.SysUser u ON u.UserID = i.CreatedBy
GO
CREATE VIEW dbo.EMR_CapitationItemView AS
SELECT c.CapitationItemID, c.CapitationItemNo, c.CapitationItemName, c.CapitationItemUnit, c.CapitationItemPrice, c.Active,
       c.CreatedOn, u.UserCode AS CreatedByCode
FROM dbo.EMR_CapitationItem c
LEFT JOIN dbo.SysUser u ON u.UserID = c.CreatedBy
GO
CREATE VIEW dbo.EMR_HSA3View AS
SELECT h.LetterID, h.VisitID, h.LetterTypeID, h.LetterNo, h.Status, h.ApprovedByID, h.ApprovedOn, h.ApprovalRemark, h.Active,
       h.CreatedBy, h.CreatedOn, h.DateofAccident, h.ClaimantStatement, h.NatureofInjury, h.BriefClinicalFinding,
       h.ClinicPercentage, h.ClinicPercentageWord, h.ClinicConfirmDate, h.HOPercentage, h.HOPercentageWord, h.HOConfirmDate,
       h.StatementOn, h.DisablementTypeClinic, h.DisablementTypeHO, v.VisitNo, v.LocationID, p.PatientNo, p.PerSSINo,
       p.PatientName, p.Gender, p.DOB_DD, p.DOB_MM, p.DOB_YYYY, s.StationName, cu.UserCode AS CreatedByCode,
       au.UserCode AS ApprovedByCode, au.UserName AS ApprovedByName
FROM dbo.EMR_HSA3 h
LEFT JOIN dbo.EMR_Visit v ON v.VisitID = h.VisitID
LEFT JOIN dbo.EMR_PatientDetail p ON p.PatientID = v.PatientID
LEFT JOIN dbo.EMR_StationLocation sl ON sl.LocationID = v.LocationID AND sl.Active = 1
LEFT JOIN dbo.EMR_Station s ON s.StationID = sl.StationID
LEFT JOIN dbo.SysUser cu ON cu.UserID = h.CreatedBy
LEFT JOIN dbo.SysUser au ON au.UserID = h.ApprovedByID
GO
CREATE VIEW dbo.EMR_EnrolledPaymentView AS
SELECT e.EnrolledPaymentID, e.EnrolledPaymentNo, e.ClinicID, e.EnrolledPerson, e.BudgetYear, e.BudgetPerPerson, e.SFPercentBudget,
       e.TFPercentBudget, e.TotalBudget, e.FinalPayment, e.TotalMonthlyBalance, e.Remark, e.Active, e.CreatedBy, e.CreatedOn,
       e.ModifiedBy, e.ModifiedOn, e.LastAction, e.FromDate_First, e.ToDate_First, e.Status_First, e.Code_First,
       e.FromDate_Second, e.ToDate_Second, e.Status_Second, e.Code_Second, e.FromDate_Third, e.ToDate_Third, e.Status_Third,
       e.Code_Third, e.FromDate_Fourth, e.ToDate_Fourth, e.Status_Fourth, e.Code_Fourth, e.FromDate_Last, e.ToDate_Last,
       e.Status_Last, e.Code_Last, s.StationName, s.StationCode, s.ClinicType, s.Status, cu.UserCode AS CreatedByCode,
       mu.UserCode AS ModifiedByCode
FROM dbo.EMR_EnrolledPayment e
LEFT JOIN dbo.EMR_Station s ON s.StationID = e.ClinicID
LEFT JOIN dbo.SysUser cu ON cu.UserID = e.CreatedBy
LEFT JOIN dbo.SysUser mu ON mu.UserID = e.ModifiedBy
GO
CREATE VIEW dbo.EMR_EnrolledMonthlyPaymentView AS
SELECT m.MonthlyPaymentID, m.EnrolledPaymentID, m.Month, m.EnrolledCount, m.EnrolledDiff, m.Balance, m.Active, m.CreatedOn,
       e.EnrolledPaymentNo, e.EnrolledPerson, e.BudgetPerPerson, e.BudgetYear, e.SFPercentBudget, e.TFPercentBudget,
       e.TotalBudget, e.FinalPayment
FROM dbo.EMR_EnrolledMonthlyPayment m
LEFT JOIN dbo.EMR_EnrolledPayment e ON e.EnrolledPaymentID = m.EnrolledPaymentID
GO
-- The enrolled payments requested (each round: 1st..4th of the SF budget, then the final payment) of a clinic in a date range.
CREATE PROCEDURE dbo.spGetEnrolledList @clinicName nvarchar(max), @fromDate varchar(50), @toDate varchar(50) AS
SELECT s.StationName AS clinicName, e.EnrolledPaymentNo AS enrolledpaymentno, '1st Payment' AS medicalReimbursementType,
       e.Code_First AS paymentnoCode, e.SFPercentBudget / 4 AS reimbursementAmount, e.ModifiedOn AS requestedDate
FROM dbo.EMR_EnrolledPayment e LEFT JOIN dbo.EMR_Station s ON s.StationID = e.ClinicID
WHERE e.Active = 1 AND e.Status_First = 'Requested' AND (@clinicName = '' OR s.StationName = @clinicName)
  AND e.FromDate_First <= CAST(@toDate AS datetime) AND e.ToDate_First >= CAST(@fromDate AS datetime)
UNION ALL
SELECT s.StationName AS clinicName, e.EnrolledPaymentNo AS enrolledpaymentno, '2nd Payment' AS medicalReimbursementType,
       e.Code_Second AS paymentnoCode, e.SFPercentBudget / 4 AS reimbursementAmount, e.ModifiedOn AS requestedDate
FROM dbo.EMR_EnrolledPayment e LEFT JOIN dbo.EMR_Station s ON s.StationID = e.ClinicID
WHERE e.Active = 1 AND e.Status_Second = 'Requested' AND (@clinicName = '' OR s.StationName = @clinicName)
  AND e.FromDate_Second <= CAST(@toDate AS datetime) AND e.ToDate_Second >= CAST(@fromDate AS datetime)
UNION ALL
SELECT s.StationName AS clinicName, e.EnrolledPaymentNo AS enrolledpaymentno, '3rd Payment' AS medicalReimbursementType,
       e.Code_Third AS paymentnoCode, e.SFPercentBudget / 4 AS reimbursementAmount, e.ModifiedOn AS requestedDate
FROM dbo.EMR_EnrolledPayment e LEFT JOIN dbo.EMR_Station s ON s.StationID = e.ClinicID
WHERE e.Active = 1 AND e.Status_Third = 'Requested' AND (@clinicName = '' OR s.StationName = @clinicName)
  AND e.FromDate_Third <= CAST(@toDate AS datetime) AND e.ToDate_Third >= CAST(@fromDate AS datetime)
UNION ALL
SELECT s.StationName AS clinicName, e.EnrolledPaymentNo AS enrolledpaymentno, '4th Payment' AS medicalReimbursementType,
       e.Code_Fourth AS paymentnoCode, e.SFPercentBudget / 4 AS reimbursementAmount, e.ModifiedOn AS requestedDate
FROM dbo.EMR_EnrolledPayment e LEFT JOIN dbo.EMR_Station s ON s.StationID = e.ClinicID
WHERE e.Active = 1 AND e.Status_Fourth = 'Requested' AND (@clinicName = '' OR s.StationName = @clinicName)
  AND e.FromDate_Fourth <= CAST(@toDate AS datetime) AND e.ToDate_Fourth >= CAST(@fromDate AS datetime)
UNION ALL
SELECT s.StationName AS clinicName, e.EnrolledPaymentNo AS enrolledpaymentno, 'Last Payment' AS medicalReimbursementType,
       e.Code_Last AS paymentnoCode, e.FinalPayment AS reimbursementAmount, e.ModifiedOn AS requestedDate
FROM dbo.EMR_EnrolledPayment e LEFT JOIN dbo.EMR_Station s ON s.StationID = e.ClinicID
WHERE e.Active = 1 AND e.Status_Last = 'Requested' AND (@clinicName = '' OR s.StationName = @clinicName)
  AND e.FromDate_Last <= CAST(@toDate AS datetime) AND e.ToDate_Last >= CAST(@fromDate AS datetime)
GO
-- The invoices of a fee-for-service OPD claim, each with its patient, visit, costs by item group type and what was done.
CREATE PROCEDURE dbo.FeeForServiceOPDDetailList @ClaimRequestNo nvarchar(50) AS
SELECT v.VisitOn AS visitDate,
       n.InvoiceNo,
       p.PerSSINo AS eessn,
       p.PatientName,
       p.Gender AS gender,
       DATEDIFF(year, p.DateOfBirth, v.VisitOn) AS age,
       v.VisitType,
       p.Establishment,
       v.VisitNo,
       (SELECT MAX(d.DiagnosisNote) FROM dbo.EMR_Diagnosis d WHERE d.VisitID = v.VisitID AND d.Active = 1) AS DiagnosisNote,
       p.EmployerCodeNo AS ssbCode,
       n.Remark AS remark,
       n.ConsultationFee AS OPDCost,
       i.TotalCost AS totalCost,
       CASE WHEN v.ServiceType = 'OPD' THEN 1 ELSE 0 END AS opdvisit,
       ISNULL((SELECT SUM(x.TotalCost) FROM dbo.EMR_InvoiceItemView x WHERE x.InvoiceID = n.InvoiceID AND x.Active = 1 AND x.itemGroupType = 'ECG'), 0) AS ECGCost,
       ISNULL((SELECT SUM(x.TotalCost) FROM dbo.EMR_InvoiceItemView x WHERE x.InvoiceID = n.InvoiceID AND x.Active = 1 AND x.itemGroupType = 'UCG'), 0) AS UCGCost,
       ISNULL((SELECT SUM(x.TotalCost) FROM dbo.EMR_InvoiceItemView x WHERE x.InvoiceID = n.InvoiceID AND x.Active = 1 AND x.itemGroupType = 'USG'), 0) AS USGCost,
       ISNULL((SELECT SUM(x.TotalCost) FROM dbo.EMR_InvoiceItemView x WHERE x.InvoiceID = n.InvoiceID AND x.Active = 1 AND x.itemGroupType = 'Lab'), 0) AS LabCost,
       ISNULL((SELECT SUM(x.TotalCost) FROM dbo.EMR_InvoiceItemView x WHERE x.InvoiceID = n.InvoiceID AND x.Active = 1 AND x.itemGroupType = 'XRay'), 0) AS XRayCost,
       ISNULL((SELECT SUM(x.TotalCost) FROM dbo.EMR_InvoiceItemView x WHERE x.InvoiceID = n.InvoiceID AND x.Active = 1 AND x.itemGroupType = 'OGTT'), 0) AS OGTTCost,
       ISNULL((SELECT SUM(x.TotalCost) FROM dbo.EMR_InvoiceItemView x WHERE x.InvoiceID = n.InvoiceID AND x.Active = 1 AND x.itemGroupType = 'RBS'), 0) AS RBSCost,
       ISNULL((SELECT SUM(x.TotalCost) FROM dbo.EMR_InvoiceItemView x WHERE x.InvoiceID = n.InvoiceID AND x.Active = 1 AND x.itemGroupType = 'Other'), 0) AS OtherCost,
       CASE WHEN EXISTS (SELECT 1 FROM dbo.EMR_InvoiceItemView x WHERE x.InvoiceID = n.InvoiceID AND x.Active = 1 AND x.itemGroupType = 'EI') THEN 1 ELSE 0 END AS EI,
       CASE WHEN EXISTS (SELECT 1 FROM dbo.EMR_InvoiceItemView x WHERE x.InvoiceID = n.InvoiceID AND x.Active = 1 AND x.itemGroupType = 'IM') THEN 1 ELSE 0 END AS IM,
       CASE WHEN EXISTS (SELECT 1 FROM dbo.EMR_InvoiceItemView x WHERE x.InvoiceID = n.InvoiceID AND x.Active = 1 AND x.itemGroupType = 'IV') THEN 1 ELSE 0 END AS IV,
       CASE WHEN EXISTS (SELECT 1 FROM dbo.EMR_InvoiceItemView x WHERE x.InvoiceID = n.InvoiceID AND x.Active = 1 AND x.itemGroupType = 'Infusion') THEN 1 ELSE 0 END AS Infusion,
       CASE WHEN EXISTS (SELECT 1 FROM dbo.EMR_InvoiceItemView x WHERE x.InvoiceID = n.InvoiceID AND x.Active = 1 AND x.itemGroupType = 'Antibiotic') THEN 1 ELSE 0 END AS Antibiotic,
       CASE WHEN EXISTS (SELECT 1 FROM dbo.EMR_InvoiceItemView x WHERE x.InvoiceID = n.InvoiceID AND x.Active = 1 AND x.itemGroupType = 'Drug') THEN 1 ELSE 0 END AS drugs,
       CASE WHEN EXISTS (SELECT 1 FROM dbo.EMR_InvoiceItemView x WHERE x.InvoiceID = n.InvoiceID AND x.Active = 1 AND x.itemGroupType = 'Lab') THEN 1 ELSE 0 END AS Lab,
       CASE WHEN EXISTS (SELECT 1 FROM dbo.EMR_InvoiceItemView x WHERE x.InvoiceID = n.InvoiceID AND x.Active = 1 AND x.itemGroupType = 'UrgentCare') THEN 1 ELSE 0 END AS UrgentCare,
       CASE WHEN EXISTS (SELECT 1 FROM dbo.EMR_InvoiceItemView x WHERE x.InvoiceID = n.InvoiceID AND x.Active = 1 AND x.itemGroupType = 'Nebulizer') THEN 1 ELSE 0 END AS Nebulizer,
       CASE WHEN EXISTS (SELECT 1 FROM dbo.EMR_InvoiceItemView x WHERE x.InvoiceID = n.InvoiceID AND x.Active = 1 AND x.itemGroupType = 'MinorSurgery') THEN 1 ELSE 0 END AS MinorSurgery,
       CASE WHEN EXISTS (SELECT 1 FROM dbo.EMR_InvoiceItemView x WHERE x.InvoiceID = n.InvoiceID AND x.Active = 1 AND x.itemGroupType = 'Dressing') THEN 1 ELSE 0 END AS Dressing,
       CASE WHEN EXISTS (SELECT 1 FROM dbo.EMR_PatientLetterView l WHERE l.VisitiID = v.VisitID AND l.Active = 1 AND l.LetterTypeName = 'HSA1') THEN 1 ELSE 0 END AS hsa1,
       CASE WHEN EXISTS (SELECT 1 FROM dbo.EMR_PatientLetterView l WHERE l.VisitiID = v.VisitID AND l.Active = 1 AND l.LetterTypeName = 'HSA2') THEN 1 ELSE 0 END AS hsa2,
       CASE WHEN EXISTS (SELECT 1 FROM dbo.EMR_PatientLetterView l WHERE l.VisitiID = v.VisitID AND l.Active = 1 AND l.LetterTypeName = 'Referral Government Hospital') THEN 1 ELSE 0 END AS refHplGov,
       CASE WHEN EXISTS (SELECT 1 FROM dbo.EMR_PatientLetterView l WHERE l.VisitiID = v.VisitID AND l.Active = 1 AND l.LetterTypeName = 'Referral Private Hospital') THEN 1 ELSE 0 END AS refHplPvt,
       CASE WHEN EXISTS (SELECT 1 FROM dbo.EMR_PatientLetterView l WHERE l.VisitiID = v.VisitID AND l.Active = 1 AND l.LetterTypeName = 'Referral Government Specialist') THEN 1 ELSE 0 END AS refSpGov,
       CASE WHEN EXISTS (SELECT 1 FROM dbo.EMR_PatientLetterView l WHERE l.VisitiID = v.VisitID AND l.Active = 1 AND l.LetterTypeName = 'Referral Private Specialist') THEN 1 ELSE 0 END AS refSpPvt,
       CASE WHEN EXISTS (SELECT 1 FROM dbo.EMR_PatientLetterView l WHERE l.VisitiID = v.VisitID AND l.Active = 1 AND l.LetterTypeName = 'Medical Leave') THEN 1 ELSE 0 END AS medLeave
FROM dbo.EMR_FeeForService_OPD h
INNER JOIN dbo.EMR_FeeForService_OPDItem i ON i.FeeForServiceID = h.FeeForServiceID AND i.Active = 1
INNER JOIN dbo.EMR_InvoiceView n ON n.InvoiceID = i.InvoiceID
LEFT JOIN dbo.EMR_Visit v ON v.VisitID = n.VisitID
LEFT JOIN dbo.EMR_PatientDetail p ON p.PatientID = n.PatientID
WHERE h.FeeForServiceNo = @ClaimRequestNo AND h.Active = 1
ORDER BY n.InvoiceNo
GO
-- The lab items of one invoice of a fee-for-service OPD claim.
CREATE PROCEDURE dbo.feeForServiceLabList @ClaimRequestNo nvarchar(50), @InvoiceNO nvarchar(50) AS
SELECT n.InvoiceNo, g.ItemGroupName, x.ItemName, x.TotalCost
FROM dbo.EMR_FeeForService_OPD h
INNER JOIN dbo.EMR_FeeForService_OPDItem i ON i.FeeForServiceID = h.FeeForServiceID AND i.Active = 1
INNER JOIN dbo.EMR_Invoice n ON n.InvoiceID = i.InvoiceID
INNER JOIN dbo.EMR_InvoiceItemView x ON x.InvoiceID = n.InvoiceID AND x.Active = 1 AND x.itemGroupType = 'Lab'
LEFT JOIN dbo.EMR_Item it ON it.ItemID = x.ItemID
LEFT JOIN dbo.Mst_ItemGroup g ON g.ItemGroupID = it.ItemGroupID
WHERE h.FeeForServiceNo = @ClaimRequestNo AND h.Active = 1 AND n.InvoiceNo = @InvoiceNO
GO
-- The HSA-1 (medical leave) letter as its report prints it: the patient, clinic, doctor, leave dates and the letter before it.
CREATE PROCEDURE dbo.Report_SHA_1 @UserID nvarchar(50), @LetterID nvarchar(50) AS
SELECT s.StationName, p.PatientName, l.HSA1Type, p.PerSSINo, p.EmployerCodeNo, l.LetterNo, sp.SpecialityCodeNo, l.FromDate AS fromdate,
       l.ToDate AS todate, p.FatherName, d.DoctorName, l.HSA1Type AS HSA1Type1, rs.StationName AS StationName1, l.ApprovedOn, p.Gender,
       p.Establishment, l.CheckDate, l.ReturnToWorkDate, t.LetterTypeName AS HSAtype,
       CAST(DATEDIFF(day, l.FromDate, l.ToDate) + 1 AS nvarchar(20)) AS duration,
       (SELECT MAX(o.LetterNo) FROM dbo.EMR_PatientLetter o INNER JOIN dbo.EMR_Visit ov ON ov.VisitID = o.VisitiID
        WHERE ov.PatientID = v.PatientID AND o.LetterTypeID = l.LetterTypeID AND o.Active = 1 AND o.LetterOn < l.LetterOn) AS preletterno,
       p.Road, p.Area, p.State AS state, p.Building AS building, p.MobileNo AS mobileno, sp.SpecialityTitle AS specialitytitle, p.City AS city,
       l.CheckRevisit, l.CheckRevisitNo, l.AccidentDate, l.RevisitDate, l.ApprovalRemark,
       (SELECT MAX(e.ExamDescription) FROM dbo.EMR_PhysicalExam e WHERE e.VisitID = v.VisitID AND e.Active = 1) AS ExamDescription,
       l.LetterOn, p.FirstName
FROM dbo.EMR_PatientLetter l
LEFT JOIN dbo.EMR_LetterType t ON t.LetterTypeID = l.LetterTypeID
LEFT JOIN dbo.EMR_Visit v ON v.VisitID = l.VisitiID
LEFT JOIN dbo.EMR_PatientDetail p ON p.PatientID = v.PatientID
LEFT JOIN dbo.EMR_Speciality sp ON sp.SpecialityID = v.SpecialityID
LEFT JOIN dbo.Mst_Doctor d ON d.DoctorID = v.DoctorID
LEFT JOIN dbo.EMR_StationLocation sl ON sl.LocationID = v.LocationID AND sl.Active = 1
LEFT JOIN dbo.EMR_Station s ON s.StationID = sl.StationID
LEFT JOIN dbo.EMR_Station rs ON rs.StationID = l.ReferralStationID
WHERE l.LetterID = @LetterID AND l.Active = 1
GO
