/*
 * SQL Server client: supplies only a SqlConnection for the stored connection string, and execution
 * comes from SqlDatabaseClient.
 */
using System.Data.Common;
using System.Data.SqlClient;

namespace CrmIntegration
{
    class MsSqlDatabaseClient : SqlDatabaseClient
    {
        public MsSqlDatabaseClient(string connectionString)
            : base(connectionString)
        {
        }

        protected override DbConnection CreateConnection()
        {
            return new SqlConnection(ConnectionString);
        }
    }
}
