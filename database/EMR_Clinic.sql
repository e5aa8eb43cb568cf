-- EMR clinics: stations and the users of each station.
CREATE TABLE dbo.EMR_Station (
    StationID nvarchar(50) NOT NULL PRIMARY KEY,
    StationName nvarchar(200) NULL,
    Active bit NULL
)
GO
CREATE TABLE dbo.EMR_StationUser (
    StationUserID nvarchar(50) NOT NULL PRIMARY KEY,
    StationID nvarchar(50) NULL,
    UserID nvarchar(50) NULL,
    Active bit NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
