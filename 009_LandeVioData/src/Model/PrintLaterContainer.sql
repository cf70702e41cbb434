-- Store schema of the container with the same name (SQLite), run by RepositoryBase before first use
CREATE TABLE IF NOT EXISTS [PrintJobs] (
  [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
  [Name] TEXT NOT NULL,
  [Description] TEXT,
  [Type] TEXT,
  [Printer] TEXT,
  [XpsPath] TEXT,
  [Labels] INTEGER NOT NULL,
  [Ticket] BLOB
);
CREATE TABLE IF NOT EXISTS [Groups] (
  [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
  [Name] TEXT NOT NULL,
  [Description] TEXT
);
CREATE TABLE IF NOT EXISTS [GroupJobs] (
  [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
  [GroupId] INTEGER NOT NULL,
  [JobId] INTEGER NOT NULL,
  [Name] TEXT,
  [Type] TEXT,
  [Sets] SMALLINT NOT NULL,
  [Prompt] BIT NOT NULL,
  [Pause] BIT NOT NULL
);
