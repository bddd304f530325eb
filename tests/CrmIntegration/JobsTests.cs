/*
 * Exercises the processor's jobs against FakeCrm: lookup by e-mail, a number lookup that falls
 * back to creating the contact, creation from client fields, call and chat reports that retry
 * after 429, running a scenario by name, and the call flow designer lookup. Crm and
 * ContactScenario build template XML that other test classes reuse. Each test's scenario Id
 * selects the job that runs it. After the awaited call, a test checks the returned contacts or
 * value and then, in order, the method, path and body of each recorded request.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using CrmIntegration;
using Xunit;

namespace Tests.CrmIntegration
{
    public class JobsTests
    {
        /// <summary>A template with no authentication holding the given scenarios.</summary>
        internal static string Crm(string scenarios, string authentication = "<Authentication Type='No' />", string parameters = "") => $@"<Crm Name='Test' Country='US'>
  <Number Prefix='AsIs' MaxLength='' />
  <Parameters>{parameters}</Parameters>
  {authentication}
  <Scenarios>{scenarios}</Scenarios>
</Crm>";

        /// <summary>A scenario reading one contact object: rule on id, outputs the names, phone and e-mail.</summary>
        internal static string ContactScenario(string id, string request) => $@"
    <Scenario Id='{id}' Type='REST'>
      {request}
      <Rules><Rule Type='Any'>id</Rule></Rules>
      <Variables>
        <Variable Name='First' Path='first' /><Variable Name='Last' Path='last' />
        <Variable Name='Phone' Path='phone' /><Variable Name='Mail' Path='email' />
      </Variables>
      <Outputs>
        <Output Type='FirstName' Value='[First]' /><Output Type='LastName' Value='[Last]' />
        <Output Type='PhoneMobile' Value='[Phone]' /><Output Type='Email' Value='[Mail]' />
      </Outputs>
    </Scenario>";

        /// <summary>
        /// A JSON-encoded POST whose PostValues become the properties of the body object, in order,
        /// as the create and report tests show.
        /// </summary>
        private static string Post(string url, string values) =>
            $"<Request Url='{url}' RequestType='Post' RequestEncoding='Json' ResponseType='Json'><PostValues>{values}</PostValues></Request>";

        /// <summary>
        /// The mixed-case e-mail lets tests see that the processor lowercases the address it sends.
        /// </summary>
        private const string Ann = "{\"id\":7,\"first\":\"Ann\",\"last\":\"Lee\",\"phone\":\"+1 555 0100\",\"email\":\"Ann@Example.com\"}";

        [Fact]
        public async Task LookupByEmailRunsTheLookupByEmailScenarios()
        {
            using (var crm = new FakeCrm().Reply(Ann))
            {
                var processor = CrmTestHost.Processor(Crm(ContactScenario("LookupByEmailContact",
                    $"<Request Url='{crm.Url}contacts?email=[Email]' RequestType='Get' ResponseType='Json' />")));

                // The address is lowercased before [Email] is expanded, so the query string
                // carries the lowercase form.
                var found = await processor.GetContactInfoByEmail("ANN@example.com", CancellationToken.None);

                Assert.Equal("Ann", Assert.Single(found).FirstName);
                Assert.Equal("/contacts?email=ann@example.com", Assert.Single(crm.Requests).Url);
            }
        }

        [Fact]
        public async Task NumberLookupThatFindsNothingCreatesTheContact()
        {
            // The first reply has no id, so rule Any on id fails and the lookup finds nothing. The
            // second reply answers the create request that follows.
            using (var crm = new FakeCrm().Reply("{\"contacts\":[]}").Reply(Ann))
            {
                var processor = CrmTestHost.Processor(Crm(
                    ContactScenario("", $"<Request Url='{crm.Url}contacts?phone=[Number]' RequestType='Get' ResponseType='Json' />")
                    + ContactScenario("CreateContactRecord", Post($"{crm.Url}contacts",
                        "<Value Key='phone'>[Number]</Value><Value Key='direction'>[CallDirection]</Value><Value Key='known' Type='Boolean'>False</Value>"))));

                var found = await processor.GetContactInfo("+15550100", InteractionTypes.InboundCall);

                Assert.Equal("Lee", Assert.Single(found).LastName);
                Assert.Equal(2, crm.Requests.Count);
                // Values are strings unless typed: Type Boolean turns False into JSON false.
                // [CallDirection] expands to Inbound for an inbound call.
                Assert.Equal(("POST", "/contacts", "{\"phone\":\"+15550100\",\"direction\":\"Inbound\",\"known\":false}"),
                    (crm.Requests[1].Method, crm.Requests[1].Url, crm.Requests[1].Body));
            }
        }

        [Fact]
        public async Task CreateContactFromClientPostsTheClientFields()
        {
            using (var crm = new FakeCrm().Reply(Ann))
            {
                var processor = CrmTestHost.Processor(Crm(ContactScenario("CreateContactRecordFromClient", Post($"{crm.Url}contacts",
                    "<Value Key='first'>[FirstName]</Value><Value Key='last'>[LastName]</Value><Object Key='contact'><Value Key='phone'>[Number]</Value><Value Key='email'>[Email]</Value></Object>"))));

                // The nested Object element becomes a nested JSON object, and the e-mail is
                // lowercased as in the lookup.
                var found = await processor.CreateContactFromClient("Ann", "Lee", "+15550100", "Ann@Example.com", CancellationToken.None);

                Assert.Equal("Ann", Assert.Single(found).FirstName);
                Assert.Equal("{\"first\":\"Ann\",\"last\":\"Lee\",\"contact\":{\"phone\":\"+15550100\",\"email\":\"ann@example.com\"}}", Assert.Single(crm.Requests).Body);
            }
        }

        private static string Report(string id, string url, string values) => $@"
    <Scenario Id='{id}' Type='REST'>{Post(url, values)}</Scenario>";

        [Fact]
        public async Task ReportCallSendsTheCallVariablesAndRetriesAfter429()
        {
            // The first reply is a 429 with an empty body, which FakeCrm sends as Retry-After 1.
            // The report must retry and succeed on the second reply.
            using (var crm = new FakeCrm().Reply("", status: 429).Reply("{}"))
            {
                var processor = CrmTestHost.Processor(Crm(Report("ReportCall", $"{crm.Url}calls",
                    "<Value Key='type'>[CallType]</Value><Value Key='direction'>[CallDirection]</Value><Value Key='agent'>[Agent] [AgentFirstName]</Value>"
                    + "<Value Key='start' Type='Integer'>[CallStartTimeUTCMillis]</Value><Value Key='answered' Type='Integer'>[CallEstablishedTimeUTCMillis]</Value>"
                    + "<Value Key='duration'>[Duration]</Value><Value Key='minutes'>[[[DurationTimespan].get_TotalMinutes()].ToString(\"F0\")]</Value>")));
                var start = new DateTime(2024, 3, 1, 10, 0, 0, DateTimeKind.Utc);

                // No established time is set, so CallEstablishedTimeUTCMillis is expected as -1. A
                // 65-minute call formats as Duration 1:05:00 and as TotalMinutes 65 through F0.
                // [Agent] expands to the agent extension 101, and a missed call counts as Inbound.
                var reported = await processor.ReportCall(new CallEndedEvent
                {
                    CallType = CallType.Missed, PhoneNumber = "+15550100", AgentExtension = "101", AgentFirstName = "Max",
                    StartTime = start, EndTime = start.AddMinutes(65),
                }, CancellationToken.None);

                Assert.True(reported);
                Assert.Equal(2, crm.Requests.Count);
                // The retry resends a body identical to the first attempt's.
                Assert.Equal(crm.Requests[0].Body, crm.Requests[1].Body);
                Assert.Equal("{\"type\":\"Missed\",\"direction\":\"Inbound\",\"agent\":\"101 Max\",\"start\":1709287200000,\"answered\":-1,\"duration\":\"1:05:00\",\"minutes\":\"65\"}", crm.Requests[1].Body);
            }
        }

        [Fact]
        public async Task ReportChatSendsTheChatVariablesAndRetriesAfterAPast429Date()
        {
            // The Retry-After date has already passed, so the retry is expected without a wait.
            // The third reply serves the later report for an unknown visitor.
            using (var crm = new FakeCrm().Reply("Fri, 01 Mar 2024 10:00:00 GMT", status: 429).Reply("{}").Reply("{}"))
            {
                var processor = CrmTestHost.Processor(Crm(Report("ReportChat", $"{crm.Url}chats",
                    "<Value Key='email'>[Email]</Value><Value Key='entity'>[EntityType]/[EntityId]</Value><Value Key='messages'>[ChatMessages]</Value><Value Key='duration'>[Duration]</Value>")));
                var start = new DateTime(2024, 3, 1, 10, 0, 0, DateTimeKind.Utc);

                var reported = await processor.ReportChat(new ChatEndedEvent
                {
                    Email = "Ann@Example.com", ContactRawData = "7|Contact", ChatMessages = "Hi", AgentExtension = "101",
                    ChatStartDateTime = start, ChatEndDateTime = start.AddSeconds(307),
                }, CancellationToken.None);

                Assert.True(reported);
                // ContactRawData 7|Contact splits into EntityId 7 and EntityType Contact. A chat
                // of 307 seconds, under an hour, formats as 05:07 with no hours part.
                Assert.Equal("{\"email\":\"ann@example.com\",\"entity\":\"Contact/7\",\"messages\":\"Hi\",\"duration\":\"05:07\"}", crm.Requests[1].Body);

                // An unknown visitor's chat has no contact data: it is still reported, with empty entity fields.
                Assert.True(await processor.ReportChat(new ChatEndedEvent { ChatMessages = "Hi", AgentExtension = "101" }, CancellationToken.None));
                Assert.StartsWith("{\"email\":\"\",\"entity\":\"/\"", crm.Requests[2].Body);
            }
        }

        [Fact]
        public async Task ExecuteScenarioByNameReturnsTheResultOutput()
        {
            using (var crm = new FakeCrm().Reply("{\"owner\":{\"name\":\"Max\"}}"))
            {
                var processor = CrmTestHost.Processor(Crm($@"
    <Scenario Id='GetOwner' Type='REST'>
      <Request Url='{crm.Url}owners/[OwnerId]' RequestType='Get' ResponseType='Json' />
      <Rules><Rule Type='Any'>owner.name</Rule></Rules>
      <Variables><Variable Name='Name' Path='owner.name' /></Variables>
      <Outputs><Output Type='FirstName' Value='x' /><Output Type='Result' Value='Owner [Name]' /></Outputs>
    </Scenario>"));

                // Variables passed by name fill the request; the integer 42 is expanded as text in
                // the path.
                var result = await processor.ExecuteScenarioByName("GetOwner", new Dictionary<string, object> { ["OwnerId"] = 42 }, false, CancellationToken.None);

                // The Result output is returned, expanded with the scenario's variables; the
                // FirstName output plays no part in it.
                Assert.Equal("Owner Max", result);
                Assert.Equal("/owners/42", Assert.Single(crm.Requests).Url);
            }
        }

        [Fact]
        public async Task CallFlowLookupReturnsTheWholeResponse()
        {
            using (var crm = new FakeCrm().Reply(Ann))
            {
                var processor = CrmTestHost.Processor(Crm($@"
    <Scenario Id='LookupFromCFD_Leads_LookupNumber' Type='REST'>
      <Request Url='{crm.Url}[EntityType]?phone=[Number]' RequestType='Get' ResponseType='Json' />
      <Rules><Rule Type='Any'>id</Rule></Rules>
    </Scenario>"));

                // The scenario Id LookupFromCFD_Leads_LookupNumber is the one chosen for the Leads
                // entity with a LookupNumber query, and [EntityType] expands to Leads.
                var result = await processor.LookupFromCallFlowDesigner(EntityTypes.Leads, CFDQueryTypes.LookupNumber, "+15550100", CancellationToken.None);

                // The raw response body comes back unchanged rather than as a mapped contact. The
                // + of the number appears in the URL as given.
                Assert.Equal(Ann, result);
                Assert.Equal("/Leads?phone=+15550100", Assert.Single(crm.Requests).Url);
            }
        }
    }
}
