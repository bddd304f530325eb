/*
 * Watches phone system configuration notifications and starts a CRM contact lookup for new
 * external calls. Start reads PHONEBOOK_MIN_MATCH, sets the WebRTC endpoint number, subscribes one
 * handler to both inserts and updates, and subscribes another to deletions. Stop waits for the
 * chain factory to complete and then unsubscribes. Updates are routed by object type: an active
 * connection passes a series of gates and, the first time its ID is seen, runs the processor chain
 * built for it. Parameter and external line changes refresh the cached minimum length and the
 * WebRTC number, and a connection's ID stays recorded until its deletion notification removes it.
 */
using LoggerNet;
using OptionalServicesLib;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TCX.Configuration;
using TCXLicenseWrapper;

namespace CrmIntegration
{
    internal class NumberProcessorService: IOptionalService
    {
        private readonly PhoneSystem _phoneSystem = PhoneSystem.Root;
        /// <summary>
        /// Holds the set of connection IDs already handed to the chain; the byte value is unused.
        /// The concurrent dictionary lets TryAdd pick a single winner when notifications for one
        /// connection overlap.
        /// </summary>
        private readonly ConcurrentDictionary<int, byte> _processedConnections = new ConcurrentDictionary<int, byte>();
        private readonly ProcessorChainFactory _processorChainFactory;
        private readonly Tenant _tenant;
        private Func<License> _license;
        /// <summary>
        /// Minimum caller number length. Zero turns CRM lookup off, and a missing or non-numeric
        /// parameter also yields zero through TryParse.
        /// </summary>
        private int _phoneBookMinMatch;

        public NumberProcessorService(ProcessorChainFactory processorChainFactory)
        {
            _processorChainFactory = processorChainFactory;
            _tenant = _phoneSystem.GetTenant();
        }

        public override string ToString() => "Number Processor service";
        
        /// <summary>
        /// The license is kept as a factory and called for each connection, so a changed license is
        /// seen without restarting.
        /// </summary>
        public Task Start(Func<License> license)
        {
            _license = license;

            int.TryParse(_phoneSystem.GetParameterValue("PHONEBOOK_MIN_MATCH"), out _phoneBookMinMatch);
            InitializeWebRTCExtension();
            _phoneSystem.Inserted += Root_Updated;
            _phoneSystem.Updated += Root_Updated;
            _phoneSystem.Deleted += Root_Deleted;
            return Task.CompletedTask;
        }

        /// <summary>
        /// The event handlers stay attached while the factory completes and are removed only
        /// afterwards.
        /// </summary>
        public async Task Stop()
        {
            await _processorChainFactory.Complete();
            _phoneSystem.Deleted -= Root_Deleted;
            _phoneSystem.Inserted -= Root_Updated;
            _phoneSystem.Updated -= Root_Updated;
        }

        private void InitializeWebRTCExtension()
        {
            // Use the number of the first external line marked as the active WebRTC bridge.
            foreach (var externalLine in _phoneSystem.GetExternalLines())
            {
                if (externalLine.GetPropertyValue("WEBRTC_ACTIVE_BRIDGE") == "1")
                {
                    WebRTCEndpointExtension.Instance.ExtensionNumber = externalLine.Number;
                    Log.Debug($"CRM: WebRTC Endpoint Extension Number set to: '{externalLine.Number}'.");
                    return;
                }
            }
        }

        /// <summary>
        /// Dropping the ID on deletion keeps the set from growing, and it lets a later connection
        /// with the same ID be processed again.
        /// </summary>
        private void Root_Deleted(object sender, NotificationEventArgs e)
        {
            if (e.ConfObject is ActiveConnection)
                _processedConnections.TryRemove((e.ConfObject as ActiveConnection).ID, out _);
        }

