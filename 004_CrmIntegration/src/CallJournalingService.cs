/*
 * Follows each call through phone system notifications and reports it to the CRM once it ends.
 * Root_Updated creates one CallData per call ID when an external-line connection appears, and
 * later legs add extensions, the queue extension and the answer time to it. Root_Deleted drops
 * extensions as their legs end; when the external-line leg ends it removes the entry, stamps the
 * end time and posts it to a bounded buffer. ProcessCalls drains that buffer in batches and sends
 * each call to the CRM processor. Start must run before any events arrive, and Stop returns the
 * drain loop's task.
 */
using ExtensionUtils;
using LoggerNet;
using OptionalServicesLib;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Threading.Tasks.Dataflow;
using System.Linq;
using TCX.Configuration;
using Queue = TCX.Configuration.Queue;
using TCXLicenseWrapper;

namespace CrmIntegration
{
    /// <summary>
    /// Journaling service to send call metadata to the CRM Integration service
    /// </summary>
    internal class CallJournalingService : IOptionalService
    {
        /// <summary>
        /// When 256 items are waiting, Post returns false and Root_Deleted logs and drops that
        /// call, so the notification thread never blocks.
        /// </summary>
        private const int JournalingServiceQueueCapacity = 256;

        /// <summary>
        /// The PhoneSystem instance
        /// </summary>
        private readonly PhoneSystem _phoneSystem = PhoneSystem.Root;

        /// <summary>
        /// 3CX Instance license
        /// </summary>
        private Func<License> _license;

        /// <summary>
        /// Phonebook minimum match
        /// </summary>
        private int _phoneBookMinMatch;

        private readonly ICrmProcessorFactory _crmProcessorFactory;
        private Task _processCallsTask;
        private BufferBlock<CallData> _callDataBufferBlock;
        /// <summary>
        /// Keyed by ActiveConnection.CallID. Entries are added only in the two external-line
        /// branches of Root_Updated and removed only when the external-line connection is deleted;
        /// every other leg only updates an entry that already exists.
        /// </summary>
        private readonly ConcurrentDictionary<int, CallData> _callDataMap;

        public CallJournalingService(ICrmProcessorFactory crmProcessorFactory)
        {
            _crmProcessorFactory = crmProcessorFactory;
            _callDataMap = new ConcurrentDictionary<int, CallData>();
        }

        public override string ToString()
        {
            return "Call Journaling service";
        }

        /// <summary>
        /// OutputAvailableAsync returns false only after Complete has been called and the buffer is
        /// empty, so the loop ends and the task returned by Stop finishes after the queued calls
        /// are handled. The catch logs any failure and keeps the loop going for the next batch.
        /// </summary>
        private async Task ProcessCalls()
        {
            while (await _callDataBufferBlock.OutputAvailableAsync())
            {
                try
                {
                    // TryReceiveAll takes every queued item at once. If no processor or template
                    // is available, the whole batch is discarded by the continue statements below.
                    if (_callDataBufferBlock.TryReceiveAll(out IList<CallData> callDataList))
                    {
                        var crmWrapper = _crmProcessorFactory.Default;
                        if (crmWrapper == null)
                        {
                            Log.Debug($"CRM: Call Journaling event received, but CRM Processor is not available, discarding event.");
                            continue;
                        }
                        var crmProcessor = crmWrapper.Processor;
                        var template = crmWrapper.Template;
                        if (template == null)
                        {
                            Log.Debug($"CRM: Call Journaling event received, but CRM Processor doesn't have a template, discarding event.");
                            continue;
                        }
                        if (template.IsReportCallSupported())
                        {
                            // The template's connection options limit how many ReportCall requests
                            // run at the same time for this batch.
                            int maxConcurrency = template.ConnectionOptions.MaxConcurrentRequests;
                            int callAmount = callDataList.Count;
                            Log.Info($"CRM: about to report {callAmount} calls at maxConcurrency {maxConcurrency}");
                            // Select only builds task factories, so no lookup or request starts
                            // until RunWithMaxDegreeOfConcurrency invokes them.
                            var tasks = callDataList.Select<CallData, Func<Task>>(item => () =>
                            {
                                var firstName = string.Empty;
                                var lastName = string.Empty;
                                var email = string.Empty;
                                // When item.Extension does not resolve to an Extension (for
                                // example a queue number or an empty string), the agent's name and
                                // email stay empty, but the call is still reported.
                                using (var dn = _phoneSystem.GetDNByNumber(item.Extension))
                                {
                                    if (dn != null)
                                    {
                                        if (dn is Extension ext)
                                        {
                                            firstName = ext.FirstName;
                                            lastName = ext.LastName;
                                            email = ext.EmailAddress;
                                        }
                                    }
                                    Log.Debug($"CRM: Triggering Call Journaling with values - CallType='{item.CallType}' - PhoneNumber='{item.Number}' - ContactName='{item.ContactName}' - AgentExtension='{item.Extension}' - AgentFirstName='{firstName}' - AgentLastName='{lastName}' - AgentEmail='{email}' - ContactRawData='{item.ContactRawData}' - StartTime='{item.StartDt}' - EndTime='{item.EndDt}' - EstablishedTime='{item.EstablishedDt}'");

                                    // The task returned by ReportCall is handed back to the
                                    // concurrency runner, which awaits it.
                                    return crmProcessor.ReportCall(new CallEndedEvent()
                                    {
                                        CallType = item.CallType,
                                        PhoneNumber = item.Number,
                                        ContactName = item.ContactName,
                                        AgentExtension = item.Extension,
                                        AgentFirstName = firstName,
                                        AgentLastName = lastName,
                                        AgentEmail = email,
                                        QueueExtension = item.QueueExtension,
                                        ContactRawData = item.ContactRawData,
                                        StartTime = item.StartDt,
                                        EndTime = item.EndDt,
                                        EstablishedTime = item.EstablishedDt
                                    });
                                }

                            });

                            await Util.RunWithMaxDegreeOfConcurrency(maxConcurrency, tasks);
                            continue;
                        }

                        Log.Debug($"CRM: Call Journaling event received, but CRM template doesn't implement the ReportCall scenario, discarding event.");
                    }

                }
                catch (Exception e)
                {
                    Log.Error($"CRM: Error processing Call Journaling event: " + e.Message);
                }
            }
        }

