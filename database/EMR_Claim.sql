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
