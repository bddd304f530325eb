/*
 * Filled in by the Register calls of one scenario run: StartTime is taken at construction and
 * EndTime stays null until RegisterFinish. Each Register call overwrites its property, so a repeat
 * replaces the earlier value, except RegisterVariable, which appends one entry per matching in
 * call order.
 */
using System;
using System.Collections.Generic;
using CrmIntegration;

namespace CrmIntegrationTool.ViewModel.Debug
{
    /// <summary>
    /// What one run of a scenario sent and received: the request URL, form or message, the
    /// response text and its parsed form, and the variables set from each matching.
    /// </summary>
    public class ScenarioSession
    {
        public ScenarioSession(ProtocolScenario scenario)
        {
            Scenario = scenario;
            StartTime = DateTime.Now;
        }

        public ProtocolScenario Scenario { get; }

        /// <summary>
        /// Both times come from DateTime.Now, local time, so EndTime minus StartTime gives the
        /// run's length.
        /// </summary>
        public DateTime StartTime { get; }

        /// <summary>
        /// Null while the run is in progress or if RegisterFinish was never called.
        /// </summary>
        public DateTime? EndTime { get; private set; }

        public string RequestText { get; private set; }

        public Dictionary<string, string> RequestForm { get; private set; }

        public string RequestMessage { get; private set; }

        public string ResponseText { get; private set; }

        public ResponseRepresentation Response { get; private set; }

        public List<VariablesMatchingResult> Variables { get; } = new List<VariablesMatchingResult>();

        public void RegisterRequestText(string request) => RequestText = request;

        public void RegisterRequestForm(Dictionary<string, string> formValues) => RequestForm = formValues;

        public void RegisterRequestMessage(string message) => RequestMessage = message;

        public void RegisterResponseText(string response) => ResponseText = response;

        public void RegisterResponse(ResponseRepresentation response) => Response = response;

        public void RegisterVariable(List<VariableMatchingResult> variables) => Variables.Add(new VariablesMatchingResult(variables));

        public void RegisterFinish() => EndTime = DateTime.Now;
    }
}