        /// <summary>
        /// Gets the CallType
        /// </summary>
        /// <param name="isInbound">True when call is inbound</param>
        /// <param name="isConnected">True when call is connected</param>
        /// <returns>Returns the CallType</returns>
        private CallType GetCallType(bool isInbound, bool isConnected)
        {
            // The Root_Updated branch for an external-line DN passes the negation of IsInbound,
            // and the other branches pass it unchanged. For example, isInbound true with
            // isConnected false gives Missed, and false with false gives Notanswered.
            if (isInbound)
            {
                if (isConnected)
                    return CallType.Inbound;
                else
                    return CallType.Missed;
            }
            else
            {
                if (isConnected)
                    return CallType.Outbound;
                else
                    return CallType.Notanswered;
            }
        }

        /// <summary>
        /// Process parameter change for phonebook matching
        /// </summary>
        /// <param name="pr">Parameter</param>
        private void ProcessParameterChange(Parameter pr)
        {
            if (pr.Name == "PHONEBOOK_MIN_MATCH")
            {
                // If the value fails to parse, TryParse sets the field to 0, and Root_Deleted then
                // skips journaling.
                int.TryParse(pr.Value, out _phoneBookMinMatch);
            }
        }

        /// <summary>
        /// Starts this service
        /// </summary>
        /// <returns>Returns completed task</returns>
        public Task Start(Func<License> license)
        {
            _license = license;
            // The same zero-on-failure rule applies here. Parameter changes keep this value
            // current afterwards.
            int.TryParse(_phoneSystem.GetParameterValue("PHONEBOOK_MIN_MATCH"), out _phoneBookMinMatch);

            // The buffer must exist before ProcessCalls starts and before the handlers below can
            // post to it.
            _callDataBufferBlock = new BufferBlock<CallData>(new DataflowBlockOptions()
            {
                BoundedCapacity = JournalingServiceQueueCapacity
            });

            // ProcessCalls runs until its first await and then returns, so Start completes at once
            // while the loop keeps running in the background.
            _processCallsTask = ProcessCalls();

            // Inserted and Updated share one handler, because GetOrAdd treats a new connection and
            // a changed one the same way.
            _phoneSystem.Inserted += Root_Updated;
            _phoneSystem.Updated += Root_Updated;
            _phoneSystem.Deleted += Root_Deleted;

            return Task.CompletedTask;
        }

