/*
 * Plain data carriers that describe a chat conversation: its participants, its messages, its queue
 * and its closing time. Participants and messages cannot be changed after construction because
 * their setters are private. The conversation itself has settable scalar properties and two lists
 * that are created in its constructor.
 */
namespace CrmIntegration
{
    using System;
    using System.Collections.Generic;

    public class ChatParticipant
    {
        public ChatParticipant(string number, string pbx, string name, string email, string phone, string userData, ChatParticipantTypes type)
        {
            this.Number = number;
            this.Pbx = pbx;
            this.Name = name;
            this.Email = email;
            this.Phone = phone;
            this.UserData = userData;
            this.Type = type;
        }

        public string Number { get; private set; }

        public string Pbx { get; private set; }

        public string Name { get; private set; }

        public string Email { get; private set; }

        public string Phone { get; private set; }

        public string UserData { get; private set; }

        public ChatParticipantTypes Type { get; private set; }
    }

    public class ChatMessage
    {
        public ChatMessage(DateTime messageDt, string message, string senderName, string senderNumber, int messageType)
        {
            this.MessageDt = messageDt;
            this.Message = message;
            // A null or empty sender name is replaced by 'No Name', so SenderName is never null or
            // empty.
            this.SenderName = string.IsNullOrEmpty(senderName) ? "No Name" : senderName;
            this.SenderNumber = senderNumber;
            this.MessageType = messageType;
        }

        public DateTime MessageDt { get; private set; }

        public string Message { get; private set; }

        public string SenderName { get; private set; }

        public string SenderNumber { get; private set; }

        public int MessageType { get; private set; }
    }

    public class ChatConversation
    {
        public ChatConversation()
        {
            // Both lists start empty rather than null, and because their setters are private, they
            // are changed in place and never replaced.
            this.ChatParticipants = new List<ChatParticipant>();
            this.ChatMessages = new List<ChatMessage>();
        }

        public int ID { get; set; }

        public string QueueExtension { get; set; }

        public List<ChatParticipant> ChatParticipants { get; private set; }

        public List<ChatMessage> ChatMessages { get; private set; }

        public DateTimeOffset ClosedAt { get; set; }
    }
}