        private void ProcessActiveConnection(ActiveConnection connection)
        {
            // Each gate returns either silently or with a log line. Only an external-line
            // connection that is dialing or ringing, long enough, not an emergency number and not
            // yet seen reaches the chain.
            if (_phoneBookMinMatch == 0)
            {
                Log.Info($"CRM: " +
                         $"Contact matching is disabled in MC > Advanced > Contacts > Options, skipping CRM contact lookup...");
                return;
            }

            if (!_license().IsCompanyDirectoryLicensed())
            {
                Log.Info($"CRM: " +
                         $"License doesn't allow CRM integrations, skipping CRM contact lookup...");
                return;
            }

            if (!(connection.DN is ExternalLine))
                return;

            if (connection.Status != ConnectionStatus.Dialing && connection.Status != ConnectionStatus.Ringing)
                return;

            string number = ProcessorChainFactory.GetNumberFromConnection(connection);

            // For example, with PHONEBOOK_MIN_MATCH at 6, a 4-digit caller ID is skipped.
            if (number.Length< _phoneBookMinMatch)
            {
                Log.Warn($"CRM: " +
                         $"Length of incoming CallerId '{number}' is less than {_phoneBookMinMatch} (PHONEBOOK_MIN_MATCH) - skipping CRM contact lookup...");
                return;
            }

            // The number must match an item of the comma-separated list exactly, with no trimming,
            // so a list written as "112, 911" does not match 911 because of the space.
            var emergencyNumbers = _tenant.GetPropertyValue("EMERGENCY_NUMBERS");
            if (!string.IsNullOrEmpty(emergencyNumbers) && emergencyNumbers.Split(',').Contains(number))
            {
                Log.Info($"CRM: " +
                         $"Call to emergency number '{number}' detected - skipping CRM contact lookup...");
                return;
            }

            // Note: we don't remove ActiveConnection from _processedConnections on connection state change,
            // thus modifications of ActiveConnection data will not be allowed once it's first processed.

            if (!_processedConnections.TryAdd(connection.ID, default(byte)))
                return;

            // Build and kick the processing.
            var processNumber = _processorChainFactory.BuildProcessors(connection);
            // The ID stays recorded even when BuildProcessors returns null, so later updates of
            // the same connection do not retry.
            if (processNumber != null)
            {
                IEnumerable<PhoneBookEntry> localMatches = Array.Empty<PhoneBookEntry>();

                var localMatchIDs = connection["public_company_pb_refs"]; // Matches by Number, eg. external lookup source, CRM.
                Log.Info("CRM: ProcessActiveConnections(). Attached entries to connection: {0}", localMatchIDs);
                // This is a deferred query: IDs are parsed and resolved only when the chain
                // enumerates it. A non-numeric item throws at that point, and IDs that resolve to
                // no entry are dropped by the null filter.
                localMatches = localMatchIDs.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(x => _phoneSystem.GetByID<PhoneBookEntry>(int.Parse(x))).Where(x => x != null);

                Log.Debug($"CRM: " +
                          $"LocalMatches={localMatchIDs}. Number={number}, connection={connection.GetHashCode()}, state={connection.Status}");

                // processed starts false so that the first chain step acts on the number.
                processNumber(false, localMatches);
            }
        }

        private void ProcessParameterChange(Parameter pr)
        {
            // Re-reading on change keeps the cached length current; a non-numeric new value sets
            // it to 0 and disables lookup.
            if (pr.Name == "PHONEBOOK_MIN_MATCH")
            {
                int.TryParse(pr.Value, out _phoneBookMinMatch);
            }
        }

        private void ProcessExternalLineChange(ExternalLine externalLine)
        {
            // Only a line marked as the active bridge updates the number; unmarking a line leaves
            // the previous number in place.
            if (externalLine.GetPropertyValue("WEBRTC_ACTIVE_BRIDGE") != "1")
                return;

            if (WebRTCEndpointExtension.Instance.ExtensionNumber == externalLine.Number)
                return;

            // Keep the WebRTC endpoint number in sync with the external line marked as the active bridge.
            WebRTCEndpointExtension.Instance.ExtensionNumber = externalLine.Number;
            Log.Debug($"CRM: WebRTC Endpoint Extension Number set to: '{externalLine.Number}'.");
        }

        private void Root_Updated(object sender, NotificationEventArgs e)
        {
            try
            {
                // Inserted and Updated notifications both land here. Each branch handles one
                // configuration type and anything else is ignored, while exceptions are logged
                // rather than passed back to the notification source.
                if (e.ConfObject is ActiveConnection)
                    ProcessActiveConnection(e.ConfObject as ActiveConnection);
                else if (e.ConfObject is Parameter)
                    ProcessParameterChange(e.ConfObject as Parameter);
                else if (e.ConfObject is ExternalLine)
                    ProcessExternalLineChange(e.ConfObject as ExternalLine);
            }
            catch (Exception ex)
            {
                Log.Error($"CRM: NumberProcessorService error handling Root_Updated - " + ex);
            }
        }
    }
}
