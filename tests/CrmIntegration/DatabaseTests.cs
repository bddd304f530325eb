/*
 * Runs database scenarios end to end. For MariaDB and PostgreSQL, a test recreates a crm_contacts
 * table with two rows through the client library. It then has a SQLDatabase scenario query that
 * table and checks that a number lookup maps the matching row to one contact. A second theory aims
 * MS SQL Server, MongoDB and PostgreSQL scenarios at a port nothing listens on and attaches an
 * ErrorRecorder. It checks that the lookup returns nothing while exactly one exception of the
 * expected type and message reaches the debugger.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using CrmIntegration;
using MySqlConnector;
using Npgsql;
using Xunit;

namespace Tests.CrmIntegration
{
    /// <summary>
    /// Scenarios that query a database: MariaDB and PostgreSQL run on this machine (.ci/run starts
    /// them with user crm, password crm, database crmtest); MS SQL Server and MongoDB are met on a
    /// closed port.
    /// </summary>
    public class DatabaseTests
    {
        private const string MariaDb = "Server=127.0.0.1;User ID=crm;Password=crm;Database=crmtest";
        private const string PostgreSql = "Host=127.0.0.1;Username=crm;Password=crm;Database=crmtest";

        /// <summary>
        /// Builds one scenario of the given type whose rows must match the looked-up number in the
        /// phone column. The variables read the first_name, last_name and phone columns, which the
        /// outputs turn into the contact's names and mobile number.
        /// </summary>
        private static string Template(string type, string source) => $@"<Crm Name='Test' Country='US'>
  <Number Prefix='AsIs' MaxLength='' />
  <Connection MaxConcurrentRequests='2' />
  <Authentication Type='No' />
  <Scenarios>
    <Scenario Type='{type}'>
      {source}
      <Rules><Rule Type='Number'>phone</Rule></Rules>
      <Variables>
        <Variable Name='First' Path='first_name' />
        <Variable Name='Last' Path='last_name' />
        <Variable Name='Phone' Path='phone' />
      </Variables>
      <Outputs>
        <Output Type='FirstName' Value='[First]' />
        <Output Type='LastName' Value='[Last]' />
        <Output Type='PhoneMobile' Value='[Phone]' />
      </Outputs>
    </Scenario>
  </Scenarios>
</Crm>";

        /// <summary>
        /// Values are spliced into attributes unescaped, so connection strings and statements must
        /// avoid single quotes and raw XML special characters.
        /// </summary>
        private static string Query(string databaseType, string connectionString, string statement) =>
            Template("SQLDatabase", $"<Query DatabaseType='{databaseType}' ConnectionString='{connectionString}' Statement='{statement}' />");

        /// <summary>Two contacts, written with the client library itself.</summary>
        private static void CreateContacts(DbConnection connection)
        {
            const string insert = "INSERT INTO crm_contacts (id, first_name, last_name, phone) VALUES (@id, @first, @last, @phone)";
            // The using disposes the connection handed in, so each caller passes a new connection.
            using (connection)
            {
                connection.Open();
                // Dropping the table first makes each run start from exactly two rows. The born
                // column stays null for both, and the lookup query selects it anyway.
                Run(connection, "DROP TABLE IF EXISTS crm_contacts");
                Run(connection, "CREATE TABLE crm_contacts (id INT PRIMARY KEY, first_name VARCHAR(40), last_name VARCHAR(40), phone VARCHAR(40), born DATE)");
                Run(connection, insert, 7, "Ann", "Lee", "+1 555 0100");
                Run(connection, insert, 8, "Bob", "Ray", "+1 555 0199");
            }
        }

        private static void Run(DbConnection connection, string sql, params object[] values)
        {
            using (var command = connection.CreateCommand())
            {
                command.CommandText = sql;
                // Values bind by position to these names, so callers pass at most four, in the
                // order id, first, last, phone.
                var names = new[] { "@id", "@first", "@last", "@phone" };
                for (var i = 0; i < values.Length; i++)
                {
                    var parameter = command.CreateParameter();
                    parameter.ParameterName = names[i];
                    parameter.Value = values[i];
                    command.Parameters.Add(parameter);
                }
                command.ExecuteNonQuery();
            }
        }

        [Theory]
        [InlineData("MySQL", MariaDb)]
        [InlineData("PostgreSQL", PostgreSql)]
        public async Task LookupByNumberFindsTheRowTheDatabaseHolds(string databaseType, string connectionString)
        {
            // MySQL selects the MariaDB client; the other case uses the PostgreSQL client.
            CreateContacts(databaseType == "MySQL" ? (DbConnection)new MySqlConnection(connectionString) : new NpgsqlConnection(connectionString));
            // The self-join adds a second column named id, and born is null in both rows. The
            // Number rule must still pick the single row whose stored phone matches +15550100,
            // although that stored value contains spaces.
            var processor = CrmTestHost.Processor(Query(databaseType, connectionString, "SELECT c.id, c.first_name, c.last_name, c.phone, c.born, d.id FROM crm_contacts c JOIN crm_contacts d ON d.id = c.id ORDER BY c.id"));

            var found = await processor.GetContactInfo("+15550100", InteractionTypes.InboundCall);

            var contact = Assert.Single(found);
            Assert.Equal("Ann", contact.FirstName);
            Assert.Equal("Lee", contact.LastName);
            // The mobile number keeps the stored formatting, spaces included.
            Assert.Equal("+1 555 0100", contact.PhoneMobile);
        }

        /// <summary>Records the error that the desktop program's debugger would show.</summary>
        private class ErrorRecorder : ICrmProcessorDebugger
        {
            public readonly List<Exception> Errors = new List<Exception>();
            public void ScenarioStarted(ProtocolScenario scenario) { }
            public void ScenarioRequestTextObtained(string request) { }
            public void ScenarioRequestFormObtained(Dictionary<string, string> formValues) { }
            public void ScenarioRequestMessageObtained(string message) { }
            public void ScenarioResponseTextObtained(string response) { }
            public void ScenarioResponseFinished(ProtocolScenario scenario, ResponseRepresentation response) { }
            public void ScenarioVariableSet(List<VariableMatchingResult> variables) { }
            public void ScenarioFinished(ProtocolScenario scenario) { }
            public void ResultObtained(IEnumerable<CrmSearchResult> result) { }
            /// <summary>
            /// Only exceptions are kept; every other debugger callback does nothing.
            /// </summary>
            public void ExceptionObtained(Exception exception) => Errors.Add(exception);
        }

        private static int ClosedPort()
        {
            // Borrows a free port from the OS and releases it, leaving a port with no listener, so
            // connection attempts are refused.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        /// <summary>The factory picks each client; PostgreSQL refuses COPY, even over two lines, before it connects.</summary>
        [Theory]
        [InlineData("MsSQL", "System.Data.SqlClient.SqlException", "error: 40")]
        [InlineData("MongoDB", "System.TimeoutException", "Connection refused")]
        [InlineData("PostgreSQL", "System.Exception", "COPY TO/FROM statement is prohibited.")]
        public async Task DatabaseErrorsReachTheDebugger(string databaseType, string error, string message)
        {
            var port = ClosedPort();
            // MongoDB uses a NoSQLDatabase Command scenario with one-second server selection and
            // connect timeouts so the failure arrives quickly. The &amp; is the XML escape of the
            // query-string separator.
            var template = databaseType == "MongoDB"
                ? Template("NoSQLDatabase", $"<Command DatabaseType='MongoDB' ConnectionString='mongodb://127.0.0.1:{port}/?serverSelectionTimeoutMS=1000&amp;connectTimeoutMS=1000' Database='crm' Collection='contacts' CommandType='Filter' Command='{{}}' />")
                : databaseType == "MsSQL"
                    ? Query(databaseType, $"Server=127.0.0.1,{port};User ID=crm;Password=crm;Connect Timeout=1", "SELECT 1")
                    : Query(databaseType, $"Host=127.0.0.1;Port={port};Username=crm;Password=crm", "COPY crm_contacts&#10;TO STDOUT");
            var processor = CrmTestHost.Processor(template);
            var recorder = new ErrorRecorder();
            processor.AttachDebugger(recorder);

            var found = await processor.GetContactInfo("+15550100", InteractionTypes.InboundCall);

            // A failing scenario yields an empty result rather than throwing, and its exception is
            // reported once to the attached debugger.
            Assert.Empty(found);
            var exception = Assert.Single(recorder.Errors);
            Assert.Equal(error, exception.GetType().FullName);
            Assert.Contains(message, exception.Message);
        }
    }
}
