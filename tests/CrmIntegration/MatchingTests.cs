/*
 * Checks how a scenario's rule groups pick records from one fixed JSON reply, and how a variable's
 * filter picks among nested values. Each case builds a template around the given Rules markup,
 * looks up +15550100 through a processor from CrmTestHost, and compares the sorted first names of
 * the contacts found.
 */
using System.Linq;
using System.Threading.Tasks;
using CrmIntegration;
using Xunit;

namespace Tests.CrmIntegration
{
    public class MatchingTests
    {
        /// <summary>
        /// The null entry must be passed over. Bob's phone differs from the looked-up number only
        /// by spaces, while Cid's phone is a different number.
        /// </summary>
        private const string Reply = @"{""contacts"":[null,
            {""first"":""Ann"",""phone"":""+15550100"",""kind"":""Lead"",""emails"":[{""type"":""work"",""address"":""ann@work.example""},{""type"":""home"",""address"":""ann@home.example""}]},
            {""first"":""Bob"",""phone"":""+1 555 0100"",""kind"":""Customer"",""emails"":[]},
            {""first"":""Cid"",""phone"":""+15559999"",""kind"":""Lead"",""emails"":[]}]}";

        /// <summary>
        /// Trace: a Number rule keeps Ann and Bob, and adding Equals Lead in the same group leaves
        /// only Ann. Two separate Rules groups, Customer or first name Cid, give Bob plus Cid. The
        /// IIf Ethalon yields Lead for this number, so it acts like a plain Equals Lead.
        /// </summary>
        [Theory]
        [InlineData("<Rules><Rule Type='Any'>contacts.first</Rule></Rules>", "Ann,Bob,Cid")]
        [InlineData("<Rules><Rule Type='Number'>contacts.phone</Rule></Rules>", "Ann,Bob")]
        [InlineData("<Rules><Rule Type='Equals' Ethalon='Lead'>contacts.kind</Rule></Rules>", "Ann,Cid")]
        [InlineData("<Rules><Rule Type='Number'>contacts.phone</Rule><Rule Type='Equals' Ethalon='Lead'>contacts.kind</Rule></Rules>", "Ann")]
        [InlineData("<Rules><Rule Type='Equals' Ethalon='Customer'>contacts.kind</Rule></Rules><Rules><Rule Type='Equals' Ethalon='Cid'>contacts.first</Rule></Rules>", "Bob,Cid")]
        [InlineData("<Rules><Rule Type='Equals' Ethalon='[IIf([Number]==+15550100,Lead,None)]'>contacts.kind</Rule></Rules>", "Ann,Cid")]
        public async Task RulesOfAGroupAreAndedAndGroupsOred(string rules, string expected)
        {
            using (var crm = new FakeCrm().Reply(Reply))
            {
                var processor = CrmTestHost.Processor(Template(crm.Url, rules));
                var found = await processor.GetContactInfo("+15550100", InteractionTypes.InboundCall);
                // Sorting makes the result independent of the order the processor returns contacts
                // in.
                Assert.Equal(expected, string.Join(",", found.Select(c => c.FirstName).OrderBy(n => n)));
            }
        }

        [Fact]
        public async Task AVariableFilterPicksTheValueBesideTheMatchingRule()
        {
            using (var crm = new FakeCrm().Reply(Reply))
            {
                // Only Ann passes. Her emails hold a work entry and a home entry, and the Mail
                // filter keeps the address whose sibling type equals home.
                var processor = CrmTestHost.Processor(Template(crm.Url, "<Rules><Rule Type='Equals' Ethalon='Ann'>contacts.first</Rule></Rules>"));
                var contact = Assert.Single(await processor.GetContactInfo("+15550100", InteractionTypes.InboundCall));
                Assert.Equal("ann@home.example", contact.Email);
            }
        }

        /// <summary>
        /// The rules markup is inserted as given. The PhoneMobile output reads [Number], the
        /// looked-up number, not a reply field.
        /// </summary>
        private static string Template(string url, string rules) => $@"<Crm Name='Test'>
  <Scenarios>
    <Scenario Type='REST'>
      <Request Url='{url}contacts' RequestType='Get' ResponseType='Json' />
      {rules}
      <Variables>
        <Variable Name='First' Path='contacts.first' />
        <Variable Name='Mail' Path='contacts.emails.address'><Filter><Rule Type='Equals' Ethalon='home'>contacts.emails.type</Rule></Filter></Variable>
      </Variables>
      <Outputs>
        <Output Type='FirstName' Value='[First]' />
        <Output Type='PhoneMobile' Value='[Number]' />
        <Output Type='Email' Value='[Mail]' />
      </Outputs>
    </Scenario>
  </Scenarios>
</Crm>";
    }
}
