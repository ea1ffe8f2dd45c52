namespace Eltalor.Div.Client
{
    /// <summary>
    /// A message sent or received through the service.
    /// </summary>
    public class IntegrationMessage
    {
        public IntegrationMessage()
        {
            Recipients = new MessageRecipientCollection();
            Files = new MessageFileCollection();
            Officers = new OfficerCollection();
            Correspondents = new CorrespondentCollection();
        }

        /// <summary>Server message ID; set on received messages.</summary>
        public string MessageId { get; internal set; }
        /// <summary>Sender's own reference of the message.</summary>
        public string ClientMessageId { get; set; }
        public string SenderEAddress { get; set; }
        public string Title { get; set; }
        public MessageRecipientCollection Recipients { get; private set; }
        public MessageFileCollection Files { get; private set; }
        public OfficerCollection Officers { get; private set; }
        public CorrespondentCollection Correspondents { get; private set; }

        /// <summary>Name under which the recipient confirms the message; set on received messages.</summary>
        internal string ConfirmationName { get; set; }
    }
}
