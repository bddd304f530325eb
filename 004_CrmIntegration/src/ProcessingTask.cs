using System.Collections.Concurrent;
using TCX.Configuration;

namespace CrmIntegration
{
    /// <summary>
    /// One CRM lookup for a number, and the connections of that number that get its result. A
    /// connection of the same number that arrives while the lookup runs joins it.
    /// </summary>
    internal class ProcessingTask
    {
        public ProcessingTask(string number, InteractionTypes interactionType, ActiveConnection connection)
        {
            Number = number;
            InteractionType = interactionType;
            Connections.Enqueue(connection);
        }

        public string Number { get; }

        public InteractionTypes InteractionType { get; }

        public ConcurrentQueue<ActiveConnection> Connections { get; } = new ConcurrentQueue<ActiveConnection>();
    }
}
