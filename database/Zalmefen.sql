-- Zalmefen ordering portal (orders, sale invoices, warehouses, leaders, favourites, prices, markets, news, surveys...) and Single_Portal news.
CREATE TABLE dbo.ORD_Favourite (
    FavouriteID nvarchar(50) NOT NULL PRIMARY KEY,
    [Date] datetime NULL,
    MobileID nvarchar(50) NULL,
    [Type] nvarchar(200) NULL,
    Title nvarchar(200) NULL,
    URL nvarchar(200) NULL,
    ItemID nvarchar(50) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE TABLE dbo.ORD_Leader (
    LeaderID nvarchar(50) NOT NULL PRIMARY KEY,
    LeaderName nvarchar(200) NULL,
    LeaderNameEnglish nvarchar(200) NULL,
    Description nvarchar(max) NULL,
    Note nvarchar(max) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE TABLE dbo.ORD_Order (
    OrderID nvarchar(50) NOT NULL PRIMARY KEY,
    OrderNo nvarchar(200) NULL,
    OrderOn datetime NULL,
    CustomerID nvarchar(50) NULL,
    OrdeStatus nvarchar(200) NULL,
    OrderAmount decimal(18,2) NULL,
    OrderNote nvarchar(max) NULL,
    InvoiceID nvarchar(50) NULL,
    LastUploadedOn datetime NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE TABLE dbo.ORD_OrderItem (
    OrderItemID nvarchar(50) NOT NULL PRIMARY KEY,
    OrderID nvarchar(50) NULL,
    ItemID nvarchar(50) NULL,
    OrderQty decimal(18,2) NULL,
    OrderPrice decimal(18,2) NULL,
    OrderCost decimal(18,2) NULL,
    Remark nvarchar(max) NULL,
    LastUploadedOn datetime NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE TABLE dbo.ORD_Sale (
    WaySaleID nvarchar(50) NOT NULL PRIMARY KEY,
    TotalIn decimal(18,2) NULL,
    TotalOut decimal(18,2) NULL,
    TotalCredit decimal(18,2) NULL,
    Balance decimal(18,2) NULL,
    Active bit NULL
)
GO
CREATE TABLE dbo.ORD_SaleInvoice (
    InvoiceID nvarchar(50) NOT NULL PRIMARY KEY,
    InvoiceNo nvarchar(200) NULL,
    WaySaleID nvarchar(50) NULL,
    CustomerID nvarchar(50) NULL,
    InvoiceDate datetime NULL,
    PrintDate datetime NULL,
    PrintCount int NULL,
    InvoiceType nvarchar(200) NULL,
    Remark nvarchar(max) NULL,
    Discount decimal(18,2) NULL,
    OtherAmount1 decimal(18,2) NULL,
    OtherNote1 nvarchar(max) NULL,
    OtherAmount2 decimal(18,2) NULL,
    OtherNote2 nvarchar(max) NULL,
    InvoiceAmount decimal(18,2) NULL,
    TotalCost decimal(18,2) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE TABLE dbo.ORD_SaleInvoiceItem (
    InvoiceItemID nvarchar(50) NOT NULL PRIMARY KEY,
    InvoiceID nvarchar(50) NULL,
    ItemID nvarchar(50) NULL,
    [Unit] decimal(18,2) NULL,
    [Price] decimal(18,2) NULL,
    Qty decimal(18,2) NULL,
    QtyFoc decimal(18,2) NULL,
    Cost decimal(18,2) NULL,
    ServiceAmount decimal(18,2) NULL,
    Remark nvarchar(max) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE TABLE dbo.ORD_Warehouse (
    WarehouseID nvarchar(50) NOT NULL PRIMARY KEY,
    WarehouseName nvarchar(200) NULL,
    WarehouseAddress nvarchar(200) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE TABLE dbo.Zalmefen_Ads (
    AdsID nvarchar(50) NOT NULL PRIMARY KEY,
    CoverPhoto nvarchar(200) NULL,
    PostDateTime datetime NULL,
    Remark nvarchar(max) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE TABLE dbo.Zalmefen_Category (
    CategroyID nvarchar(50) NOT NULL PRIMARY KEY,
    CategoryName nvarchar(200) NULL,
    CategoryName_Uni nvarchar(200) NULL,
    Remark nvarchar(max) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE TABLE dbo.Zalmefen_Commodity (
    CommodityID nvarchar(50) NOT NULL PRIMARY KEY,
    CommodityName nvarchar(200) NULL,
    CommodityName_Uni nvarchar(200) NULL,
    CategroyID nvarchar(50) NULL,
    Remark nvarchar(max) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE TABLE dbo.Zalmefen_Faq (
    FaqID nvarchar(50) NOT NULL PRIMARY KEY,
    Category nvarchar(200) NULL,
    Category_Uni nvarchar(200) NULL,
    Crop nvarchar(200) NULL,
    Crop_Uni nvarchar(200) NULL,
    Question nvarchar(max) NULL,
    Question_Uni nvarchar(max) NULL,
    Answer nvarchar(max) NULL,
    Answer_Uni nvarchar(max) NULL,
    UserID int NULL,
    UserName nvarchar(200) NULL,
    EntryDateTime datetime NULL,
    Publish bit NULL,
    Remark nvarchar(max) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE TABLE dbo.Zalmefen_Market (
    MarketID nvarchar(50) NOT NULL PRIMARY KEY,
    MarketName nvarchar(200) NULL,
    MakertName_Uni nvarchar(200) NULL,
    Remark nvarchar(max) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE TABLE dbo.Zalmefen_News (
    NewsID nvarchar(50) NOT NULL PRIMARY KEY,
    [Source] nvarchar(200) NULL,
    Title nvarchar(200) NULL,
    Title_Uni nvarchar(200) NULL,
    CategoryID nvarchar(50) NULL,
    Description nvarchar(max) NULL,
    Description_Uni nvarchar(max) NULL,
    CoverPhoto nvarchar(200) NULL,
    Notifications bit NULL,
    PostDateTime datetime NULL,
    Remark nvarchar(max) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE TABLE dbo.Zalmefen_NewsCategory (
    NewCategoryID nvarchar(50) NOT NULL PRIMARY KEY,
    CategoryName nvarchar(200) NULL,
    CategoryValue nvarchar(200) NULL,
    Remark nvarchar(max) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE TABLE dbo.Zalmefen_Notification (
    NotificationID nvarchar(50) NOT NULL PRIMARY KEY,
    UserName nvarchar(200) NULL,
    [Date] datetime NULL,
    Title nvarchar(200) NULL,
    Contents nvarchar(max) NULL,
    IsDelete bit NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE TABLE dbo.Zalmefen_Price (
    PriceID nvarchar(50) NOT NULL PRIMARY KEY,
    [Date] datetime NULL,
    MarketID nvarchar(50) NULL,
    CategroyID nvarchar(50) NULL,
    CommodityID nvarchar(50) NULL,
    UnitID nvarchar(50) NULL,
    [Price] decimal(18,2) NULL,
    UpDown nvarchar(200) NULL,
    Remark nvarchar(max) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE TABLE dbo.Zalmefen_Prize (
    PrizeID nvarchar(50) NOT NULL PRIMARY KEY,
    CouponNumber nvarchar(200) NULL,
    EntryDateTime datetime NULL,
    MobileID nvarchar(50) NULL,
    [Name] nvarchar(200) NULL,
    Phone nvarchar(200) NULL,
    [Prize] nvarchar(200) NULL,
    Remark nvarchar(max) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE TABLE dbo.Zalmefen_Question (
    QuestionID nvarchar(50) NOT NULL PRIMARY KEY,
    QuestionNo nvarchar(200) NULL,
    QuestionText nvarchar(max) NULL,
    Priority nvarchar(200) NULL,
    QuestionSeq decimal(18,2) NULL,
    IsMandatory bit NULL,
    IsImportant bit NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE TABLE dbo.Zalmefen_Survey (
    SurveyID nvarchar(50) NOT NULL PRIMARY KEY,
    Question nvarchar(max) NULL,
    [Option] nvarchar(200) NULL,
    OptionA nvarchar(200) NULL,
    OptionB nvarchar(200) NULL,
    OptionC nvarchar(200) NULL,
    OptionD nvarchar(200) NULL,
    Remark nvarchar(max) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE TABLE dbo.Zalmefen_SurveyAnswer (
    AnswerID nvarchar(50) NOT NULL PRIMARY KEY,
    SurveyID nvarchar(50) NULL,
    MobileID nvarchar(50) NULL,
    CustomerName nvarchar(200) NULL,
    CustomerPhone nvarchar(200) NULL,
    AnswerA nvarchar(max) NULL,
    AnswerB nvarchar(max) NULL,
    AnswerC nvarchar(max) NULL,
    AnswerD nvarchar(max) NULL,
    Remark nvarchar(max) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE TABLE dbo.Zalmefen_Unit (
    UnitID nvarchar(50) NOT NULL PRIMARY KEY,
    UnitName nvarchar(200) NULL,
    UnitName_Uni nvarchar(200) NULL,
    Remark nvarchar(max) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE TABLE dbo.POR_News (
    NewsID nvarchar(50) NOT NULL PRIMARY KEY,
    NewsNo nvarchar(200) NULL,
    NewsGroupID nvarchar(50) NULL,
    Title nvarchar(200) NULL,
    PublishOn datetime NULL,
    Tags nvarchar(200) NULL,
    CoverPhotoURL nvarchar(200) NULL,
    [Status] nvarchar(200) NULL,
    Body nvarchar(max) NULL,
    AuthorInfo nvarchar(max) NULL,
    Remark nvarchar(max) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE TABLE dbo.POR_NewsGroup (
    NewsGroupID nvarchar(50) NOT NULL PRIMARY KEY,
    NewsGroupCode nvarchar(200) NULL,
    NewsGroupName nvarchar(200) NULL,
    Seq int NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE VIEW dbo.ORD_FavouriteView AS
SELECT
    f.FavouriteID,
    f.[Date],
    f.MobileID,
    f.[Type],
    f.Title,
    f.URL,
    f.ItemID,
    i.ItemName AS ItemName,
    f.Active
FROM dbo.ORD_Favourite f
LEFT JOIN dbo.Mst_Item i ON i.ItemID = f.ItemID
GO
CREATE VIEW dbo.ORD_LeaderView AS
SELECT
    l.LeaderID,
    l.LeaderName,
    l.LeaderNameEnglish,
    l.Description,
    l.Note,
    l.Active
FROM dbo.ORD_Leader l
GO
CREATE VIEW dbo.ORD_OrderView AS
SELECT
    o.OrderID,
    o.OrderNo,
    o.OrderOn,
    o.CustomerID,
    c.CustomerName AS CustomerName,
    c.CustomerNameEnglish AS CustomerNameEnglish,
    o.OrdeStatus,
    o.OrderAmount,
    o.OrderNote,
    o.InvoiceID,
    o.Active
FROM dbo.ORD_Order o
LEFT JOIN dbo.Mst_Customer c ON c.CustomerID = o.CustomerID
GO
CREATE VIEW dbo.ORD_OrderItemView AS
SELECT
    oi.OrderItemID,
    oi.OrderID,
    oi.ItemID,
    i.ItemName AS ItemName,
    oi.OrderQty,
    oi.OrderPrice,
    oi.OrderCost,
    oi.Remark,
    oi.Active,
    oi.CreatedOn
FROM dbo.ORD_OrderItem oi
LEFT JOIN dbo.Mst_Item i ON i.ItemID = oi.ItemID
GO
CREATE VIEW dbo.ORD_SaleInvoiceView AS
SELECT
    v.InvoiceID,
    v.InvoiceNo,
    v.WaySaleID,
    v.CustomerID,
    c.CustomerName AS CustomerName,
    c.TownshipID AS TownshipID,
    t.TownshipName AS TownshipName,
    v.InvoiceDate,
    v.PrintDate,
    v.PrintCount,
    v.InvoiceType,
    v.Remark,
    v.Discount,
    v.OtherAmount1,
    v.OtherNote1,
    v.OtherAmount2,
    v.OtherNote2,
    v.InvoiceAmount,
    v.TotalCost,
    v.Active
FROM dbo.ORD_SaleInvoice v
LEFT JOIN dbo.Mst_Customer c ON c.CustomerID = v.CustomerID
LEFT JOIN dbo.Mst_Township t ON t.TownshipID = c.TownshipID
GO
CREATE VIEW dbo.ORD_SaleInvoiceItemView AS
SELECT
    vi.InvoiceItemID,
    vi.InvoiceID,
    vi.ItemID,
    i.ItemName AS ItemName,
    vi.[Unit],
    vi.[Price],
    vi.Qty,
    vi.QtyFoc,
    vi.Cost,
    vi.ServiceAmount,
    vi.Remark,
    vi.Active,
    vi.CreatedOn
FROM dbo.ORD_SaleInvoiceItem vi
LEFT JOIN dbo.Mst_Item i ON i.ItemID = vi.ItemID
GO
CREATE VIEW dbo.ORD_WarehouseView AS
SELECT
    w.WarehouseID,
    w.WarehouseName,
    w.WarehouseAddress,
    w.Active
FROM dbo.ORD_Warehouse w
GO
CREATE VIEW dbo.Zalmefen_AdsView AS
SELECT
    a.AdsID,
    a.CoverPhoto,
    a.PostDateTime,
    a.Remark,
    a.Active
FROM dbo.Zalmefen_Ads a
GO
CREATE VIEW dbo.Zalmefen_CategoryView AS
SELECT
    c.CategroyID,
    c.CategoryName,
    c.CategoryName_Uni,
    c.Remark,
    c.Active,
    c.CreatedOn
FROM dbo.Zalmefen_Category c
GO
CREATE VIEW dbo.Zalmefen_CommodityView AS
SELECT
    m.CommodityID,
    m.CommodityName,
    m.CommodityName_Uni,
    m.CategroyID,
    c.CategoryName AS CategoryName,
    c.CategoryName_Uni AS CategoryName_Uni,
    m.Remark,
    m.Active,
    m.CreatedOn
FROM dbo.Zalmefen_Commodity m
LEFT JOIN dbo.Zalmefen_Category c ON c.CategroyID = m.CategroyID
GO
CREATE VIEW dbo.Zalmefen_FaqView AS
SELECT
    f.FaqID,
    f.Category,
    f.Category_Uni,
    f.Crop,
    f.Crop_Uni,
    f.Question,
    f.Question_Uni,
    f.Answer,
    f.Answer_Uni,
    f.UserID,
    f.UserName,
    f.EntryDateTime,
    f.Publish,
    f.Remark,
    f.Active
FROM dbo.Zalmefen_Faq f
GO
CREATE VIEW dbo.Zalmefen_MarketView AS
SELECT
    m.MarketID,
    m.MarketName,
    m.MakertName_Uni,
    m.Remark,
    m.Active,
    m.CreatedOn
FROM dbo.Zalmefen_Market m
GO
CREATE VIEW dbo.Zalmefen_NewsView AS
SELECT
    n.NewsID,
    n.[Source],
    n.Title,
    n.Title_Uni,
    n.CategoryID,
    c.CategoryName AS CategoryName,
    n.Description,
    n.Description_Uni,
    n.CoverPhoto,
    n.Notifications,
    n.PostDateTime,
    n.Remark,
    n.Active
FROM dbo.Zalmefen_News n
LEFT JOIN dbo.Zalmefen_NewsCategory c ON c.NewCategoryID = n.CategoryID
GO
CREATE VIEW dbo.Zalmefen_NewsCategoryView AS
SELECT
    c.NewCategoryID,
    c.CategoryName,
    c.CategoryValue,
    c.Remark,
    c.Active,
    c.CreatedOn
FROM dbo.Zalmefen_NewsCategory c
GO
CREATE VIEW dbo.Zalmefen_NotificationView AS
SELECT
    n.NotificationID,
    n.UserName,
    n.[Date],
    n.Title,
    n.Contents,
    n.IsDelete,
    n.Active
FROM dbo.Zalmefen_Notification n
GO
CREATE VIEW dbo.Zalmefen_PriceView AS
SELECT
    p.PriceID,
    p.[Date],
    p.MarketID,
    m.MarketName AS MarketName,
    m.MakertName_Uni AS MakertName_Uni,
    p.CategroyID,
    c.CategoryName AS CategoryName,
    c.CategoryName_Uni AS CategoryName_Uni,
    p.CommodityID,
    o.CommodityName AS CommodityName,
    o.CommodityName_Uni AS CommodityName_Uni,
    p.UnitID,
    u.UnitName AS UnitName,
    u.UnitName_Uni AS UnitName_Uni,
    p.[Price],
    p.UpDown,
    p.Remark,
    p.Active
FROM dbo.Zalmefen_Price p
LEFT JOIN dbo.Zalmefen_Market m ON m.MarketID = p.MarketID
LEFT JOIN dbo.Zalmefen_Category c ON c.CategroyID = p.CategroyID
LEFT JOIN dbo.Zalmefen_Commodity o ON o.CommodityID = p.CommodityID
LEFT JOIN dbo.Zalmefen_Unit u ON u.UnitID = p.UnitID
GO
CREATE VIEW dbo.Zalmefen_PrizeView AS
SELECT
    p.PrizeID,
    p.CouponNumber,
    p.EntryDateTime,
    p.MobileID,
    p.[Name],
    p.Phone,
    p.[Prize],
    p.Remark,
    p.Active
FROM dbo.Zalmefen_Prize p
GO
CREATE VIEW dbo.Zalmefen_QuestionView AS
SELECT
    q.QuestionID,
    q.QuestionNo,
    q.QuestionText,
    q.Priority,
    q.QuestionSeq,
    q.IsMandatory,
    q.IsImportant,
    q.Active
FROM dbo.Zalmefen_Question q
GO
CREATE VIEW dbo.Zalmefen_SurveyView AS
SELECT
    s.SurveyID,
    s.Question,
    s.[Option],
    s.OptionA,
    s.OptionB,
    s.OptionC,
    s.OptionD,
    s.Remark,
    s.Active
FROM dbo.Zalmefen_Survey s
GO
CREATE VIEW dbo.Zalmefen_SurveyAnswerView AS
SELECT
    a.AnswerID,
    a.SurveyID,
    s.Question AS Question,
    a.MobileID,
    a.CustomerName,
    a.CustomerPhone,
    a.AnswerA,
    a.AnswerB,
    a.AnswerC,
    a.AnswerD,
    a.Remark,
    a.Active,
    a.CreatedOn
FROM dbo.Zalmefen_SurveyAnswer a
LEFT JOIN dbo.Zalmefen_Survey s ON s.SurveyID = a.SurveyID
GO
CREATE VIEW dbo.Zalmefen_UnitView AS
SELECT
    u.UnitID,
    u.UnitName,
    u.UnitName_Uni,
    u.Remark,
    u.Active,
    u.CreatedOn
FROM dbo.Zalmefen_Unit u
GO
CREATE VIEW dbo.POR_NewsView AS
SELECT
    n.NewsID,
    n.NewsNo,
    n.NewsGroupID,
    g.NewsGroupName AS NewsGroupName,
    n.Title,
    n.PublishOn,
    n.Tags,
    n.CoverPhotoURL,
    n.[Status],
    n.Body,
    n.AuthorInfo,
    n.Remark,
    n.Active
FROM dbo.POR_News n
LEFT JOIN dbo.POR_NewsGroup g ON g.NewsGroupID = n.NewsGroupID
GO
CREATE VIEW dbo.POR_NewsGroupView AS
SELECT
    g.NewsGroupID,
    g.NewsGroupCode,
    g.NewsGroupName,
    g.Seq,
    g.Active
FROM dbo.POR_NewsGroup g
GO
