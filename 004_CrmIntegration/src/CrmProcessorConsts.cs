/*
 * Scenario identifiers kept in one place so that every lookup of a template scenario uses the same
 * text; the last two are named as prefixes.
 */
namespace CrmIntegration
{
    public static class CrmProcessorConsts
    {
        public const string ReportCallScenarioId = "ReportCall";
        public const string ReportChatScenarioId = "ReportChat";
        public const string CreateContactScenarioId = "CreateContactRecord";
        public const string CreateContactFromClientScenarioId = "CreateContactRecordFromClient";
        public const string LookupFromCfdScenarioIdPrefix = "LookupFromCFD_";
        public const string LookupByEmailScenarioIdPrefix = "LookupByEmail";
    }
}