        /// <summary>
        /// Stop this service
        /// </summary>
        /// <returns>Returns task completion</returns>
        public Task Stop()
        {
            // Unsubscribing first stops new posts. Complete then lets the loop finish the queued
            // calls, and any Post after Complete returns false.
            _phoneSystem.Deleted -= Root_Deleted;
            _phoneSystem.Inserted -= Root_Updated;
            _phoneSystem.Updated -= Root_Updated;
            _callDataBufferBlock.Complete();
            return _processCallsTask;
        }

        /// <summary>
        /// Updated event of the root
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event arguments</param>
        private void Root_Updated(object sender, NotificationEventArgs e)
        {
            try
            {
                if (e.ConfObject is ActiveConnection ac)
                {
                    // isConnected drives both the call type and the first answer timestamp.
                    var isConnected = ac.Status == ConnectionStatus.Connected;
                    if (ac.DN is ExternalLine)
                    {
                        // GetOrAdd stores a single CallData per call ID. The factory reads the
                        // attached display name and raw CRM data only when the entry is first
                        // created.
                        CallData callData = _callDataMap.GetOrAdd(ac.CallID, (id) =>
                        {
                            ac.AttachedData.TryGetValue("public_lookup_displayname_override", out string persistentDisplayName);
                            ac.AttachedData.TryGetValue("public_crm_contact_raw_data", out string rawData);
                            // DateTime.MinValue in EstablishedDt marks a call that has not been
                            // answered. The checks below replace it only once, so the first
                            // connection time is kept.
                            return new CallData()
                            {
                                CallType = GetCallType(!ac.IsInbound, isConnected),
                                StartDt = DateTime.UtcNow,
                                EstablishedDt = isConnected ? DateTime.UtcNow : DateTime.MinValue,
                                EndDt = DateTime.MinValue,
                                Number = ac.ExternalParty,
                                QueueExtension = string.Empty,
                                ContactName = persistentDisplayName,
                                ContactRawData = rawData
                            };
                        });

                        // Extensions are appended in arrival order, and CallData.Extension falls
                        // back to the last one still in the list.
                        if (ac.InternalParty is Extension)
                            callData.AddExtension(ac.InternalParty.Number);

                        // A call first seen while ringing gets its answer time and its call type
                        // recomputed on the first connected update. For example, Missed becomes
                        // Inbound.
                        if (isConnected && callData.EstablishedDt == DateTime.MinValue)
                        {
                            callData.EstablishedDt = DateTime.UtcNow;
                            callData.CallType = GetCallType(!ac.IsInbound, isConnected);
                        }

                        // Every update overwrites the contact fields. When a key is missing,
                        // TryGetValue yields null, so a later update without the key clears the
                        // value.
                        ac.AttachedData.TryGetValue("public_lookup_displayname_override", out string displayName);
                        callData.ContactName = displayName;
                        ac.AttachedData.TryGetValue("public_crm_contact_raw_data", out string contactRawData);
                        callData.ContactRawData = contactRawData;
                    }
                    else if (ac.InternalParty != null && ac.InternalParty is ExternalLine)
                    {
                        CallData callData = _callDataMap.GetOrAdd(ac.CallID, (id) =>
                        {
                            var newCallData = new CallData()
                            {
                                CallType = GetCallType(ac.IsInbound, isConnected),
                                StartDt = DateTime.UtcNow,
                                EstablishedDt = isConnected ? DateTime.UtcNow : DateTime.MinValue,
                                EndDt = DateTime.MinValue,
                                Number = ac.InternalParty.Number,
                                QueueExtension = string.Empty,
                                ContactName = string.Empty,
                                ContactRawData = string.Empty
                            };
                            // The extension is added only inside the factory, so later updates on
                            // this leg do not add it again; the Extension block below handles
                            // those.
                            if (ac.DN is Extension)
                            {
                                newCallData.AddExtension(ac.DN.Number);
                            }
                            return newCallData;
                        });
                        if (isConnected && callData.EstablishedDt == DateTime.MinValue)
                        {
                            callData.EstablishedDt = DateTime.UtcNow;
                            callData.CallType = GetCallType(ac.IsInbound, isConnected);
                        }
                    }

                    // This block runs after the branches above, for any DN type. It uses
                    // TryGetValue, so a leg whose call has no entry yet changes nothing.
                    if (ac.DN is Extension)
                    {
                        if (_callDataMap.TryGetValue(ac.CallID, out CallData callData))
                        {
                            callData.AddExtension(ac.DN.Number);
                            // A queue or ring group as internal party wins over one as originator.
                            // Either one sets the queue number that CallData.Extension returns
                            // while no extension is connected.
                            if (ac.InternalParty is Queue || ac.InternalParty is RingGroup)
                            {
                                callData.QueueExtension = ac.InternalParty.Number;
                            }
                            else if (ac.OriginatedBy is Queue || ac.OriginatedBy is RingGroup)
                            {
                                callData.QueueExtension = ac.OriginatedBy.Number;
                            }
                            if (isConnected)
                            {
                                // Once connected, this extension becomes the call's reported
                                // extension, so the queue extension no longer takes precedence.
                                callData.SetConnectedToExtension(ac.DN.Number);
                                if (callData.EstablishedDt == DateTime.MinValue)
                                {
                                    callData.EstablishedDt = DateTime.UtcNow;
                                    callData.CallType = GetCallType(ac.IsInbound, isConnected);
                                }
                            }
                        }
                    }
                    else if (ac.DN is Queue || ac.DN is RingGroup)
                    {
                        if (_callDataMap.TryGetValue(ac.CallID, out CallData callData))
                        {
                            // Each later queue or ring group leg overwrites the previous queue
                            // extension.
                            callData.QueueExtension = ac.DN.Number;
                        }
                    }
                    else if (ac.DN is ConferencePlaceExtension ||
                             ac.DN is FaxExtension ||
                             ac.DN is IVR ||
                             ac.DN is ParkExtension ||
                             ac.DN is SpecialMenu ||
                             ac.DN is RoutePoint)
                    {
                        if (_callDataMap.TryGetValue(ac.CallID, out CallData callData))
                        {
                            // These DN types are recorded like extensions, so one of them can
                            // become the reported extension.
                            callData.AddExtension(ac.DN.Number);
                        }
                    }

                }
                else if (e.ConfObject is Parameter)
                {
                    // Only PHONEBOOK_MIN_MATCH is handled; other parameters are ignored.
                    ProcessParameterChange(e.ConfObject as Parameter);
                }
            }
            catch (Exception ex)
            {
                Log.Error("CRM: CallJournalingService error handling Root_Updated - " + ex.ToString());
            }
        }

