/*
 * MySQL client: supplies only a MySqlConnection for the stored connection string, and execution
 * comes from SqlDatabaseClient.
 */
using System.Data.Common;
using MySqlConnector;

namespace CrmIntegration
{
    class MySqlDatabaseClient : SqlDatabaseClient
    {
        public MySqlDatabaseClient(string connectionString)
            : base(connectionString)
        {
        }

        protected override DbConnection CreateConnection()
        {
            return new MySqlConnection(ConnectionString);
        }
    }
}
