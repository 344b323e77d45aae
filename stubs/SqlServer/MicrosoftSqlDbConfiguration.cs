// Stand-in for System.Data.Entity.SqlServer.MicrosoftSqlDbConfiguration (package
// Microsoft.EntityFramework.SqlServer, not served here). SQL Server cannot be had on these
// machines, so this configuration points EF6 at a SQLite file through the served System.Data.SQLite
// and System.Data.SQLite.EF6 packages, and carries the fixes those two need to work together.
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Infrastructure.Interception;
using System.Data.SQLite;
using System.Data.SQLite.EF6;

namespace System.Data.Entity.SqlServer
{
    /// <summary>
    /// EF6 configuration that serves the "System.Data.SQLite" provider name.
    /// </summary>
    public class MicrosoftSqlDbConfiguration : DbConfiguration
    {
        public MicrosoftSqlDbConfiguration()
        {
            SetProviderFactory("System.Data.SQLite", SQLiteFactory.Instance);
            SetProviderFactory("System.Data.SQLite.EF6", SQLiteProviderFactory.Instance);
            var services = new SQLiteServices((DbProviderServices)SQLiteProviderFactory.Instance.GetService(typeof(DbProviderServices)));
            SetProviderServices("System.Data.SQLite", services);
            SetProviderServices("System.Data.SQLite.EF6", services);
            SetMigrationSqlGenerator("System.Data.SQLite", () => new SQLiteMigrationSqlGenerator());
            AddInterceptor(new ChangesInterceptor());
            SQLiteFunction.RegisterFunction(typeof(CharIndexFunction));
            SQLiteConnection.Changed += (sender, e) =>
            {
                // Debian's libsqlite3 keeps foreign keys off, which would stop cascading deletes.
                if (e.EventType == SQLiteConnectionEventType.Opened)
                {
                    using (var command = ((SQLiteConnection)sender).CreateCommand())
                    {
                        command.CommandText = "PRAGMA foreign_keys=ON";
                        command.ExecuteNonQuery();
                    }
                }
            };
        }

        /// <summary>
        /// The EF6 provider's INSERT reads last_rows_affected(), which only SQLite.Interop defines.
        /// </summary>
        private class ChangesInterceptor : DbCommandInterceptor
        {
            public override void ReaderExecuting(DbCommand command, DbCommandInterceptionContext<DbDataReader> interceptionContext)
            {
                command.CommandText = command.CommandText.Replace("last_rows_affected()", "changes()");
            }
        }

        /// <summary>
        /// CHARINDEX(needle, haystack): 1-based position of needle, 0 when absent. The EF6 provider
        /// translates string Contains and StartsWith into it.
        /// </summary>
        [SQLiteFunction(Name = "CHARINDEX", Arguments = 2, FuncType = FunctionType.Scalar)]
        private class CharIndexFunction : SQLiteFunction
        {
            public override object Invoke(object[] args)
            {
                if (args[0] is DBNull || args[1] is DBNull)
                    return DBNull.Value;
                return args[1].ToString().IndexOf(args[0].ToString(), StringComparison.Ordinal) + 1;
            }
        }
    }
}
