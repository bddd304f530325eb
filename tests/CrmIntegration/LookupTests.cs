/*
 * Checks a REST lookup by number from start to finish. A template built from a string is run by a
 * processor from CrmTestHost against a FakeCrm that answers with a fixed body. The test then
 * checks both the contact mapped from the reply and the one request the processor sent. The theory
 * runs the same template twice, once over a JSON reply and once over an XML reply, which differ
 * only in response type and in the path that prefixes the rule and the variables.
 */
using System.Linq;
using System.Threading.Tasks;
using CrmIntegration;
using Xunit;

namespace Tests.CrmIntegration
{
    public class LookupTests
    {
        private static string Template(string url, string responseType, string rulePath, string prefix) => $@"<Crm Name='Test' Country='US'>
  <Number Prefix='AsIs' MaxLength='[MaxLength]' />
  <Connection MaxConcurrentRequests='2' />
  <Parameters><Parameter Name='ApiKey' Type='String' Default='secret' /></Parameters>
  <Authentication Type='No' />
  <Scenarios>
    <Scenario Type='REST'>
      <Request Url='{url}contacts?phone=[Number]' RequestType='Get' ResponseType='{responseType}'>
        <Headers><Value Key='X-Key'>[ApiKey]</Value></Headers>
      </Request>
      <Rules><Rule Type='Any'>{rulePath}.id</Rule></Rules>
      <Variables>
        <Variable Name='First' Path='{rulePath}.first' />
        <Variable Name='Last' Path='{rulePath}.last' />
        <Variable Name='Phone' Path='{rulePath}.phone' />
        <Variable Name='Id' Path='{rulePath}.id' />
      </Variables>
      <Outputs>
        <Output Type='FirstName' Value='[First]' />
        <Output Type='LastName' Value='[Last]' />
        <Output Type='PhoneMobile' Value='[Phone]' />
        <Output Type='ContactUrl' Value='{prefix}[Id]' />
      </Outputs>
    </Scenario>
  </Scenarios>
</Crm>";

        [Theory]
        [InlineData("Json", "contacts", "{\"contacts\":[{\"id\":7,\"first\":\"Ann\",\"last\":\"Lee\",\"phone\":\"+1 555 0100\"},{\"id\":8,\"first\":\"Bob\",\"last\":\"Ray\",\"phone\":\"+1 555 0199\"}]}", "application/json")]
        [InlineData("Xml", "contact", "<r><contact><id>7</id><first>Ann</first><last>Lee</last><phone>+1 555 0100</phone></contact><contact><id>8</id><first>Bob</first><last>Ray</last><phone>+1 555 0199</phone></contact></r>", "text/xml")]
        public async Task LookupByNumberFindsTheContactTheCrmReturns(string responseType, string path, string reply, string contentType)
        {
            using (var crm = new FakeCrm().Reply(reply, contentType))
            {
                // MaxCompareLength 7 feeds [MaxLength], and the request below carries 5550100, the
                // last seven digits of +15550100.
                var processor = CrmTestHost.Processor(Template(crm.Url, responseType, path, "https://crm.example/c/"), new TestOptions { MaxCompareLength = 7 });

                var found = await processor.GetContactInfo("+15550100", InteractionTypes.InboundCall);

                // Both records have an id and so pass the Any rule, yet only one contact is
                // expected: Ann, the record whose phone carries the looked-up number.
                var contact = Assert.Single(found);
                Assert.Equal("Ann", contact.FirstName);
                Assert.Equal("Lee", contact.LastName);
                Assert.Equal("https://crm.example/c/7", contact.ContactUrl);
                var request = Assert.Single(crm.Requests);
                Assert.Equal("/contacts?phone=5550100", request.Url);
                // No value is chosen for ApiKey, so the header takes the parameter's Default.
                Assert.Equal("secret", request.Headers["X-Key"]);
            }
        }
    }
}
