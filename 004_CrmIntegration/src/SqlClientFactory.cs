/*
 * Creates the SQL client for a database kind. MsSQL, MySQL and PostgreSQL each map to their own
 * client with the given connection string, and any other value throws a plain Exception naming the
 * type.
 */
using System;

namespace CrmIntegration
{
    class SqlClientFactory : ISQLClientFactory
    {
        public ISqlDatabaseClient CreateSQLDatabaseClient(SQLDatabaseType databaseType, string connectionString)
        {
            switch (databaseType)
            {
                case SQLDatabaseType.MsSQL:
                    return new MsSqlDatabaseClient(connectionString);
                case SQLDatabaseType.MySQL:
                    return new MySqlDatabaseClient(connectionString);
                case SQLDatabaseType.PostgreSQL:
                    return new PostgresqlDatabaseClient(connectionString);
                default:
                    throw new Exception("Invalid database type: " + databaseType.ToString());
            }
        }
    }
}
