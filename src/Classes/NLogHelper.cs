using NLog;
using NLog.Config;
using NLog.Layouts;
using NLog.Targets;

namespace Helper
{
    public static class NLogHelper
    {
        /// <summary>
        /// LogConfig reads both properties only when it is called, so set them beforehand.
        /// </summary>
        public static string ConnectionString { get; set; } = "Server=dbserver.example\\SQL01;Database=journal_db;User ID=sa;Password=<password>";
        public static string DBProvider { get; set; } = "sqlserver";

        /// <summary>
        /// Configure the logger with a database target
        /// You need this D
        /// CREATE TABLE [dbo].[Nlog]
        /// (
        /// [Id] BIGINT NOT NULL PRIMARY KEY IDENTITY, 
        /// [Origin] NVARCHAR(50) NOT NULL,
        /// [Message] NVARCHAR(100) NULL, 
        /// [LogLevel] NVARCHAR(50) NULL, 
        /// [UserID] NVARCHAR(100) NULL, 
        /// [LogDate] DATETIME NULL CONSTRAINT [DF_Nlog_LogDate] DEFAULT getdate()
        /// )
        /// </summary>
        /// <param name="Logger">Logger</param>
        public static void LogConfig(ref Logger Logger)
        {
                // Replaces the whole LogManager configuration. Earlier targets and rules are
                // dropped.
                var loggingConfiguration = new LoggingConfiguration();
                var databaseTarget = new DatabaseTarget();
                databaseTarget.DBProvider = DBProvider;
                databaseTarget.ConnectionString = ConnectionString;
                // The table and columns must match the schema above. Id and LogDate are filled by
                // the database.
                databaseTarget.CommandText = "INSERT INTO NLog ([Origin], [Message], [LogLevel],[UserID]) VALUES (@Origin,@Message,@LogLevel, @UserID);";
                databaseTarget.Parameters.Add(new DatabaseParameterInfo("@Origin", new SimpleLayout("${callsite}")));
                databaseTarget.Parameters.Add(new DatabaseParameterInfo("@Message", new SimpleLayout("${message}")));
                databaseTarget.Parameters.Add(new DatabaseParameterInfo("@LogLevel", new SimpleLayout("${level}")));
                // UserID receives the logger name.
                databaseTarget.Parameters.Add(new DatabaseParameterInfo("@UserID", new SimpleLayout("${logger}")));
                databaseTarget.Parameters.Add(new DatabaseParameterInfo("@exception", new SimpleLayout("${exception}")));
                loggingConfiguration.AddTarget("database", databaseTarget);
                // Every level, Trace through Fatal, goes to this single target.
                loggingConfiguration.AddRuleForAllLevels(databaseTarget);
                LogManager.Configuration = loggingConfiguration;

        }
        /// <summary>
        /// Gives the runtime type's short name without its namespace.
        /// </summary>
        public static string NameOf(this object o) => o.GetType().Name;
    }
}
