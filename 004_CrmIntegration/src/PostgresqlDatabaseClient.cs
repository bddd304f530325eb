/*
 * PostgreSQL client that opens Npgsql connections and refuses COPY TO/FROM statements. The base
 * Execute calls ValidateStatement before it opens a connection.
 */
using System;
using System.Data.Common;
using System.Text.RegularExpressions;
using Npgsql;

namespace CrmIntegration
{
    class PostgresqlDatabaseClient : SqlDatabaseClient
    {
        /// <summary>
        /// The pattern is unanchored and case-insensitive, and Singleline lets the match span
        /// lines, so COPY followed anywhere later by TO or FROM is refused.
        /// </summary>
        private static readonly Regex CopyRegex = new Regex("COPY.+(TO|FROM)", RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.Compiled);

        public PostgresqlDatabaseClient(string connectionString)
            : base(connectionString)
        {
        }

        protected override void ValidateStatement(string statement)
        {
            if (CopyRegex.IsMatch(statement))
                throw new Exception("COPY TO/FROM statement is prohibited.");
        }

        protected override DbConnection CreateConnection()
        {
            return new NpgsqlConnection(ConnectionString);
        }
    }
}
