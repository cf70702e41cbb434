-- Store schema of the container with the same name (SQL Server), run by RepositoryBase before first use
IF OBJECT_ID(N'[dbo].[PrintJobs]', N'U') IS NULL
CREATE TABLE [dbo].[PrintJobs] (
  [Id] INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
  [Name] NVARCHAR(MAX) NOT NULL,
  [Description] NVARCHAR(MAX),
  [Type] NVARCHAR(MAX),
  [Printer] NVARCHAR(MAX),
  [XpsPath] NVARCHAR(MAX),
  [Labels] INT NOT NULL,
  [Ticket] VARBINARY(MAX)
);
IF OBJECT_ID(N'[dbo].[Groups]', N'U') IS NULL
CREATE TABLE [dbo].[Groups] (
  [Id] INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
  [Name] NVARCHAR(MAX) NOT NULL,
  [Description] NVARCHAR(MAX)
);
IF OBJECT_ID(N'[dbo].[GroupJobs]', N'U') IS NULL
CREATE TABLE [dbo].[GroupJobs] (
  [Id] INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
  [GroupId] INT NOT NULL,
  [JobId] INT NOT NULL,
  [Name] NVARCHAR(MAX),
  [Type] NVARCHAR(MAX),
  [Sets] SMALLINT NOT NULL,
  [Prompt] BIT NOT NULL,
  [Pause] BIT NOT NULL
);