        /// <summary>
        /// Deleted event of the root
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event arguments</param>
        private void Root_Deleted(object sender, NotificationEventArgs e)
        {
            try
            {
                if (e.ConfObject is ActiveConnection ac)
                {
                    if (ac.DN is ExternalLine)
                    {
                        // TryRemove succeeds only once per call ID, so a call is finished and
                        // queued at most once even if deletions repeat.
                        if (_callDataMap.TryRemove(ac.CallID, out CallData callData))
                        {
                            callData.EndDt = DateTime.UtcNow;


                            // The entry has already been removed, so a call skipped here or by the
                            // license check below is not journaled later.
                            if (_phoneBookMinMatch == 0)
                            {
                                Log.Info($"CRM: Contact matching is disabled in MC > Advanced > Contacts > Options, skipping CRM call journaling...");
                                return;
                            }

                            var license = _license();
                            if (!license.IsCompanyDirectoryLicensed())
                            {
                                Log.Info($"CRM: License doesn't allow CRM integrations, skipping CRM call journaling...");
                                return;
                            }
                            // Post returns false when the buffer is full or completed. The call is
                            // then logged as discarded and not retried.
                            if (!_callDataBufferBlock.Post(callData))
                            {
                                Log.Warn("CRM: Discarded call journaling due to queue capacity or service stop");
                            }
                        }
                    }
                    else if (ac.DN is Extension ||
                             ac.DN is ConferencePlaceExtension ||
                             ac.DN is FaxExtension ||
                             ac.DN is IVR ||
                             ac.DN is ParkExtension ||
                             ac.DN is SpecialMenu ||
                             ac.DN is RoutePoint)
                    {
                        if (_callDataMap.TryGetValue(ac.CallID, out CallData callData))
                        {
                            // RemoveExtension may keep this number as the call's extension when
                            // the list becomes empty and no extension ever connected. This lets an
                            // unanswered call still report the last extension that rang.
                            callData.RemoveExtension(ac.DN.Number);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("CRM: CallJournalingService error handling Root_Deleted - " + ex.ToString());
            }
        }


    }
}
