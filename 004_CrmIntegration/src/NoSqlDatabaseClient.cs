/*
 * Base for NoSQL clients: the public Filter and Insert members await the matching protected
 * implementation and return its result, passing each argument unchanged.
 */
using System.Threading;
using System.Threading.Tasks;

namespace CrmIntegration
{
    abstract class NoSqlDatabaseClient : INoSqlDatabaseClient
    {
        /// <summary>
        /// No base constructor sets this, so subclasses assign it themselves, as
        /// MongoDatabaseClient does in its constructor.
        /// </summary>
        protected string ConnectionString { get; set; }

        protected abstract Task<string> FilterToJson(string command, string database, string collection, CancellationToken token);

        protected abstract Task<string> InsertJsonObject(string insertCommandData, string database, string collection, CancellationToken token);
       
        public async Task<string> Filter(string commandData, string database, string collection, CancellationToken token)
        {
            return await FilterToJson(
                    commandData,
                    database,
                    collection,
                    token);
        }

        public async Task<string> Insert(string commandData, string database, string collection, CancellationToken token)
        {
            return await InsertJsonObject(
                    commandData,
                    database,
                    collection,
                    token);

        }
    }
}
