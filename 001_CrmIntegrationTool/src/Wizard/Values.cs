namespace CrmIntegrationTool.Wizard
{
    /// <summary>
    /// Names of the values a call-journaling request can use; Page05 offers them to the
    /// expression builder through nameof.
    /// </summary>
    public enum Values
    {
        Number, CallType, CallDirection, Name, EntityId, EntityType, Agent, AgentFirstName, AgentLastName, AgentEmail,
        Duration, DurationMinutes, DurationSeconds, DurationMilliseconds, DateTime,
        CallStartTimeLocal, CallStartTimeUTC, CallEstablishedTimeLocal, CallEstablishedTimeUTC, CallEndTimeLocal, CallEndTimeUTC,
        CallStartTimeLocalMillis, CallStartTimeUTCMillis, CallEstablishedTimeLocalMillis, CallEstablishedTimeUTCMillis,
        CallEndTimeLocalMillis, CallEndTimeUTCMillis,
        Subject, InboundCallText, MissedCallText, OutboundCallText, NotAnsweredOutboundCallText
    }
}
