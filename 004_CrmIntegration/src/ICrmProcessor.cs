/*
 * Contracts for running CRM template scenarios. ICrmProcessor offers lookups by number or email,
 * contact creation, call and chat reporting, Call Flow Designer lookups, and running a scenario by
 * name, all asynchronous and cancellable. ICrmProcessorDebugger receives callbacks once it is
 * attached through AttachDebugger. IPbxOptions carries a PBX setting that is read through
 * IOptionsStorage.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TcxLexicalParser;

namespace CrmIntegration
{
    /// <summary>
    /// Callbacks named for each stage of a scenario run: request text and form values, then the
    /// response, variable matches, and finally the results or an exception.
    /// </summary>
    public interface ICrmProcessorDebugger
    {
        void ScenarioStarted(ProtocolScenario scenario);
        void ScenarioRequestTextObtained(string request);
        void ScenarioRequestFormObtained(Dictionary<string, string> formValues);
        void ScenarioRequestMessageObtained(string message);
        void ScenarioResponseTextObtained(string response);

        void ScenarioResponseFinished(
            ProtocolScenario scenario,
            ResponseRepresentation response);

        void ScenarioVariableSet(List<VariableMatchingResult> variables);
        void ScenarioFinished(ProtocolScenario scenario);
        void ResultObtained(IEnumerable<CrmSearchResult> result);
        void ExceptionObtained(Exception exception);
    }

    public interface ICrmProcessor
    {
        ICrmProcessor CreateKeepingAuth(CrmIntegrationTemplate template, IOptionsStorage optionsStorage);

        /// <summary>
        /// The token defaults to none, so a caller that omits it cannot cancel the lookup.
        /// </summary>
        Task<List<CrmSearchResult>> GetContactInfo(
            string contactNumber,
            InteractionTypes interactionType,
            CancellationToken token = default);

        Task<List<CrmSearchResult>> GetContactInfoByEmail(string email, CancellationToken token);

        Task<List<CrmSearchResult>> CreateContactFromClient(string firstName, string lastName,
            string contactNumber, string email, CancellationToken token);

        Task<string> ExecuteScenarioByName(string scenarioName,
            IEnumerable<KeyValuePair<string, object>> parameters,
            bool useNoAuthProvider,
            CancellationToken token);

        void AttachDebugger(ICrmProcessorDebugger debugger);

        Task<bool> ReportCall(CallEndedEvent callEndedEvent, CancellationToken token);

        Task<bool> ReportChat(
            ChatEndedEvent chatEndedEvent,
            CancellationToken token);

        Task<string> LookupFromCallFlowDesigner(
            EntityTypes entityType,
            CFDQueryTypes cfdQueryType,
            string data,
            CancellationToken token);
    }

    public interface IPbxOptions
    {
        /// <summary>
        /// Reaches processors through IOptionsStorage.PbxOptions.
        /// </summary>
        int MaxCompareLength { get; }
    }
}
