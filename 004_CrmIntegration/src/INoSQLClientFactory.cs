/*
 * Creates a NoSQL client for a database type and connection string. The client runs filter or
 * insert command text against a named database and collection and returns the result as text.
 */
using System.Threading;
using System.Threading.Tasks;

namespace CrmIntegration
{
    public interface INoSQLClientFactory
    {
        INoSqlDatabaseClient CreateNoSQLDatabaseClient(NoSQLDatabaseType databaseType, string connectionString);
    }

    public interface INoSqlDatabaseClient
    {
        Task<string> Filter(string commandData, string database, string collection, CancellationToken token);
        Task<string> Insert(string commandData, string database, string collection, CancellationToken token);
    }
}
