/*
 * Starts the tasks built by the factories while keeping at most the given number running, then
 * waits for the rest.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CrmIntegration
{
    public static class Util
    {
        public static async Task RunWithMaxDegreeOfConcurrency(int maxDegreeOfConcurrency, IEnumerable<Func<Task>> taskFactoryCollection)
        {
            var activeTasks = new List<Task>(maxDegreeOfConcurrency);
            foreach (var taskFactory in taskFactoryCollection)
            {
                activeTasks.Add(taskFactory());
                // With a limit of 2 and three factories, the first two start and one must finish
                // before the third starts; a limit of 0 never waits.
                if (activeTasks.Count == maxDegreeOfConcurrency)
                {
                    await Task.WhenAny(activeTasks.ToArray());
                    activeTasks.RemoveAll(t => t.IsCompleted);
                }
            }
            // The empty continuation finishes however the remaining tasks end, so their exceptions
            // are not rethrown here.
            await Task.WhenAll(activeTasks.ToArray()).ContinueWith(t => { });
        }
    }
}
