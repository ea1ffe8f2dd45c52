using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.ServiceModel;

using Eltalor.Div.Client.Reference;

namespace Eltalor.Div.Client
{
    /// <summary>
    /// Teavitus
    /// </summary>
    public class Notification
    {
        /// <summary>
        /// Teavituse ID
        /// </summary>
        public long Id { get; set; }
        /// <summary>
        /// Teavituse tüüp
        /// </summary>
        public NotificationType NotificationType { get; set; }
        /// <summary>
        /// Teavituse loomise aeg
        /// </summary>
        public DateTime CreatedOn { get; set; }
        /// <summary>
        /// Sõnumi ID
        /// </summary>
        public string MessageId { get; set; }
        /// <summary>
        /// Partneriga vahetatud sõnumi ID
        /// </summary>
        public string MessageClientId { get; set; }
        /// <summary>
        /// Hangib/määrab teavituse staatuse serveris
        /// </summary>
        public MessageStatus ServerStatus { get; set; }
        /// <summary>
        /// Saatja eAadress
        /// </summary>
        public string Sender { get; set; }
        /// <summary>
        /// Saajate eAadresside loetelu
        /// </summary>
        public List<string> Recipients { get; set; }
        /// <summary>
        /// Integratsioonikihi staatuskood
        /// </summary>
        public string StatusCode { get; set; }
        /// <summary>
        /// Integratsioonikihi staatuse tekstiline selgitus
        /// </summary>
        public string StatusText { get; set; }
    }
}
