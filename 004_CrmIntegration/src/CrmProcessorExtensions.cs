/*
 * Convenience overloads on ICrmProcessor that forward to the interface members taking a
 * CancellationToken. All of them except GetContactInfo pass CancellationToken.None, so the caller
 * cannot cancel those calls.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace CrmIntegration
{
    public static class CrmProcessorExtensions
    {
        /// <summary>
        /// Takes the token before the interaction type so the type can default to InboundCall, then
        /// reorders the arguments for the interface call.
        /// </summary>
        public static Task<List<CrmSearchResult>> GetContactInfo(this ICrmProcessor processor, string contactNumber, CancellationToken cancellationToken, InteractionTypes interactionTypes = InteractionTypes.InboundCall)
        {
            return processor.GetContactInfo(contactNumber, interactionTypes, cancellationToken);
        }

        public static Task<List<CrmSearchResult>> GetContactInfoByEmail(this ICrmProcessor processor, string email)
        {
            return processor.GetContactInfoByEmail(email, CancellationToken.None);
        }

        public static Task<List<CrmSearchResult>> CreateContactFromClient(this ICrmProcessor processor, string firstName, string lastName, string contactNumber, string email)
        {
            return processor.CreateContactFromClient(firstName, lastName, contactNumber, email, CancellationToken.None);
        }

        public static Task<string> ExecuteScenarioByName(this ICrmProcessor processor, string scenarioName, IEnumerable<KeyValuePair<string, object>> parameters, bool useNoAuthProvider = false)
        {
            return processor.ExecuteScenarioByName(scenarioName, parameters, useNoAuthProvider, CancellationToken.None);
        }

        /// <summary>
        /// Returns the processor's result unchanged and does not check IsReportCallSupported first.
        /// </summary>
        public static Task<bool> ReportCall(this ICrmProcessor processor, CallEndedEvent callEndedEvent)
        {
            return processor.ReportCall(callEndedEvent, CancellationToken.None);
        }

        public static Task<bool> ReportChat(this ICrmProcessor processor, ChatEndedEvent chatEndedEvent)
        {
            return processor.ReportChat(chatEndedEvent, CancellationToken.None);
        }

        public static Task<string> LookupFromCallFlowDesigner(this ICrmProcessor processor, EntityTypes entityType, CFDQueryTypes queryType, string data)
        {
            return processor.LookupFromCallFlowDesigner(entityType, queryType, data, CancellationToken.None);
        }
    }
}
