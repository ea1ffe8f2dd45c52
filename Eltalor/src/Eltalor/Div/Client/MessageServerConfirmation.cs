using System;
using Eltalor.Div.Client.Reference;
using Eltalor.Div.Common;

namespace Eltalor.Div.Client
{
    /// <summary>
    /// Represents a server confirmation to a message.  Instances are immutable.
    /// </summary>
    public class MessageServerConfirmation
    {
        /// <summary>
        /// Server assigned message identifier reference, unique across all servers. 
        /// </summary>
        public string MessageId { get; private set; }

        /// <summary>
        /// Server registration time
        /// </summary>
        public DateTime ServerReceivedOn { get; private set; }

        /// <summary>
        /// Delivery by time
        /// </summary>
        public DateTime DeliveryBy { get; private set; }

        /// <summary>
        /// Recipient if its inbox is operational by the time specified
        /// </summary>
        public DateTime RecipientAvailableOn { get; private set; }

        /// <summary>
        /// Parses the server confirmation envelope. A null argument throws before any parsing is
        /// attempted; any other string is handed to the deserializer as is.
        /// </summary>
        public MessageServerConfirmation(string xml)
        {
            if (xml == null) { throw ExceptionBuilder.ArgumentNull("xml"); }
            var serverTransportMetadata = Envelope.Deserialize<ServerConfirmationPartStructure>(xml).ServerTransportMetadata;
            // When the envelope carries no transport metadata, the four date and id properties
            // keep their defaults: MessageId stays null and the dates stay DateTime.MinValue.
            if (serverTransportMetadata != null)
            {
                this.MessageId = serverTransportMetadata.ServerRefNumber;
                this.ServerReceivedOn = serverTransportMetadata.ServerReceivedTime;
                this.DeliveryBy = serverTransportMetadata.DeliveryDeadline;
                this.RecipientAvailableOn = serverTransportMetadata.AvailabilityTime;
            }
            // The raw text is kept whether or not metadata was found, so the original confirmation
            // is always available through Xml.
            this.Xml = xml;
        }

        public string Xml { get; private set; }
    }
}
