/*
 * Checks that the composite service starts and stops every wrapped service in array order, goes on
 * past a service that throws, and hands each one the same license delegate. RecordingService
 * appends each call to a list that all three share, and the test reads the whole sequence from it
 * at the end.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using OptionalServicesLib;
using TCXLicenseWrapper;
using Xunit;

namespace Tests.OptionalServicesLib
{
    public class CompositeOptionalServiceTests
    {
        /// <summary>
        /// Records "name call" into the shared list; when throws is set, it throws after recording,
        /// on Start and Stop alike.
        /// </summary>
        private class RecordingService : IOptionalService
        {
            private readonly string _name;
            private readonly List<string> _calls;
            private readonly bool _throws;

            public RecordingService(string name, List<string> calls, bool throws = false)
            {
                _name = name;
                _calls = calls;
                _throws = throws;
            }

            public Func<License> License { get; private set; }

            public async Task Start(Func<License> license)
            {
                // Makes Start finish only after it has returned, so the starts are logged before
                // the stops only if the composite awaits each Start.
                await Task.Yield();
                License = license;
                Record("start");
            }

            public Task Stop()
            {
                Record("stop");
                return Task.CompletedTask;
            }

            private void Record(string call)
            {
                // The entry is added before the throw, so the service that fails still appears in
                // the sequence.
                _calls.Add($"{_name} {call}");
                if (_throws)
                    throw new InvalidOperationException(_name);
            }
        }

        [Fact]
        public async Task StartsAndStopsEachServiceInOrderPastOneThatThrows()
        {
            var calls = new List<string>();
            var services = new[] { new RecordingService("a", calls), new RecordingService("b", calls, throws: true), new RecordingService("c", calls) };
            var composite = new CompositeOptionalService(services);
            Func<License> license = () => new License();

            await composite.Start(license);
            await composite.Stop();

            Assert.Equal(new[] { "a start", "b start", "c start", "a stop", "b stop", "c stop" }, calls);
            // Same checks identity: the composite passes the delegate itself to each service, not
            // a wrapper.
            Assert.All(services, service => Assert.Same(license, service.License));
        }
    }
}
