/*
 * Reports each chat conversation that the phone system deletes to the default CRM processor as a
 * ChatEndedEvent. Root_Deleted checks the phonebook-match setting and the license, then posts the
 * chat to a bounded buffer. ProcessChats takes batches from that buffer and runs the reports with
 * limited concurrency. Start must run before Stop, because it creates the buffer and the consumer
 * task that Stop completes and returns, and it attaches the handlers that Stop removes.
 */
using LoggerNet;
using OptionalServicesLib;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Threading.Tasks.Dataflow;
using TCX.Configuration;
using TCXLicenseWrapper;

namespace CrmIntegration
{
    /// <summary>
    /// Journaling service to send chat transcripts to the CRM Integration service; the chat
    /// sibling of CallJournalingService. A chat is reported when the phone system deletes the
    /// closed conversation.
    /// </summary>
    internal class ChatJournalingService : IOptionalService
    {
        /// <summary>
        /// Upper bound on closed chats waiting to be reported; once full, a chat is dropped with a
        /// warning.
        /// </summary>
        private const int JournalingServiceQueueCapacity = 256;

        private readonly PhoneSystem _phoneSystem = PhoneSystem.Root;
        private readonly ICrmProcessorFactory _crmProcessorFactory;
        /// <summary>
        /// The license is invoked for every deleted chat, so a license change takes effect without
        /// a restart.
        /// </summary>
        private Func<License> _license;
        /// <summary>
        /// A value of 0 means contact matching is off, and Root_Deleted then drops every chat.
        /// </summary>
        private int _phoneBookMinMatch;
        private Task _processChatsTask;
        private BufferBlock<ChatConversation> _chatBufferBlock;

        public ChatJournalingService(ICrmProcessorFactory crmProcessorFactory)
        {
            _crmProcessorFactory = crmProcessorFactory;
        }

        public override string ToString()
        {
            return "Chat Journaling service";
        }

        public Task Start(Func<License> license)
        {
            _license = license;
            // A missing or unparsable value leaves 0.
            int.TryParse(_phoneSystem.GetParameterValue("PHONEBOOK_MIN_MATCH"), out _phoneBookMinMatch);
            // Because the capacity is bounded, Post returns false instead of waiting once 256
            // chats are queued.
            _chatBufferBlock = new BufferBlock<ChatConversation>(new DataflowBlockOptions()
            {
                BoundedCapacity = JournalingServiceQueueCapacity
            });
            _processChatsTask = ProcessChats();
            // The buffer and the consumer exist before the handlers are attached, so Root_Deleted
            // never posts to a null buffer.
            _phoneSystem.Updated += Root_Updated;
            _phoneSystem.Deleted += Root_Deleted;
            return Task.CompletedTask;
        }

        public Task Stop()
        {
            _phoneSystem.Deleted -= Root_Deleted;
            _phoneSystem.Updated -= Root_Updated;
            // After Complete, OutputAvailableAsync stays true until the queued chats are drained
            // and then returns false, which ends ProcessChats and completes the task that Stop
            // returns.
            _chatBufferBlock.Complete();
            return _processChatsTask;
        }

        /// <summary>
        /// Single consumer loop, like CallJournalingService.ProcessCalls: each pass reports every
        /// queued chat.
        /// </summary>
        private async Task ProcessChats()
        {
            while (await _chatBufferBlock.OutputAvailableAsync())
            {
                try
                {
                    // TryReceiveAll takes every queued chat as one batch.
                    if (!_chatBufferBlock.TryReceiveAll(out IList<ChatConversation> chats))
                        continue;

                    // The wrapper is read once per batch, so every chat in the batch uses the same
                    // processor and template.
                    var crmWrapper = _crmProcessorFactory.Default;
                    if (crmWrapper?.Processor == null || crmWrapper.Template == null)
                    {
                        Log.Debug($"CRM: Chat Journaling event received, but CRM Processor is not available, discarding event.");
                        // The chats in the batch are dropped and not queued again.
                        continue;
                    }
                    if (!crmWrapper.Template.IsReportChatSupported())
                    {
                        Log.Debug($"CRM: Chat Journaling event received, but CRM template doesn't implement the ReportChat scenario, discarding event.");
                        continue;
                    }

                    // Each chat becomes a deferred starter, so a report begins only when
                    // RunWithMaxDegreeOfConcurrency invokes it, with at most MaxConcurrentRequests
                    // reports running at once.
                    var tasks = chats.Select<ChatConversation, Func<Task>>(chat => () => crmWrapper.Processor.ReportChat(ToChatEndedEvent(chat)));
                    await Util.RunWithMaxDegreeOfConcurrency(crmWrapper.Template.ConnectionOptions.MaxConcurrentRequests, tasks);
                }
                catch (Exception e)
                {
                    // Only the message is logged, and the loop goes on waiting for later chats.
                    Log.Error($"CRM: Error processing Chat Journaling event: " + e.Message);
                }
            }
        }

