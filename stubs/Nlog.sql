-- Stand-in for the SQL Server table [dbo].[Nlog] that NLogHelper.LogConfig writes to (see its doc comment), in SQLite form.
CREATE TABLE Nlog
(
    Id INTEGER PRIMARY KEY,
    Origin TEXT NOT NULL,
    Message TEXT NULL,
    LogLevel TEXT NULL,
    UserID TEXT NULL,
    LogDate DATETIME DEFAULT CURRENT_TIMESTAMP
);
