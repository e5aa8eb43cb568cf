-- EMR billing: orders and their items, invoices and their items, payments, capitation items of an order;
-- the reports over them (invoice items, daily visits, monthly summaries, cost by type).
CREATE TABLE dbo.EMR_Order (
    OrderID nvarchar(50) NOT NULL PRIMARY KEY,
    OrderNo nvarchar(50) NULL,
    PatientID nvarchar(50) NULL,
    StartOn datetime NULL,
    OrderStatus nvarchar(50) NULL,
    ReferenceType nvarchar(50) NULL,
    ReferenceID nvarchar(50) NULL,
    PrintLeaveLetter bit NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE TABLE dbo.EMR_OrderItem (
    OrderItemID nvarchar(50) NOT NULL PRIMARY KEY,
    OrderID nvarchar(50) NULL,
    ItemID nvarchar(50) NULL,
    UnitID nvarchar(50) NULL,
    Price decimal(18,2) NULL,
    Qty int NULL,
    Cost decimal(18,2) NULL,
    Discount decimal(18,2) NULL,
    DiscountPercentage bit NULL,
    DiscountValue decimal(18,2) NULL,
    Remarks nvarchar(max) NULL,
    TotalCost decimal(18,2) NULL,
    AddedBy nvarchar(50) NULL,
    AddedOn datetime NULL,
    AddedType nvarchar(50) NULL,
    IsOuterMedicine bit NULL,
    IsFromMR bit NULL,
    DosageID nvarchar(50) NULL,
    DosageTime nvarchar(200) NULL,
    DosageAmount nvarchar(200) NULL,
    DosageInstruction nvarchar(max) NULL,
    DosageDays decimal(18,2) NULL,
    isReferOutside bit NULL,
    ReFerClinicID nvarchar(50) NULL,
    isCreateInvoiceOnRefer bit NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE TABLE dbo.EMR_OrderCapitationItem (
    OrderCapitationItemID nvarchar(50) NOT NULL PRIMARY KEY,
    OrderID nvarchar(50) NULL,
    CapitationItemID nvarchar(50) NULL,
    Qty int NULL,
    AddedBy nvarchar(50) NULL,
    AddedOn datetime NULL,
    AddedType nvarchar(50) NULL,
    DosageID nvarchar(50) NULL,
    DosageTime nvarchar(200) NULL,
    DosageAmount nvarchar(200) NULL,
    DosageInstruction nvarchar(max) NULL,
    DosageDays decimal(18,2) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE TABLE dbo.EMR_Invoice (
    InvoiceID nvarchar(50) NOT NULL PRIMARY KEY,
    InvoiceNo nvarchar(50) NULL,
    InvoiceType nvarchar(50) NULL,
    VisitID nvarchar(50) NULL,
    PatientID nvarchar(50) NULL,
    InvoiceDate datetime NULL,
    Status nvarchar(50) NULL,
    InvoicePayment decimal(18,2) NULL,
    TotalCost decimal(18,2) NULL,
    DiscountPercent decimal(18,2) NULL,
    TotalDiscount decimal(18,2) NULL,
    Balance decimal(18,2) NULL,
    Other1Remark nvarchar(max) NULL,
    Other1Amount decimal(18,2) NULL,
    Other2Remark nvarchar(max) NULL,
    Other2Amount decimal(18,2) NULL,
    Remark nvarchar(max) NULL,
    CurrencyExchangeID nvarchar(50) NULL,
    LocationID nvarchar(50) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(100) NULL
)
GO
CREATE TABLE dbo.EMR_InvoiceItem (
    InvoiceItemID nvarchar(50) NOT NULL PRIMARY KEY,
    InvoiceID nvarchar(50) NULL,
    ItemID nvarchar(50) NULL,
    UnitID nvarchar(50) NULL,
    Price decimal(18,2) NULL,
    Qty int NULL,
    Cost decimal(18,2) NULL,
    Discount decimal(18,2) NULL,
    DiscountPercentage bit NULL,
    DiscountValue decimal(18,2) NULL,
    Remarks nvarchar(max) NULL,
    TotalCost decimal(18,2) NULL,
    AddedBy nvarchar(50) NULL,
    AddedOn datetime NULL,
    AddedType nvarchar(50) NULL,
    IsOuterMedicine bit NULL,
    IsOuterService bit NULL,
    OuterServiceClinic nvarchar(50) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE TABLE dbo.EMR_Payment (
    PaymentID nvarchar(50) NOT NULL PRIMARY KEY,
    InvoiceID nvarchar(50) NULL,
    PaymentDate datetime NULL,
    PaymentAmount decimal(18,2) NULL,
    Remark nvarchar(max) NULL,
    CurrencyExchangeID nvarchar(50) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE VIEW dbo.EMR_OrderView AS
SELECT o.OrderID, o.OrderNo, o.PatientID, o.StartOn, o.OrderStatus, o.ReferenceType, o.ReferenceID, o.PrintLeaveLetter,
       o.Active, o.CreatedOn, p.PatientName, p.PatientNo, p.FirstName, p.PerSSINo, v.VisitNo, d.DoctorName, v.LocationID, p.IsRetire
FROM dbo.EMR_Order o
LEFT JOIN dbo.EMR_PatientDetail p ON p.PatientID = o.PatientID
LEFT JOIN dbo.EMR_Visit v ON v.VisitID = o.ReferenceID
LEFT JOIN dbo.Mst_Doctor d ON d.DoctorID = v.DoctorID
GO
CREATE VIEW dbo.EMR_OrderItemView AS
SELECT oi.OrderItemID, oi.OrderID, oi.ItemID, oi.UnitID, oi.Price, oi.Qty, oi.Cost, oi.Discount, oi.DiscountPercentage,
       oi.DiscountValue, oi.Remarks, oi.TotalCost, oi.AddedBy, oi.AddedOn, oi.AddedType, oi.IsOuterMedicine, oi.IsFromMR,
       oi.DosageID, oi.DosageTime, oi.DosageAmount, oi.DosageInstruction, oi.DosageDays, oi.isReferOutside, oi.ReFerClinicID,
       oi.isCreateInvoiceOnRefer, oi.Active, oi.CreatedOn, cu.UserCode AS CreatedByCode, au.UserCode AS AddedByCode,
       i.ItemName, i.ItemNo, i.ItemType, g.itemGroupType, i.ItemGroupID, g.ItemGroupName, i.IsNotUsedDosage,
       uom.ItemUOMID, uom.UomLabel, rs.StationName, o.OrderNo, o.StartOn, o.ReferenceType, o.ReferenceID, v.VisitNo,
       o.PatientID, p.PatientName, p.PatientNo, p.FirstName, p.PerSSINo,
       (SELECT MAX(ct.ClinicTypeName) FROM dbo.EMR_StationLocation sl
        JOIN dbo.EMR_Station s ON s.StationID = sl.StationID
        JOIN dbo.Mst_ClinicType ct ON ct.ClinicTypeID = s.ClinicType
        WHERE sl.LocationID = v.LocationID AND sl.Active = 1) AS ClinicTypeName,
       ds.DosageName
FROM dbo.EMR_OrderItem oi
LEFT JOIN dbo.EMR_Order o ON o.OrderID = oi.OrderID
LEFT JOIN dbo.EMR_Visit v ON v.VisitID = o.ReferenceID
LEFT JOIN dbo.EMR_PatientDetail p ON p.PatientID = o.PatientID
LEFT JOIN dbo.EMR_Item i ON i.ItemID = oi.ItemID
LEFT JOIN dbo.Mst_ItemGroup g ON g.ItemGroupID = i.ItemGroupID
LEFT JOIN dbo.EMR_ItemUOM uom ON uom.ItemUOMID = oi.UnitID
LEFT JOIN dbo.EMR_Station rs ON rs.StationID = oi.ReFerClinicID
LEFT JOIN dbo.EMR_Dosage ds ON ds.DosageID = oi.DosageID
LEFT JOIN dbo.SysUser cu ON cu.UserID = oi.CreatedBy
LEFT JOIN dbo.SysUser au ON au.UserID = oi.AddedBy
GO
CREATE VIEW dbo.EMR_OrderCapitationItemView AS
SELECT oc.OrderCapitationItemID, oc.OrderID, oc.CapitationItemID, oc.Qty, oc.DosageID, oc.DosageTime, oc.DosageAmount,
       oc.DosageInstruction, oc.DosageDays, oc.Active, ci.CapitationItemName, ci.CapitationItemNo, ci.CapitationItemPrice,
       ci.CapitationItemUnit, ds.DosageCode, ds.DosageName, o.PatientID, o.OrderNo, o.StartOn, o.ReferenceType, o.ReferenceID,
       oc.Qty * ci.CapitationItemPrice AS TotalCost, u.UserCode AS CreatedByCode
FROM dbo.EMR_OrderCapitationItem oc
LEFT JOIN dbo.EMR_Order o ON o.OrderID = oc.OrderID
LEFT JOIN dbo.EMR_CapitationItem ci ON ci.CapitationItemID = oc.CapitationItemID
LEFT JOIN dbo.EMR_Dosage ds ON ds.DosageID = oc.DosageID
LEFT JOIN dbo.SysUser u ON u.UserID = oc.CreatedBy
GO
CREATE VIEW dbo.EMR_InvoiceView AS
SELECT n.InvoiceID, n.InvoiceNo, n.InvoiceType, n.VisitID, n.PatientID, n.InvoiceDate, n.Status, n.InvoicePayment, n.TotalCost,
       n.DiscountPercent, n.TotalDiscount, n.Balance, n.Other1Remark, n.Other1Amount, n.Other2Remark, n.Other2Amount, n.Remark,
       n.CurrencyExchangeID, n.LocationID, n.Active, n.CreatedOn, cx.CurrencyExchangeCode, l.LocationName, l.LocationCode,
       v.LocationID AS EMRLocationID, p.PatientName, p.PatientNo, p.FirstName, p.PerSSINo, p.AddressNo, p.Building, p.Lane,
       p.City, p.Country, v.VisitNo, ct.ClinicTypeName, v.ServiceType, sp.SpecialityCodeNo, p.Establishment,
       ct.ConsultationFee
FROM dbo.EMR_Invoice n
LEFT JOIN dbo.Mst_CurrencyExchange cx ON cx.CurrencyExchangeID = n.CurrencyExchangeID
LEFT JOIN dbo.Mst_Location l ON l.LocationID = n.LocationID
LEFT JOIN dbo.EMR_Visit v ON v.VisitID = n.VisitID
LEFT JOIN dbo.EMR_PatientDetail p ON p.PatientID = n.PatientID
LEFT JOIN dbo.EMR_Speciality sp ON sp.SpecialityID = v.SpecialityID
LEFT JOIN dbo.Mst_ClinicType ct ON ct.ClinicTypeID = (SELECT MAX(s.ClinicType) FROM dbo.EMR_StationLocation sl
        JOIN dbo.EMR_Station s ON s.StationID = sl.StationID WHERE sl.LocationID = v.LocationID AND sl.Active = 1)
GO
CREATE VIEW dbo.EMR_InvoiceItemView AS
SELECT ii.InvoiceItemID, ii.InvoiceID, ii.ItemID, ii.UnitID, ii.Price, ii.Qty, ii.Cost, ii.Discount, ii.DiscountPercentage,
       ii.DiscountValue, ii.Remarks, ii.TotalCost, ii.AddedBy, ii.AddedOn, ii.AddedType, ii.IsOuterMedicine, ii.IsOuterService,
       ii.OuterServiceClinic, ii.Active, ii.CreatedOn, cu.UserCode AS CreatedByCode, au.UserCode AS AddedByCode,
       i.ItemName, i.ItemNo, i.ItemType, g.itemGroupType, uom.ItemUOMID, uom.UomLabel, n.VisitID, i.IsStockCheck
FROM dbo.EMR_InvoiceItem ii
LEFT JOIN dbo.EMR_Invoice n ON n.InvoiceID = ii.InvoiceID
LEFT JOIN dbo.EMR_Item i ON i.ItemID = ii.ItemID
LEFT JOIN dbo.Mst_ItemGroup g ON g.ItemGroupID = i.ItemGroupID
LEFT JOIN dbo.EMR_ItemUOM uom ON uom.ItemUOMID = ii.UnitID
LEFT JOIN dbo.SysUser cu ON cu.UserID = ii.CreatedBy
LEFT JOIN dbo.SysUser au ON au.UserID = ii.AddedBy
GO
CREATE VIEW dbo.EMR_PaymentView AS
SELECT y.PaymentID, y.InvoiceID, y.PaymentDate, y.PaymentAmount, y.Remark, y.CurrencyExchangeID, y.Active, y.CreatedOn,
       cx.CurrencyExchangeCode, n.InvoiceNo, n.PatientID, n.VisitID
FROM dbo.EMR_Payment y
LEFT JOIN dbo.EMR_Invoice n ON n.InvoiceID = y.InvoiceID
LEFT JOIN dbo.Mst_CurrencyExchange cx ON cx.CurrencyExchangeID = y.CurrencyExchangeID
GO
CREATE PROCEDURE dbo.Report_Invoice_Item_Detail @fromDate date, @toDate date, @search_period nvarchar(50), @station_id nvarchar(50), @userId nvarchar(50) AS
SELECT n.InvoiceID, ii.InvoiceItemID, p.PatientName, p.PatientNo, p.PerSSINo, n.InvoiceNo, n.InvoiceDate, i.ItemName, uom.UomLabel,
       v.VisitNo, ii.Qty, l.LocationName, s.StationName, v.VisitOn, ii.TotalCost
FROM dbo.EMR_InvoiceItem ii
INNER JOIN dbo.EMR_Invoice n ON n.InvoiceID = ii.InvoiceID
LEFT JOIN dbo.EMR_PatientDetail p ON p.PatientID = n.PatientID
LEFT JOIN dbo.EMR_Item i ON i.ItemID = ii.ItemID
LEFT JOIN dbo.EMR_ItemUOM uom ON uom.ItemUOMID = ii.UnitID
LEFT JOIN dbo.EMR_Visit v ON v.VisitID = n.VisitID
LEFT JOIN dbo.Mst_Location l ON l.LocationID = n.LocationID
LEFT JOIN dbo.EMR_StationLocation sl ON sl.LocationID = v.LocationID AND sl.Active = 1
LEFT JOIN dbo.EMR_Station s ON s.StationID = sl.StationID
WHERE ii.Active = 1 AND n.Active = 1
  AND ((@search_period = 'true' AND CAST(n.InvoiceDate AS date) >= @fromDate AND CAST(n.InvoiceDate AS date) <= @toDate)
       OR (@search_period <> 'true' AND CAST(n.InvoiceDate AS date) = @fromDate))
  AND ((ISNULL(@station_id, '') <> '' AND s.StationID = @station_id)
       OR (ISNULL(@station_id, '') = '' AND (NOT EXISTS (SELECT 1 FROM dbo.EMR_StationUser su WHERE su.UserID = @userId AND su.Active = 1)
           OR s.StationID IN (SELECT su.StationID FROM dbo.EMR_StationUser su WHERE su.UserID = @userId AND su.Active = 1))))
GO
CREATE PROCEDURE dbo.Daily_InvoiceItem_By_StationDetail @startdate date, @enddate date, @VisitStatus nvarchar(50), @ClinicID nvarchar(50), @Type nvarchar(50) AS
SELECT i.ItemName, SUM(ii.TotalCost) AS TotalCost, SUM(ii.Qty) AS TotalQty, SUM(ii.Cost) AS Total
FROM dbo.EMR_InvoiceItem ii
INNER JOIN dbo.EMR_Invoice n ON n.InvoiceID = ii.InvoiceID
INNER JOIN dbo.EMR_Visit v ON v.VisitID = n.VisitID
LEFT JOIN dbo.EMR_Item i ON i.ItemID = ii.ItemID
WHERE ii.Active = 1 AND n.Active = 1 AND v.Active = 1
  AND CAST(v.VisitOn AS date) >= @startdate AND CAST(v.VisitOn AS date) <= @enddate
  AND (@VisitStatus = 'All' OR v.Status = @VisitStatus)
  AND (ISNULL(@ClinicID, '') IN ('', 'All') OR v.LocationID IN (SELECT sl.LocationID FROM dbo.EMR_StationLocation sl WHERE sl.StationID = @ClinicID AND sl.Active = 1))
  AND (ISNULL(@Type, '') IN ('', 'All') OR i.ItemType = @Type)
GROUP BY i.ItemName
GO
CREATE PROCEDURE dbo.Daily_Patient_Visit @startdate date, @enddate date AS
SELECT CAST(v.VisitOn AS date) AS VisitOn, COUNT(*) AS VisitCount
FROM dbo.EMR_Visit v
WHERE v.Active = 1 AND CAST(v.VisitOn AS date) >= @startdate AND CAST(v.VisitOn AS date) <= @enddate
GROUP BY CAST(v.VisitOn AS date)
GO
CREATE PROCEDURE dbo.Daily_Patient_Visit_By_Status @startdate date, @enddate date, @VisitStatus nvarchar(50) AS
SELECT CAST(v.VisitOn AS date) AS VisitOn, COUNT(*) AS VisitCount
FROM dbo.EMR_Visit v
WHERE v.Active = 1 AND v.Status = @VisitStatus AND CAST(v.VisitOn AS date) >= @startdate AND CAST(v.VisitOn AS date) <= @enddate
GROUP BY CAST(v.VisitOn AS date)
GO
CREATE PROCEDURE dbo.Daily_Patient_VisitByStation @startdate date, @enddate date, @StationID nvarchar(100) AS
SELECT v.VisitType, COUNT(*) AS VisitCount
FROM dbo.EMR_Visit v
WHERE v.Active = 1 AND CAST(v.VisitOn AS date) >= @startdate AND CAST(v.VisitOn AS date) <= @enddate
  AND v.LocationID IN (SELECT sl.LocationID FROM dbo.EMR_StationLocation sl WHERE sl.StationID = @StationID AND sl.Active = 1)
GROUP BY v.VisitType
GO
CREATE PROCEDURE dbo.Daily_Patient_Visit_By_StationDetail @startdate date, @enddate date, @VisitStatus nvarchar(50), @ClinicID nvarchar(50) AS
SELECT CAST(v.VisitOn AS date) AS VisitOn, COUNT(*) AS VisitCount
FROM dbo.EMR_Visit v
WHERE v.Active = 1 AND CAST(v.VisitOn AS date) >= @startdate AND CAST(v.VisitOn AS date) <= @enddate
  AND (@VisitStatus = 'All' OR v.Status = @VisitStatus)
  AND (ISNULL(@ClinicID, '') IN ('', 'All') OR v.LocationID IN (SELECT sl.LocationID FROM dbo.EMR_StationLocation sl WHERE sl.StationID = @ClinicID AND sl.Active = 1))
GROUP BY CAST(v.VisitOn AS date)
GO
CREATE PROCEDURE dbo.Daily_Patient_VisitDisease @startdate date, @enddate date, @VisitStatus nvarchar(50), @ClinicID nvarchar(50) AS
SELECT sp.SpecialityCodeNo, COUNT(*) AS VisitCount
FROM dbo.EMR_Visit v
LEFT JOIN dbo.EMR_Speciality sp ON sp.SpecialityID = v.SpecialityID
WHERE v.Active = 1 AND CAST(v.VisitOn AS date) >= @startdate AND CAST(v.VisitOn AS date) <= @enddate
  AND v.LocationID IN (SELECT sl.LocationID FROM dbo.EMR_StationLocation sl INNER JOIN dbo.EMR_Station s ON s.StationID = sl.StationID
                       WHERE sl.Active = 1 AND (ISNULL(@ClinicID, '') = '' OR s.StationID = @ClinicID) AND (@VisitStatus = 'All' OR s.ClinicType = @VisitStatus))
GROUP BY sp.SpecialityCodeNo
GO
CREATE PROCEDURE dbo.Report_Patient_History @patientId nvarchar(50), @visit_id nvarchar(50) AS
SELECT p.PatientID, p.PatientName, p.MobileNo, p.FatherName, p.AddressNo, p.Occupation, v.VisitID, v.VisitOn, sp.SpecialityCodeNo,
       v.VisitType, l.LocationName, v.VisitNo, v.Remark, p.Gender
FROM dbo.EMR_PatientDetail p
INNER JOIN dbo.EMR_Visit v ON v.PatientID = p.PatientID AND v.Active = 1
LEFT JOIN dbo.EMR_Speciality sp ON sp.SpecialityID = v.SpecialityID
LEFT JOIN dbo.Mst_Location l ON l.LocationID = v.LocationID
WHERE p.PatientID = @patientId AND (ISNULL(@visit_id, '') = '' OR v.VisitID = @visit_id)
ORDER BY v.VisitOn DESC
GO
CREATE PROCEDURE dbo.SP_GETMonthlyVisitSummarybyClinicType @FromDate date, @ToDate date AS
SELECT CAST(ROW_NUMBER() OVER (ORDER BY ct.ClinicTypeName) AS nvarchar(10)) AS RowNumber, ct.ClinicTypeName AS ClinicType,
       SUM(CASE WHEN p.Gender = 'Male' THEN 1 ELSE 0 END) AS MaleCount,
       SUM(CASE WHEN p.Gender = 'Female' THEN 1 ELSE 0 END) AS FemaleCount,
       COUNT(*) AS TotalCount,
       SUM(CASE WHEN ISNULL(v.FollowUpVisitNo, '') <> '' THEN 1 ELSE 0 END) AS TransferCount
FROM dbo.EMR_Visit v
LEFT JOIN dbo.EMR_PatientDetail p ON p.PatientID = v.PatientID
INNER JOIN dbo.EMR_StationLocation sl ON sl.LocationID = v.LocationID AND sl.Active = 1
INNER JOIN dbo.EMR_Station s ON s.StationID = sl.StationID
INNER JOIN dbo.Mst_ClinicType ct ON ct.ClinicTypeID = s.ClinicType
WHERE v.Active = 1 AND CAST(v.VisitOn AS date) >= @FromDate AND CAST(v.VisitOn AS date) <= @ToDate
GROUP BY ct.ClinicTypeName
GO
CREATE PROCEDURE dbo.SP_GetMonthlyBirthServiceVisit @FromDate date, @ToDate date AS
SELECT CAST(ROW_NUMBER() OVER (ORDER BY s.StationName) AS nvarchar(10)) AS RowNumber, s.StationName AS ClinicName,
       SUM(CASE WHEN v.ProcedureType = 'NSVD' THEN 1 ELSE 0 END) AS NSVDCount,
       SUM(CASE WHEN v.ProcedureType = 'LCS' THEN 1 ELSE 0 END) AS LCSCount,
       SUM(CASE WHEN v.ProcedureType = 'Abortion' THEN 1 ELSE 0 END) AS AbortionCount,
       SUM(CASE WHEN v.ProcedureType = 'Vaccum' THEN 1 ELSE 0 END) AS VaccumCount,
       SUM(CASE WHEN v.ProcedureType = 'Ectopic' THEN 1 ELSE 0 END) AS EctopicCount,
       SUM(CASE WHEN v.ProcedureType IN ('Childbirth', 'NSVD', 'LCS', 'Abortion', 'Vaccum', 'Ectopic') THEN 1 ELSE 0 END) AS TotalChildBirthCount,
       SUM(CASE WHEN v.ProcedureType = 'OG Visit' THEN 1 ELSE 0 END) AS SpecialistOGOPDCount,
       SUM(CASE WHEN ISNULL(v.FollowUpVisitNo, '') <> '' THEN 1 ELSE 0 END) AS TransferCount,
       COUNT(*) AS TotalCount
FROM dbo.EMR_Visit v
INNER JOIN dbo.EMR_StationLocation sl ON sl.LocationID = v.LocationID AND sl.Active = 1
INNER JOIN dbo.EMR_Station s ON s.StationID = sl.StationID
WHERE v.Active = 1 AND v.ServiceType IN ('Birth Service', 'Birth') AND CAST(v.VisitOn AS date) >= @FromDate AND CAST(v.VisitOn AS date) <= @ToDate
GROUP BY s.StationName
GO
CREATE PROCEDURE dbo.spCalculateCostByType @InvoiceNo nvarchar(100) AS
SELECT SUM(CASE WHEN i.ItemType = 'Brand' THEN ii.TotalCost ELSE 0 END) AS DrugCost,
       SUM(CASE WHEN g.ItemGroupName LIKE '%ECG%' THEN ii.TotalCost ELSE 0 END) AS ECGCost,
       SUM(CASE WHEN g.ItemGroupName LIKE '%USG%' THEN ii.TotalCost ELSE 0 END) AS USGCost,
       SUM(CASE WHEN g.ItemGroupName LIKE '%UCG%' THEN ii.TotalCost ELSE 0 END) AS UCGCost,
       SUM(CASE WHEN g.ItemGroupName LIKE '%X%Ray%' THEN ii.TotalCost ELSE 0 END) AS XRayCost,
       SUM(CASE WHEN g.ItemGroupName LIKE '%Lab%' THEN ii.TotalCost ELSE 0 END) AS LabCost,
       SUM(CASE WHEN g.ItemGroupName LIKE '%RBS%' THEN ii.TotalCost ELSE 0 END) AS RBSCost,
       MAX(ct.ConsultationFee) AS ConsultationFee,
       SUM(CASE WHEN g.ItemGroupName LIKE '%Procedure%' THEN ii.TotalCost ELSE 0 END) AS ProcedureCost,
       SUM(CASE WHEN g.ItemGroupName LIKE '%OGTT%' THEN ii.TotalCost ELSE 0 END) AS OGTTCost
FROM dbo.EMR_Invoice n
LEFT JOIN dbo.EMR_InvoiceItem ii ON ii.InvoiceID = n.InvoiceID AND ii.Active = 1
LEFT JOIN dbo.EMR_Item i ON i.ItemID = ii.ItemID
LEFT JOIN dbo.Mst_ItemGroup g ON g.ItemGroupID = i.ItemGroupID
LEFT JOIN dbo.EMR_InvoiceView nv ON nv.InvoiceID = n.InvoiceID
LEFT JOIN dbo.Mst_ClinicType ct ON ct.ClinicTypeName = nv.ClinicTypeName
WHERE n.InvoiceNo = @InvoiceNo
GO
CREATE PROCEDURE dbo.Monthly_Cash_Flow @StartDate date, @EndDate date AS
SELECT m.MonthOf, SUM(m.Income) AS Income, SUM(m.Expense) AS Expense, SUM(m.Income) - SUM(m.Expense) AS NetCash
FROM (SELECT FORMAT(i.IncomeOn, 'yyyy-MM') AS MonthOf, i.Amount AS Income, CAST(0 AS decimal(18,2)) AS Expense FROM dbo.Fin_Income i
      WHERE i.Active = 1 AND CAST(i.IncomeOn AS date) >= @StartDate AND CAST(i.IncomeOn AS date) <= @EndDate
      UNION ALL
      SELECT FORMAT(e.ExpenseOn, 'yyyy-MM'), CAST(0 AS decimal(18,2)), e.Amount FROM dbo.Fin_Expense e
      WHERE e.Active = 1 AND CAST(e.ExpenseOn AS date) >= @StartDate AND CAST(e.ExpenseOn AS date) <= @EndDate) m
GROUP BY m.MonthOf
ORDER BY m.MonthOf
GO
CREATE PROCEDURE dbo.Monthly_Cash_Flow_detail @StartDate date, @EndDate date, @Type nvarchar(50) AS
SELECT d.datee, SUM(d.Amount) AS Amount
FROM (SELECT CAST(i.IncomeOn AS date) AS datee, i.Amount FROM dbo.Fin_Income i WHERE i.Active = 1 AND @Type = 'Income'
      UNION ALL
      SELECT CAST(e.ExpenseOn AS date), e.Amount FROM dbo.Fin_Expense e WHERE e.Active = 1 AND @Type = 'Expense') d
WHERE d.datee >= @StartDate AND d.datee <= @EndDate
GROUP BY d.datee
ORDER BY d.datee
GO
CREATE PROCEDURE dbo.Monthly_session_income @StartDate date, @EndDate date AS
SELECT s.SessionTitle AS sessiones,
       CAST(SUM(i.Amount) * 100.0 / (SELECT SUM(t.Amount) FROM dbo.Fin_Income t WHERE t.Active = 1
            AND CAST(t.IncomeOn AS date) >= @StartDate AND CAST(t.IncomeOn AS date) <= @EndDate) AS decimal(18,2)) AS per
FROM dbo.Fin_Income i
INNER JOIN dbo.Fin_IncomeSession s ON s.IncomeSessionID = i.IncomeSessionID
WHERE i.Active = 1 AND CAST(i.IncomeOn AS date) >= @StartDate AND CAST(i.IncomeOn AS date) <= @EndDate
GROUP BY s.SessionTitle
GO
CREATE PROCEDURE dbo.Monthly_session_expense @StartDate date, @EndDate date AS
SELECT s.SessionTitle AS sessiones,
       CAST(SUM(e.Amount) * 100.0 / (SELECT SUM(t.Amount) FROM dbo.Fin_Expense t WHERE t.Active = 1
            AND CAST(t.ExpenseOn AS date) >= @StartDate AND CAST(t.ExpenseOn AS date) <= @EndDate) AS decimal(18,2)) AS per
FROM dbo.Fin_Expense e
INNER JOIN dbo.Fin_ExpenseSession s ON s.ExpenseSessionID = e.ExpenseSessionID
WHERE e.Active = 1 AND CAST(e.ExpenseOn AS date) >= @StartDate AND CAST(e.ExpenseOn AS date) <= @EndDate
GROUP BY s.SessionTitle
GO
