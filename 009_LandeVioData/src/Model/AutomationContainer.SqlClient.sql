-- Store schema of the container with the same name (SQL Server), run by RepositoryBase before first use
IF OBJECT_ID(N'[dbo].[AutomationJobs]', N'U') IS NULL
CREATE TABLE [dbo].[AutomationJobs] (
  [Id] INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
  [Name] NVARCHAR(MAX) NOT NULL,
  [Description] NVARCHAR(MAX),
  [TemplatePath] NVARCHAR(MAX),
  [TablePath] NVARCHAR(MAX),
  [Printer] NVARCHAR(MAX)
);
IF OBJECT_ID(N'[dbo].[AutomationGroups]', N'U') IS NULL
CREATE TABLE [dbo].[AutomationGroups] (
  [Id] INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
  [Name] NVARCHAR(MAX) NOT NULL,
  [Description] NVARCHAR(MAX)
);
IF OBJECT_ID(N'[dbo].[AutomationGroupJobs]', N'U') IS NULL
CREATE TABLE [dbo].[AutomationGroupJobs] (
  [Id] INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
  [GroupId] INT NOT NULL,
  [JobId] INT NOT NULL,
  [Sets] INT NOT NULL,
  [Pause] BIT NOT NULL,
  [Prompt] BIT NOT NULL,
  [CustomPrompt] NVARCHAR(MAX),
  [Copies] INT NOT NULL
);
