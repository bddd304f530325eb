using System;

namespace CrmIntegration
{
    /// <summary>
    /// This class provides the properties and methods associated with the CallEndedEvent object type.
    /// </summary>
    public class CallEndedEvent
    {
        /// <summary>
        /// Gets or sets the call type - Inbound, Outbound, MissedCall, NotAnswered
        /// </summary>
        public CallType CallType { get; set; }

        /// <summary>
        /// Gets or sets the phone number
        /// </summary>
        public string PhoneNumber { get; set; }

        /// <summary>
        /// Gets or sets the caller name
        /// </summary>
        public string ContactName { get; set; }

        /// <summary>
        /// Gets or sets the extension number
        /// </summary>
        public string AgentExtension { get; set; }

        /// <summary>
        /// Gets or sets the agent's first name
        /// </summary>
        public string AgentFirstName { get; set; }

        /// <summary>
        /// Gets or sets the agent's last name
        /// </summary>
        public string AgentLastName { get; set; }

        /// <summary>
        /// Gets or sets the agent's email address
        /// </summary>
        public string AgentEmail { get; set; }

        /// <summary>
        /// Gets or sets the queue extension
        /// </summary>
        public string QueueExtension { get; set; }

        /// <summary>
        /// Gets or sets the contact raw data
        /// </summary>
        public string ContactRawData { get; set; }

        /// <summary>
        /// Gets or sets when the call started
        /// </summary>
        public DateTime StartTime { get; set; }

        /// <summary>
        /// Gets or sets when the call ended
        /// </summary>
        public DateTime EndTime { get; set; }

        /// <summary>
        /// Gets or sets when the call was established
        /// </summary>
        public DateTime? EstablishedTime { get; set; }


        /// <summary>
        /// Used for logging; every field, including agent email and contact raw data, appears in
        /// the output.
        /// </summary>
        public override string ToString()
        {
            return $"CallEndedEvent: CallType={this.CallType}, PhoneNumber={PhoneNumber}, ContactName={ContactName}, AgentExtension={AgentExtension}, AgentFirstName={AgentFirstName}, AgentLastName={AgentLastName}, AgentEmail={AgentEmail}, QueueExtension={QueueExtension}, ContactRawData={ContactRawData}, StartTime={StartTime}, EndTime={EndTime}, EstablishedTime={EstablishedTime}";
        }
    }

    /// <summary>
    /// This class provides the properties and methods associated with the ChatEdndedEvent object type.
    /// </summary>
    public class ChatEndedEvent
    {

        /// <summary>
        /// Gets or sets the phone number
        /// </summary>
        public string PhoneNumber { get; set; }

        /// <summary>
        /// Gets or sets the email address
        /// </summary>
        public string Email { get; set; }

        /// <summary>
        /// Gets or sets the caller name
        /// </summary>
        public string ContactName { get; set; }

        /// <summary>
        /// Gets or sets the chat messages
        /// </summary>
        public string ChatMessages { get; set; }

        /// <summary>
        /// Gets or sets the queue extension
        /// </summary>
        public string QueueExtension { get; set; }

        /// <summary>
        /// Gets or sets the extension number
        /// </summary>
        public string AgentExtension { get; set; }

        /// <summary>
        /// Gets or sets the agent's first name
        /// </summary>
        public string AgentFirstName { get; set; }

        /// <summary>
        /// Gets or sets the agent's last name
        /// </summary>
        public string AgentLastName { get; set; }

        /// <summary>
        /// Gets or sets the agent's email address
        /// </summary>
        public string AgentEmail { get; set; }

        /// <summary>
        /// Gets or sets the contact raw data
        /// </summary>
        public string ContactRawData { get; set; }

        /// <summary>
        /// Gets or sets the chat start date time
        /// </summary>
        public DateTime ChatStartDateTime { get; set; }

        /// <summary>
        /// Gets or sets the chat end date time
        /// </summary>
        public DateTime ChatEndDateTime { get; set; }

        public override string ToString()
        {
            // EstablishedTime is nullable here, but the journaling service always fills it, with
            // DateTime.MinValue when the call never connected.
            return $"ChatEdnedEvent: ChatStartDateTime={this.ChatStartDateTime}, ChatEndDateTime={ChatEndDateTime}, PhoneNumber ={PhoneNumber}, Email={Email}, ContactName={ContactName}, AgentExtension={AgentExtension}, AgentFirstName={AgentFirstName}, AgentLastName={AgentLastName}, AgentEmail={AgentEmail}, ContactRawData={ContactRawData}, ChatMessages={ChatMessages}";
        }
    }
}
