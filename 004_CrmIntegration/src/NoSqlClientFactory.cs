/*
 * Creates the NoSQL client for a database kind. MongoDB is the only kind handled, and any other
 * value throws a plain Exception naming the type.
 */
using System;

namespace CrmIntegration
{
    class NoSqlClientFactory : INoSQLClientFactory
    {
        public INoSqlDatabaseClient CreateNoSQLDatabaseClient(NoSQLDatabaseType databaseType, string connectionString)
        {
            switch (databaseType)
            {
                case NoSQLDatabaseType.MongoDB:
                    return new MongoDatabaseClient(connectionString);
                default:
                    throw new Exception("Invalid database type: " + databaseType.ToString());
            }
        }
    }
}
