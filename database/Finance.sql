-- Finance: income and expense sessions (the heads that entries are booked under), income and expense entries.
CREATE TABLE dbo.Fin_IncomeSession (
    IncomeSessionID nvarchar(50) NOT NULL PRIMARY KEY,
    SessionTitle nvarchar(200) NULL,
    IncomeCode nvarchar(50) NULL,
    Description nvarchar(500) NULL,
    AccountCode nvarchar(50) NULL,
    Seq decimal(18,2) NULL,
    SearchWord nvarchar(500) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE TABLE dbo.Fin_ExpenseSession (
    ExpenseSessionID nvarchar(50) NOT NULL PRIMARY KEY,
    SessionTitle nvarchar(200) NULL,
    ExpenseCode nvarchar(50) NULL,
    Description nvarchar(500) NULL,
    AccountCode nvarchar(50) NULL,
    Seq decimal(18,2) NULL,
    SearchWords nvarchar(500) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE TABLE dbo.Fin_Income (
    IncomeID nvarchar(50) NOT NULL PRIMARY KEY,
    IncomeNo nvarchar(50) NULL,
    IncomeCode nvarchar(50) NULL,
    IncomeOn datetime NULL,
    Description nvarchar(500) NULL,
    IncomeSessionID nvarchar(50) NULL,
    OperatorID nvarchar(50) NULL,
    CustomerID nvarchar(50) NULL,
    SupplierID nvarchar(50) NULL,
    IncomeStatus nvarchar(50) NULL,
    AdminNote nvarchar(500) NULL,
    Seq decimal(18,2) NULL,
    HashKeys nvarchar(500) NULL,
    Amount decimal(18,2) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE TABLE dbo.Fin_Expense (
    ExpenseID nvarchar(50) NOT NULL PRIMARY KEY,
    ExpenseNo nvarchar(50) NULL,
    ExpenseCode nvarchar(50) NULL,
    ExpenseOn datetime NULL,
    Description nvarchar(500) NULL,
    ExpenseSessionID nvarchar(50) NULL,
    OperatorID nvarchar(50) NULL,
    CustomerID nvarchar(50) NULL,
    SupplierID nvarchar(50) NULL,
    ExpenseStatus nvarchar(50) NULL,
    AdminNote nvarchar(500) NULL,
    Seq decimal(18,2) NULL,
    Hashkeys nvarchar(500) NULL,
    Amount decimal(18,2) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE VIEW dbo.Fin_IncomeSessionView AS
SELECT s.IncomeSessionID, s.SessionTitle, s.IncomeCode, s.Description, s.AccountCode, s.Seq, s.SearchWord,
       s.Active, s.CreatedOn, u.UserCode AS CreatedByCode
FROM dbo.Fin_IncomeSession s
LEFT JOIN dbo.SysUser u ON u.UserID = s.CreatedBy
GO
CREATE VIEW dbo.Fin_ExpenseSessionView AS
SELECT s.ExpenseSessionID, s.SessionTitle, s.ExpenseCode, s.Description, s.AccountCode, s.Seq, s.SearchWords,
       s.Active, s.CreatedOn, u.UserCode AS CreatedByCode
FROM dbo.Fin_ExpenseSession s
LEFT JOIN dbo.SysUser u ON u.UserID = s.CreatedBy
GO
CREATE VIEW dbo.Fin_IncomeView AS
SELECT i.IncomeID, i.IncomeNo, i.IncomeCode, i.IncomeOn, i.Description, i.IncomeSessionID, s.SessionTitle,
       o.UserName AS OperatorName, i.CustomerID, p.SupplierName, i.IncomeStatus, i.Amount, i.Active, i.CreatedOn,
       u.UserCode AS CreatedByCode
FROM dbo.Fin_Income i
LEFT JOIN dbo.Fin_IncomeSession s ON s.IncomeSessionID = i.IncomeSessionID
LEFT JOIN dbo.SysUser o ON o.UserID = i.OperatorID
LEFT JOIN dbo.Mst_Supplier p ON p.SupplierID = i.SupplierID
LEFT JOIN dbo.SysUser u ON u.UserID = i.CreatedBy
GO
CREATE VIEW dbo.Fin_ExpenseView AS
SELECT e.ExpenseID, e.ExpenseNo, e.ExpenseCode, e.ExpenseOn, e.Description, s.SessionTitle,
       o.UserName AS OperatorName, e.CustomerID, p.SupplierName, e.ExpenseStatus, e.Amount, e.Active, e.CreatedOn,
       u.UserCode AS CreatedByCode
FROM dbo.Fin_Expense e
LEFT JOIN dbo.Fin_ExpenseSession s ON s.ExpenseSessionID = e.ExpenseSessionID
LEFT JOIN dbo.SysUser o ON o.UserID = e.OperatorID
LEFT JOIN dbo.Mst_Supplier p ON p.SupplierID = e.SupplierID
LEFT JOIN dbo.SysUser u ON u.UserID = e.CreatedBy
GO
