/*
 * Checks that the module's three optional services each start, stop, and log why they skip their
 * work. The reason is either the licence or a PHONEBOOK_MIN_MATCH of zero, whether that value is
 * set before start or changed afterwards. RunCallAndChat drives one call from ringing through
 * connected to deleted, and one closed chat, through PhoneSystem.Root, then returns the log file's
 * text for the assertions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Autofac;
using CrmIntegration;
using LoggerNet;
using OptionalServicesLib;
using TCX.Configuration;
using TCXLicenseWrapper;
using Tests.LoggerNet;
using Xunit;

namespace Tests.CrmIntegration
{
    public class ServicesTests
    {
        /// <summary>
        /// Each reason appears in a log line as "CRM: {reason}, skipping ..." for lookup, call
        /// journaling and chat journaling.
        /// </summary>
        private const string Refused = "License doesn't allow CRM integrations";
        private const string Disabled = "Contact matching is disabled in MC > Advanced > Contacts > Options";

        /// <summary>
        /// Starts the module's services, rings, connects and ends one outside call, closes one chat
        /// and stops them; returns what Log wrote meanwhile.
        /// </summary>
        private static async Task<string> RunCallAndChat(string minMatch, string minMatchAfterStart)
        {
            // The old log file is deleted first, so the text read back holds only this run.
            Directory.CreateDirectory(Path.GetDirectoryName(LogTests.LogFile));
            File.Delete(LogTests.LogFile);
            Assert.True(Log.Init(LogTests.LogFile, Log.Severity.Highest, 3));
            try
            {
                using (var container = CrmTestHost.Host(("PHONEBOOK_MIN_MATCH", minMatch)))
                {
                    var root = PhoneSystem.Root;
                    var services = container.Resolve<IEnumerable<IOptionalService>>();
                    var host = new CompositeOptionalService(services);
                    // With a minimum match of 6, the Refused case expects this License to deny CRM
                    // integrations.
                    await host.Start(() => new License());
                    // Changing the value after start shows that the services read it when each
                    // event arrives, not only at start.
                    if (minMatchAfterStart != null)
                        root.SetParameter("PHONEBOOK_MIN_MATCH", minMatchAfterStart);

                    // The call goes from Ringing to Connected and is then deleted, so the
                    // journaling service sees its whole life.
                    var call = new ActiveConnection { ID = 1, CallID = 1, DN = new ExternalLine { Number = "10000" }, ExternalParty = "+15550100", Status = ConnectionStatus.Ringing };
                    root.Save(call);
                    call.Status = ConnectionStatus.Connected;
                    root.Save(call);
                    root.Delete(call);
                    var chat = new ChatConversation { ClosedAt = DateTimeOffset.UtcNow };
                    chat.ChatParticipants.Add(new ChatParticipant("", "", "Bob", "", "+15550100", "", ChatParticipantTypes.LiveChat));
                    root.Save(chat);
                    root.Delete(chat);

                    await host.Stop();
                }
            }
            finally
            {
                // The log is closed in finally, even if a step throws, so the file can be read
                // below.
                Log.Close();
            }
            return File.ReadAllText(LogTests.LogFile);
        }

        [Theory]
        [InlineData("6", null, Refused)]
        [InlineData("0", null, Disabled)]
        [InlineData("6", "0", Disabled)]
        public async Task EachServiceStopsAtTheMinimumMatchThenAtTheLicence(string minMatch, string minMatchAfterStart, string reason)
        {
            var log = await RunCallAndChat(minMatch, minMatchAfterStart);

            foreach (var service in new[] { "Number Processor service", "Call Journaling service", "Chat Journaling service" })
            {
                Assert.Contains(service + " started", log);
                Assert.Contains(service + " stopped", log);
            }
            Assert.Contains($"CRM: {reason}, skipping CRM contact lookup...", log);
            Assert.Contains($"CRM: {reason}, skipping CRM call journaling...", log);
            Assert.Contains($"CRM: {reason}, skipping CRM chat journaling...", log);
            // When matching is disabled, that check stops the work before the licence is ever
            // consulted.
            if (reason == Disabled)
                Assert.DoesNotContain(Refused, log);
        }
    }
}
