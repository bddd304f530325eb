/*
 * Holds the outcome of one debug run: every scenario session in the order it started, a start time
 * taken at construction, and a result list or an exception. Either setter stamps the end time, and
 * a later call to either one overwrites that stamp.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CrmIntegration;

namespace CrmIntegrationTool.ViewModel.Debug
{
    public class DebugSession
    {
        private readonly List<ScenarioSession> _scenarioSessions;

        private readonly DateTime _startTime;
        private DateTime? _endTime;
        private List<CrmSearchResult> _result;
        private Exception _exception;

        public DebugSession()
        {
            _scenarioSessions = new List<ScenarioSession>();
            // DateTime.Now is local time, and EndTime uses the same clock.
            _startTime = DateTime.Now;
        }

        public ScenarioSession AddProtocolScenario(ProtocolScenario scenario)
        {
            var result = new ScenarioSession(scenario);
            _scenarioSessions.Add(result);
            return result;
        }

        public List<ScenarioSession> ScenarioSessions => _scenarioSessions;

        public DateTime StartTime => _startTime;

        public DateTime? EndTime => _endTime;

        public List<CrmSearchResult> Result => _result;

        public bool HasException => _exception is object;

        public string ExceptionText => _exception?.ToString();

        public void SetResult(IEnumerable<CrmSearchResult> result)
        {
            _endTime = DateTime.Now;
            // ToList copies the results once, so a lazy query is not evaluated again each time
            // Result is read. A null argument throws ArgumentNullException.
            _result = result.ToList();
        }

        public void SetException(Exception exception)
        {
            _endTime = DateTime.Now;
            _exception = exception;
        }
    }
}
