// Part of the stand-in for the Microsoft.EntityFramework.SqlServer package (see
// MicrosoftSqlDbConfiguration.cs): the SQLite EF6 provider has no migration SQL generator, so this
// one writes the SQL for what automatic migrations emit on a new model.
using System.Collections.Generic;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Migrations.Model;
using System.Data.Entity.Migrations.Sql;
using System.Linq;

namespace System.Data.Entity.SqlServer
{
    internal class SQLiteMigrationSqlGenerator : MigrationSqlGenerator
    {
        public override IEnumerable<MigrationStatement> Generate(IEnumerable<MigrationOperation> migrationOperations, string providerManifestToken)
        {
            var operations = migrationOperations.ToList();
            // SQLite cannot add a foreign key to an existing table: they go into CREATE TABLE.
            var foreignKeys = operations.OfType<AddForeignKeyOperation>().ToLookup(fk => Name(fk.DependentTable));
            foreach (var operation in operations)
            {
                // Only table creation, index creation and the history-row inserts produce SQL
                // here. Any other operation, such as a drop, a rename or an added column, is
                // passed over without a statement, whereas the SQL Server package's generator
                // writes SQL for those too.
                if (operation is CreateTableOperation table)
                    yield return Statement(CreateTable(table, foreignKeys[Name(table.Name)]));
                else if (operation is CreateIndexOperation index)
                    yield return Statement($"CREATE {(index.IsUnique ? "UNIQUE " : "")}INDEX \"{index.Name}\" ON \"{Name(index.Table)}\" ({Columns(index.Columns)})");
                else if (operation is HistoryOperation history)
                {
                    foreach (var insert in history.CommandTrees.OfType<DbInsertCommandTree>())
                        yield return Statement(Insert(insert));
                }
            }
        }

        private static string CreateTable(CreateTableOperation table, IEnumerable<AddForeignKeyOperation> foreignKeys)
        {
            var key = table.PrimaryKey?.Columns ?? new List<string>();
            // A single identity key column becomes SQLite's own row id.
            var identityKey = table.Columns.FirstOrDefault(c => c.IsIdentity && key.Count == 1 && key[0] == c.Name);
            var lines = table.Columns.Select(c =>
                $"\"{c.Name}\" " + (c == identityKey
                    ? "INTEGER PRIMARY KEY AUTOINCREMENT"
                    : StoreType(c.Type) + (c.IsNullable == false ? " NOT NULL" : ""))).ToList();
            if (key.Count > 0 && identityKey == null)
                lines.Add($"PRIMARY KEY ({Columns(key)})");
            lines.AddRange(foreignKeys.Select(fk =>
                $"FOREIGN KEY ({Columns(fk.DependentColumns)}) REFERENCES \"{Name(fk.PrincipalTable)}\" ({Columns(fk.PrincipalColumns)})"
                + (fk.CascadeDelete ? " ON DELETE CASCADE" : "")));
            return $"CREATE TABLE \"{Name(table.Name)}\" ({string.Join(", ", lines)})";
        }

        private static string Insert(DbInsertCommandTree insert)
        {
            var clauses = insert.SetClauses.Cast<DbSetClause>().ToList();
            var columns = clauses.Select(c => $"\"{((DbPropertyExpression)c.Property).Property.Name}\"");
            var values = clauses.Select(c => Literal(((DbConstantExpression)c.Value).Value));
            var set = (EntitySet)((DbScanExpression)insert.Target.Expression).Target;
            return $"INSERT INTO \"{set.Table ?? set.Name}\" ({string.Join(", ", columns)}) VALUES ({string.Join(", ", values)})";
        }

        private static string Literal(object value)
        {
            if (value is byte[] bytes)
                return "X'" + BitConverter.ToString(bytes).Replace("-", "") + "'";
            return "'" + value.ToString().Replace("'", "''") + "'";
        }

        /// <summary>
        /// Column types that System.Data.SQLite reads back as the matching .NET type.
        /// </summary>
        private static string StoreType(PrimitiveTypeKind type)
        {
            switch (type)
            {
                case PrimitiveTypeKind.Boolean: return "bit";
                case PrimitiveTypeKind.Int32: return "int";
                case PrimitiveTypeKind.DateTime: return "datetime";
                case PrimitiveTypeKind.Guid: return "uniqueidentifier";
                case PrimitiveTypeKind.Binary: return "blob";
                default: return "nvarchar";
            }
        }

        private static string Columns(IEnumerable<string> columns) => string.Join(", ", columns.Select(c => $"\"{c}\""));

        // EF names tables "dbo.Job"; SQLite has no schemas.
        private static string Name(string table) => table.Substring(table.LastIndexOf('.') + 1);

        private static MigrationStatement Statement(string sql) => new MigrationStatement { Sql = sql, SuppressTransaction = false };
    }
}
