using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Autofac;
using Autofac.Extensions.DependencyInjection;
using CrmIntegration;
using CrmIntegration.Autofac;
using ExtensionUtils;
using LoggerNet;
using Microsoft.Extensions.DependencyInjection;
using OptionalServicesLib;
using TCX.Configuration;
using TCXLicenseWrapper;

namespace HostExample
{
    /// <summary>
    /// Does the phone system's part for CrmIntegration's services: hands them the stand-in phone
    /// system, starts them with the licence, raises one outside call and one chat, and stops them.
    /// </summary>
    internal static class Program
    {
        private static async Task Main()
        {
            var baseDir = AppDomain.CurrentDomain.BaseDirectory;
            var logFile = Path.Combine(baseDir, "HostExample.log");
            File.Delete(logFile);
            Log.Init(logFile, Log.Severity.Highest, 10);

            // The phone system with the parameters the services read; AppData holds the template
            // folder (Data/Http/Templates/crm) and the default link names its template.
            var phoneSystem = new PhoneSystem();
            phoneSystem.SetParameter("PHONEBOOK_MIN_MATCH", "6");
            phoneSystem.SetParameter("LEGACY_APPDATA_PATH", Path.Combine(baseDir, "AppData"));
            phoneSystem.SetParameter("CRMINT_DEFAULT", "<CrmIntegration Id=\"DEFAULT\" TemplateCountry=\"US\" TemplateName=\"Example\" PhonebookPriorityOptions=\"1\"><Variables /></CrmIntegration>");
            ApplicationConfiguration.Instance.PhoneSystemRoot = phoneSystem;

            IServiceCollection services = new ServiceCollection();
            services.AddHttpClient();
            var builder = new ContainerBuilder();
            builder.Populate(services);
            builder.RegisterModule<CrmIntegrationModule>();

            using (var container = builder.Build())
            {
                PhoneSystem.Root = (PhoneSystem)await ObjModelHelper.InitializeObjectModelConnectionAsync();
                var service = new CompositeOptionalService(container.Resolve<IEnumerable<IOptionalService>>());
                await service.Start(() => new License());

                // One inbound outside call: the outside line's leg rings, connects and ends.
                var agent = new Extension { Number = "101", FirstName = "Ann", LastName = "Agent" };
                var line = new ExternalLine { Number = "10000" };
                phoneSystem.Save(agent);
                phoneSystem.Save(line);
                var call = new ActiveConnection { ID = 1, CallID = 1, DN = line, InternalParty = agent, ExternalParty = "+15550100", Status = ConnectionStatus.Ringing };
                Log.Info("Host: call from +15550100 ringing");
                phoneSystem.Save(call);
                Log.Info("Host: call connected");
                call.Status = ConnectionStatus.Connected;
                phoneSystem.Save(call);
                Log.Info("Host: call ended");
                phoneSystem.Delete(call);

                // One chat, reported when the phone system deletes the closed conversation.
                var chat = new ChatConversation { ID = 1, QueueExtension = "800" };
                chat.ChatParticipants.Add(new ChatParticipant("101", "local", "Ann Agent", "ann@example.com", "", "", ChatParticipantTypes.LocalExtension));
                chat.ChatParticipants.Add(new ChatParticipant("", "", "Bob", "bob@example.com", "+15550100", "", ChatParticipantTypes.LiveChat));
                chat.ChatMessages.Add(new ChatMessage(DateTime.UtcNow, "Hello", "Bob", "", 0));
                chat.ClosedAt = DateTimeOffset.UtcNow;
                phoneSystem.Save(chat);
                Log.Info("Host: chat closed");
                phoneSystem.Delete(chat);

                await service.Stop();
            }

            Log.Close();
            Console.Write(File.ReadAllText(logFile));
        }
    }
}
