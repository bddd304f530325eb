/*
 * Records the events of a CRM search run into a DebugSession, keeping a stack of open scenario
 * sessions so that nested scenarios each get their own requests, variables and responses.
 * ScenarioStarted creates a session through the DebugSession and pushes it. Every request,
 * variable and response call writes to the top of the stack. ScenarioFinished checks the top
 * against the scenario passed in and pops it. Calls must therefore come in start/finish pairs: an
 * event before any start, or after the last finish, calls Peek on an empty stack and throws
 * InvalidOperationException.
 */
using System;
using System.Collections.Generic;
using CrmIntegration;

namespace CrmIntegrationTool.ViewModel.Debug
{
    internal class CrmProcessorDebugger : ICrmProcessorDebugger
    {
        private readonly DebugSession _debugSession;

        /// <summary>
        /// The top of the stack is the innermost scenario still running.
        /// </summary>
        private readonly Stack<ScenarioSession> _scenarioSessions;

        public CrmProcessorDebugger(DebugSession debugSession)
        {
            _debugSession = debugSession;
            _scenarioSessions = new Stack<ScenarioSession>();
        }

        public void ScenarioStarted(ProtocolScenario scenario)
        {
            var session = _debugSession.AddProtocolScenario(scenario);
            _scenarioSessions.Push(session);
        }

        public void ScenarioRequestTextObtained(string request)
        {
            _scenarioSessions.Peek().RegisterRequestText(request);
        }

        public void ScenarioRequestFormObtained(Dictionary<string, string> formValues)
        {
            _scenarioSessions.Peek().RegisterRequestForm(formValues);
        }

        public void ScenarioRequestMessageObtained(string message)
        {
            _scenarioSessions.Peek().RegisterRequestMessage(message);
        }

        public void ScenarioVariableSet(List<VariableMatchingResult> variables)
        {
            _scenarioSessions.Peek().RegisterVariable(variables);
        }

        public void ScenarioFinished(ProtocolScenario scenario)
        {
            // The check runs before Pop, so a mismatched finish throws and leaves the stack
            // unchanged.
            ValidateCurrentScenario(scenario);
            _scenarioSessions.Pop().RegisterFinish();
        }

        public void ScenarioResponseTextObtained(string response)
        {
            _scenarioSessions.Peek().RegisterResponseText(response);
        }

        public void ScenarioResponseFinished(ProtocolScenario scenario, ResponseRepresentation response)
        {
            ValidateCurrentScenario(scenario);
            // The response is registered without popping, so the session stays current until
            // ScenarioFinished.
            _scenarioSessions.Peek().RegisterResponse(response);
        }

        public void ResultObtained(IEnumerable<CrmSearchResult> result)
        {
            _debugSession.SetResult(result);
        }

        public void ExceptionObtained(Exception exception)
        {
            _debugSession.SetException(exception);
        }

        /// <summary>
        /// Throws when the reported scenario is not the one on top, which means start and finish
        /// calls arrived out of order.
        /// </summary>
        private void ValidateCurrentScenario(ProtocolScenario scenario)
        {
            if (scenario != _scenarioSessions.Peek().Scenario)
                throw new Exception("Unexpected debugging behavior.");
        }
    }
}
