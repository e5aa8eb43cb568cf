-- EMR claims: the claim items that name the invoices they claim for; monthly enrolments.
CREATE TABLE dbo.EMR_LabClaimItem (
    LabClaimItemID nvarchar(50) NOT NULL PRIMARY KEY,
    InvoiceID nvarchar(50) NULL,
    Active bit NULL
)
GO
CREATE TABLE dbo.EMR_MMU_ClaimRequestItem (
    MMU_ClaimRequestItemID nvarchar(50) NOT NULL PRIMARY KEY,
    InvoiceID nvarchar(50) NULL,
    Active bit NULL
)
GO
CREATE TABLE dbo.EMR_FeeForServiceItemDrugClaim (
    FeeForServiceItemID nvarchar(50) NOT NULL PRIMARY KEY,
    InvoiceID nvarchar(50) NULL,
    Active bit NULL
)
GO
CREATE TABLE dbo.EMR_FeeForService_OG_OPDItem (
    FeeForServiceItemID nvarchar(50) NOT NULL PRIMARY KEY,
    InvoiceID nvarchar(50) NULL,
    Active bit NULL
)
GO
CREATE TABLE dbo.EMR_FeeForService_OPDItem (
    FeeForServiceItemID nvarchar(50) NOT NULL PRIMARY KEY,
    InvoiceID nvarchar(50) NULL,
    Active bit NULL
)
GO
CREATE TABLE dbo.EMR_Capitation_OG_OPDItem (
    CapOGOPDItemID nvarchar(50) NOT NULL PRIMARY KEY,
    InvoiceID nvarchar(50) NULL,
    Active bit NULL
)
GO
CREATE TABLE dbo.EMR_Monthly_Enroll (
    Monthly_Enroll_ID nvarchar(50) NOT NULL PRIMARY KEY,
    EESSN nvarchar(50) NULL,
    From_Date datetime NULL,
    To_Date datetime NULL,
    Active bit NULL
)
GO
