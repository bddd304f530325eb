/*
 * Shared execution for SQL clients, where subclasses supply only the connection and may refuse a
 * statement. Execute validates first, then opens a connection and runs the statement as plain
 * text. It serializes each row into a JSON array of column-name to value objects, and passes the
 * token to the open, execute and read calls.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace CrmIntegration
{
    abstract class SqlDatabaseClient : ISqlDatabaseClient
    {
        protected string ConnectionString { get; set; }

        protected SqlDatabaseClient(string connectionString)
        {
            ConnectionString = connectionString;
        }

        protected abstract DbConnection CreateConnection();

        /// <summary>
        /// The default accepts any statement; an override refuses one by throwing, which happens
        /// before a connection is opened.
        /// </summary>
        protected virtual void ValidateStatement(string statement)
        {
        }

        public async Task<string> Execute(string statement, CancellationToken token)
        {
            ValidateStatement(statement);

            using (DbConnection connection = CreateConnection())
            {
                await connection.OpenAsync(token);
                using (DbCommand command = connection.CreateCommand())
                {
                    command.CommandText = statement;
                    command.CommandType = CommandType.Text;

                    using (DbDataReader reader = await command.ExecuteReaderAsync(token))
                    {
                        if (reader != null)
                        {
                            List<Dictionary<string, object>> records = new List<Dictionary<string, object>>();
                            while (await reader.ReadAsync(token))
                            {
                                Dictionary<string, object> record = new Dictionary<string, object>();
                                for (var fieldIndex = 0; fieldIndex < reader.FieldCount; fieldIndex++)
                                {
                                    string fieldName = reader.GetName(fieldIndex);
                                    object fieldValue = reader.GetValue(fieldIndex);
                                    // Because this is an indexer assignment, a repeated column
                                    // name keeps the last column's value.
                                    record[fieldName] = fieldValue;
                                }
                                records.Add(record);
                            }
                            // A query with no rows serializes as an empty JSON array.
                            return JsonConvert.SerializeObject(records);
                        }
                    }
                }
            }

            // Reached only when the reader is null.
            return string.Empty;
        }
    }
}
