/*
 * Checks that a template's Authentication section reaches the CRM's requests. Each test queues
 * replies on a FakeCrm, builds a processor from a JobsTests.Crm template around the lookup from
 * Lookup, runs one number lookup, then inspects the recorded requests and the options. Basic
 * authentication expands its Value from an option and a parameter default. Scenario authentication
 * first runs the named token scenario. That scenario's outputs set the lookup's bearer header and
 * write a new refresh token back into the options.
 */
using System;
using System.Text;
using System.Threading.Tasks;
using CrmIntegration;
using Xunit;

namespace Tests.CrmIntegration
{
    public class AuthenticationTests
    {
        /// <summary>
        /// An unnamed lookup scenario that GETs contacts by [Number]. Its rule Any on id turns a
        /// JSON object with an id into one contact.
        /// </summary>
        private static string Lookup(string url) => JobsTests.ContactScenario("",
            $"<Request Url='{url}contacts?phone=[Number]' RequestType='Get' ResponseType='Json' />");

        private const string Ann = "{\"id\":7,\"first\":\"Ann\",\"phone\":\"+15550100\"}";

        [Fact]
        public async Task BasicAuthenticationSendsTheOptionCredentials()
        {
            using (var crm = new FakeCrm().Reply(Ann))
            {
                var options = new TestOptions();
                options.SetValue("User", "max");
                var processor = CrmTestHost.Processor(JobsTests.Crm(Lookup(crm.Url),
                    "<Authentication Type='Basic'><Value>[User]:[Password]</Value></Authentication>",
                    "<Parameter Name='User' Type='String' /><Parameter Name='Password' Type='Password' Default='pw' />"), options);

                // Password is not set in the options, so its Default fills [Password]. The header
                // is therefore Base64 of the User option, a colon and that default.
                Assert.Single(await processor.GetContactInfo("+15550100", InteractionTypes.InboundCall));

                Assert.Equal("Basic " + Convert.ToBase64String(Encoding.ASCII.GetBytes("max:pw")), Assert.Single(crm.Requests).Headers["Authorization"]);
            }
        }

        [Fact]
        public async Task ScenarioAuthenticationSendsTheBearerAndStoresTheRefreshToken()
        {
            // Replies are served in order: the token reply answers the first request and the
            // contact the second. The token scenario must therefore run before the lookup.
            using (var crm = new FakeCrm().Reply("{\"access_token\":\"abc\",\"expires_in\":3600,\"refresh_token\":\"r2\"}").Reply(Ann))
            {
                var options = new TestOptions();
                options.SetValue("Refresh", "r1");
                var processor = CrmTestHost.Processor(JobsTests.Crm($@"{Lookup(crm.Url)}
    <Scenario Id='Token' Type='REST'>
      <Request Url='{crm.Url}token' RequestType='Post' ResponseType='Json'>
        <PostValues><Value Key='grant_type'>refresh_token</Value><Value Key='refresh_token'>[Refresh]</Value></PostValues>
      </Request>
      <Rules><Rule Type='Any'>access_token</Rule></Rules>
      <Variables><Variable Name='Access' Path='access_token' /><Variable Name='Expires' Path='expires_in' /><Variable Name='NewRefresh' Path='refresh_token' /></Variables>
      <Outputs><Output Type='Bearer' Value='[Access]' /><Output Type='BearerExpiration' Value='[Expires]' /><Output Type='RefreshToken' Value='[NewRefresh]' /></Outputs>
    </Scenario>",
                    "<Authentication Type='Scenario'><Value>Token</Value></Authentication>",
                    "<Parameter Name='Refresh' Type='OAuth' />"), options);

                Assert.Single(await processor.GetContactInfo("+15550100", InteractionTypes.InboundCall));

                Assert.Equal(2, crm.Requests.Count);
                // The refresh token is posted form-encoded, taken from the option value of the
                // OAuth parameter.
                Assert.Equal(("POST", "/token", "grant_type=refresh_token&refresh_token=r1"), (crm.Requests[0].Method, crm.Requests[0].Url, crm.Requests[0].Body));
                Assert.Equal("Bearer abc", crm.Requests[1].Headers["Authorization"]);
                // The RefreshToken output overwrites the OAuth parameter's stored option with the
                // token from the response.
                Assert.Equal("r2", options.GetValue("Refresh"));
            }
        }
    }
}