        /// <summary>
        /// The contact is the first participant that is not a local extension or the system, the
        /// agent the first local extension; the transcript has one line per message.
        /// </summary>
        private ChatEndedEvent ToChatEndedEvent(ChatConversation chat)
        {
            // For participants System, LocalExtension 101 and an external visitor, the contact is
            // the visitor and the agent is 101.
            var contact = chat.ChatParticipants.FirstOrDefault(p => p.Type != ChatParticipantTypes.LocalExtension && p.Type != ChatParticipantTypes.System);
            var agent = chat.ChatParticipants.FirstOrDefault(p => p.Type == ChatParticipantTypes.LocalExtension);
            // Missing values become empty strings, and the start time is the earliest message
            // time, or ClosedAt when the chat has no messages.
            var chatEndedEvent = new ChatEndedEvent
            {
                PhoneNumber = contact?.Phone ?? string.Empty,
                Email = contact?.Email ?? string.Empty,
                ContactName = contact?.Name ?? string.Empty,
                ContactRawData = contact?.UserData ?? string.Empty,
                QueueExtension = chat.QueueExtension ?? string.Empty,
                AgentExtension = agent?.Number ?? string.Empty,
                ChatMessages = string.Join(Environment.NewLine, chat.ChatMessages.Select(m => $"[{m.MessageDt:u}] {m.SenderName}: {m.Message}")),
                ChatStartDateTime = chat.ChatMessages.Any() ? chat.ChatMessages.Min(m => m.MessageDt) : chat.ClosedAt.UtcDateTime,
                ChatEndDateTime = chat.ClosedAt.UtcDateTime
            };
            // With no agent, the using statement receives null and the block does nothing;
            // otherwise the DN is disposed after its fields are copied.
            using (var dn = agent == null ? null : _phoneSystem.GetDNByNumber(agent.Number))
            {
                // Only an Extension supplies the agent's names and email; any other DN type leaves
                // those fields unset.
                if (dn is Extension ext)
                {
                    chatEndedEvent.AgentFirstName = ext.FirstName;
                    chatEndedEvent.AgentLastName = ext.LastName;
                    chatEndedEvent.AgentEmail = ext.EmailAddress;
                }
            }
            return chatEndedEvent;
        }

        private void Root_Updated(object sender, NotificationEventArgs e)
        {
            if (e.ConfObject is Parameter pr && pr.Name == "PHONEBOOK_MIN_MATCH")
            {
                // A value that doesn't parse leaves 0, which turns off journaling.
                int.TryParse(pr.Value, out _phoneBookMinMatch);
            }
        }

        private void Root_Deleted(object sender, NotificationEventArgs e)
        {
            try
            {
                // Only chat conversations are journaled; other deleted objects are ignored.
                if (!(e.ConfObject is ChatConversation chat))
                    return;

                if (_phoneBookMinMatch == 0)
                {
                    Log.Info($"CRM: Contact matching is disabled in MC > Advanced > Contacts > Options, skipping CRM chat journaling...");
                    return;
                }

                if (!_license().IsCompanyDirectoryLicensed())
                {
                    Log.Info($"CRM: License doesn't allow CRM integrations, skipping CRM chat journaling...");
                    return;
                }

                // Post also returns false after Stop has completed the buffer.
                if (!_chatBufferBlock.Post(chat))
                {
                    Log.Warn("CRM: Discarded chat journaling due to queue capacity or service stop");
                }
            }
            catch (Exception ex)
            {
                // The exception is logged here, so it does not propagate out of the event handler.
                Log.Error("CRM: ChatJournalingService error handling Root_Deleted - " + ex);
            }
        }
    }
}
