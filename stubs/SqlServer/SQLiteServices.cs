// Part of the stand-in for the Microsoft.EntityFramework.SqlServer package (see
// MicrosoftSqlDbConfiguration.cs): wraps the System.Data.SQLite.EF6 provider services so that they
// work with System.Data.SQLite 2.0.4.
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.SQLite;
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml;

namespace System.Data.Entity.SqlServer
{
    /// <summary>
    /// Hands every call to the SQLite EF6 provider, except the manifest: its constructor calls
    /// SQLiteConnection.ParseConnectionString(string, bool, bool), which 2.0.4 no longer has, so
    /// the manifest is built here with the 4-argument overload.
    /// </summary>
    internal class SQLiteServices : DbProviderServices
    {
        private const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        private readonly DbProviderServices inner;

        public SQLiteServices(DbProviderServices inner)
        {
            this.inner = inner;
        }

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
            => inner.CreateCommandDefinition(providerManifest, commandTree);

        protected override string GetDbProviderManifestToken(DbConnection connection)
            => inner.GetProviderManifestToken(connection);

        /// <summary>
        /// Unlike the SQL Server package's services, which describe SQL Server's types and
        /// functions, this returns the SQLite provider's own manifest, so queries and schemas are
        /// shaped for SQLite. The manifest object is made without running its constructor and is
        /// then filled by reflection.
        /// </summary>
        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            var manifestType = inner.GetType().Assembly.GetType("System.Data.SQLite.EF6.SQLiteProviderManifest");
            var manifest = FormatterServices.GetUninitializedObject(manifestType);
            var xml = (XmlReader)manifestType.GetMethod("GetProviderManifest", Any).Invoke(null, null);
            typeof(DbXmlEnabledProviderManifest).GetConstructor(Any, null, new[] { typeof(XmlReader) }, null).Invoke(manifest, new object[] { xml });
            var token = (string)manifestType.GetMethod("GetProviderManifestToken", Any).Invoke(null, new object[] { manifestToken });
            var options = typeof(SQLiteConnection).GetMethod("ParseConnectionString", Any, null, new[] { typeof(string), typeof(bool), typeof(bool), typeof(bool) }, null)
                .Invoke(null, new object[] { token, false, true, false });
            manifestType.GetMethod("SetFromOptions", Any).Invoke(manifest, new[] { options });
            return (DbProviderManifest)manifest;
        }

        protected override bool DbDatabaseExists(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
            => inner.DatabaseExists(connection, commandTimeout, storeItemCollection);

        protected override void DbCreateDatabase(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
            => inner.CreateDatabase(connection, commandTimeout, storeItemCollection);

        protected override void DbDeleteDatabase(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
            => inner.DeleteDatabase(connection, commandTimeout, storeItemCollection);

        protected override void SetDbParameterValue(DbParameter parameter, TypeUsage parameterType, object value)
            => inner.SetParameterValue(parameter, parameterType, value);

        public override DbCommandDefinition CreateCommandDefinition(DbCommand prototype)
            => inner.CreateCommandDefinition(prototype);

        public override object GetService(Type type, object key)
            => inner.GetService(type, key);

        public override IEnumerable<object> GetServices(Type type, object key)
            => inner.GetServices(type, key);
    }
}
