-- Store schema of the container with the same name (SQLite), run by RepositoryBase before first use
CREATE TABLE IF NOT EXISTS [AutomationJobs] (
  [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
  [Name] TEXT NOT NULL,
  [Description] TEXT,
  [TemplatePath] TEXT,
  [TablePath] TEXT,
  [Printer] TEXT
);
CREATE TABLE IF NOT EXISTS [AutomationGroups] (
  [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
  [Name] TEXT NOT NULL,
  [Description] TEXT
);
CREATE TABLE IF NOT EXISTS [AutomationGroupJobs] (
  [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
  [GroupId] INTEGER NOT NULL,
  [JobId] INTEGER NOT NULL,
  [Sets] INTEGER NOT NULL,
  [Pause] BIT NOT NULL,
  [Prompt] BIT NOT NULL,
  [CustomPrompt] TEXT,
  [Copies] INTEGER NOT NULL
);
