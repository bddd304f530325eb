/*
 * Creates a SQL client for the chosen database type and connection string; the client runs one
 * statement and returns text.
 */
using System.Threading;
using System.Threading.Tasks;

namespace CrmIntegration
{
    public interface ISQLClientFactory
    {
        ISqlDatabaseClient CreateSQLDatabaseClient(SQLDatabaseType databaseType, string connectionString);
    }

    public interface ISqlDatabaseClient
    {
        Task<string> Execute(string statement, CancellationToken token);
    }
}
