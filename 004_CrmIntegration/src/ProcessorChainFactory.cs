using System.Collections.Concurrent;
using System.Linq;
using System.Threading.Tasks;
using TCX.Configuration;

namespace CrmIntegration
{
    /// <summary>
    /// Builds the processor chain that looks up the number of a new outside-line connection, and
    /// keeps one running lookup per number.
    /// </summary>
    internal class ProcessorChainFactory
    {
        private readonly ICrmProcessorFactory _crmProcessorFactory;
        private readonly ConcurrentDictionary<string, ProcessingTask> _tasks = new ConcurrentDictionary<string, ProcessingTask>();
        private readonly ConcurrentDictionary<Task, byte> _running = new ConcurrentDictionary<Task, byte>();

        public ProcessorChainFactory(ICrmProcessorFactory crmProcessorFactory)
        {
            _crmProcessorFactory = crmProcessorFactory;
        }

        /// <summary>
        /// The number on the outside of an outside-line connection.
        /// </summary>
        public static string GetNumberFromConnection(ActiveConnection connection)
        {
            return connection.ExternalParty ?? string.Empty;
        }

        /// <summary>
        /// Returns null when a lookup for the same number is already running: the connection then
        /// only joins it. The connection's direction is the reverse of the call's on the outside
        /// line, so an inbound connection is an outbound call.
        /// </summary>
        public NumberProcessorFunc BuildProcessors(ActiveConnection connection)
        {
            var number = GetNumberFromConnection(connection);
            var interactionType = connection.IsInbound ? InteractionTypes.OutboundCall : InteractionTypes.InboundCall;
            var task = _tasks.AddOrUpdate(number, n => new ProcessingTask(n, interactionType, connection), (n, running) =>
            {
                running.Connections.Enqueue(connection);
                return running;
            });
            if (!task.Connections.TryPeek(out var first) || first != connection)
                return null;

            var processor = new CrmNumberProcessor(_crmProcessorFactory.Default, task);
            return (processed, localMatches) =>
            {
                var run = processor.DoSynchronize(processed, localMatches, (p, m) => _tasks.TryRemove(number, out _));
                _running.TryAdd(run, 0);
                run.ContinueWith(t => _running.TryRemove(t, out _));
            };
        }

        /// <summary>
        /// Finishes when every lookup started so far has finished.
        /// </summary>
        public Task Complete()
        {
            return Task.WhenAll(_running.Keys.ToArray());
        }
    }
}
